/*
 * Plays the arena and agency rounds by feeding Host scripts of frames, held or released inputs,
 * pressed keys and contacts, then reads the host's "show" screen text, its scene and marks, the
 * manager reached through Play.GM, and objects found by path. Each test builds a fresh round
 * through Arena, Agency or RoundTests.Round before any script runs, and the assertions read the
 * state each script leaves behind.
 */
using UnityEngine;
using Xunit;

/// <summary>The arena and agency rounds, played through the host.</summary>
public class ArenaAgencyTests
{
    /// <summary>
    /// The running round's manager, read after each script to check deaths, victims, placement and
    /// the target's state.
    /// </summary>
    static manager GM { get { return Play.GM; } }

    /// <summary>
    /// Starts at role selection, runs a frame, presses Return and runs two more frames, so the
    /// arena round is already running when a test begins.
    /// </summary>
    static Host Arena()
    {
        Host host = Play.Start("role_select_arena");
        host.Do("frames\nkey Return\nframes 2");
        return host;
    }

    /// <summary>
    /// Gives players 1 to 4 the roles Agent, Hitman, Bodyguard and Target, in that order; the later
    /// tests depend on this seating.
    /// </summary>
    static Host Agency()
    {
        return RoundTests.Round("role_select_agency", "KeypadMinus", "Agent", "Hitman", "Bodyguard", "Target");
    }

    [Fact]
    public void TheArenaBarrierShrinksKillsOnTouchAndThreeDeadGiveTheSurvivorAPoint()
    {
        Host host = Arena();
        host.Do("frames 10");
        // After the ten frames the barrier is drawn centred with scale 1.99 on both axes, which
        // shows it has already shrunk.
        Assert.Contains("sprite barrier barrier (0.00, 0.00) scale (1.99, 1.99)", host.Do("show"));
        host.Do("enter player_1 barrier\nenter player_2 barrier\nframes");
        // Two players are put in the barrier in the same script, and player_2 is expected to be
        // drawn dead.
        Assert.Contains("sprite player_2 player_dead", host.Do("show"));
        host.Do("enter player_4 barrier\nframes 2");
        string screen = host.Do("show");
        // A third death ends the round, so the post-game screen should show player_3, the only one
        // never in the barrier, passing with one point.
        Assert.Contains("scene post_game_arena", screen);
        Assert.Contains("text p3Pass", screen);
        Assert.Contains("text p3Score: 1", screen);
    }

    [Fact]
    public void TheBarrierShrinksXAndYEachFrameAndKillsOnce()
    {
        Host host = Arena();
        Vector3 before = GameObject.Find("barrier").transform.localScale;
        host.Do("frames 5");
        Vector3 after = GameObject.Find("barrier").transform.localScale;
        // The five frames take 0.006 off x and y, 0.0012 a frame, while z stays exactly the same;
        // Tolerance allows a 1e-4 float error on x and y only.
        Assert.Equal((before.x - 0.006f, before.y - 0.006f, before.z), (after.x, after.y, after.z), new Tolerance());
        // Entering, leaving and entering again before one frame runs must still count a single
        // death.
        host.Do("enter player_1 barrier\nleave player_1 barrier\nenter player_1 barrier\nframes");
        Assert.Equal(1, GM.playersDead);
        Assert.True(GM.GetDead("p1"));
    }

    [Fact]
    public void ArenaReloadsComeBackAfterTheCooldownAndOtherModesReloadOnceALife()
    {
        Host host = Arena();
        // One shot, then the reload table refills the gun to 5.
        host.Do("hold p1_fire\nframes\nrelease p1_fire\ntouch player_1 reload_table");
        Assert.Equal(5, RoundTests.Gun(1).ammo);
        // A second shot and an immediate touch leave 4, because the table is still cooling down;
        // after 300 more frames the same touch refills to 5.
        host.Do("hold p1_fire\nframes 30\nrelease p1_fire\ntouch player_1 reload_table");
        Assert.Equal(4, RoundTests.Gun(1).ammo);
        host.Do("frames 300\ntouch player_1 reload_table");
        Assert.Equal(5, RoundTests.Gun(1).ammo);

        host = RoundTests.Round("role_select_high_noon", "KeypadMinus");
        // In high noon the table is touched before the shot, so the later touch, even after 300
        // frames, gives nothing and the gun stays at 4.
        host.Do("touch player_1 reload_table\nhold p1_fire\nframes\nrelease p1_fire\nframes 300\ntouch player_1 reload_table");
        Assert.Equal(4, RoundTests.Gun(1).ammo);
    }

    [Fact]
    public void AnAgencyRoundDrawsGunsPlacesTheDrinkAndTheHitmanKillsOnce()
    {
        Host host = Agency();
        // A fire axis held at -1 draws every armed player's gun in one frame.
        host.Do("hold p1_fire -1\nhold p2_fire -1\nhold p3_fire -1\nhold p4_fire -1\nframes");
        host.Do("release p1_fire\nrelease p2_fire\nrelease p3_fire\nrelease p4_fire\nframes");
        // Splitting the screen text on "sprite gun" gives one more piece than there are guns, so 3
        // means three guns are drawn and the target has none.
        Assert.Equal(3, host.Do("show").Split("sprite gun").Length - 1);
        Assert.Null(GameObject.Find("player_4/gun"));

        host.Do("touch player_1 money_table\ntouch player_1 table_yellow\nhold p1_b\nframes\nrelease p1_b");
        // The drink the agent carries from the money table to the yellow table is placed at (6,
        // 0), which the manager counts as the correct table.
        Assert.Contains("sprite drink(Clone) drink (6.00, 0.00)", host.Do("show"));
        Assert.True(GM.placedCorrectTable);
        host.Do("hold p1_horizontal\nframes 10\nrelease p1_horizontal");
        Assert.Contains("sprite cash(Clone) cash (-5.00, 5.00)", host.Do("show"));

        // The hitman's bullet meets the target, which must kill it and empty the hitman's gun.
        host.Do("hold p2_fire\nframes\nrelease p2_fire\ntouch bullet(Clone) player_4\nframes");
        Assert.True(GM.targetDead);
        Assert.Equal(0, RoundTests.Gun(2).ammo);
        host.Do(Play.All("start") + "frames 3");
        Assert.Equal("post_game_agency", host.Scene());
        // Once every player has held start, the agent and hitman pass, and the bodyguard and
        // target fail.
        Assert.Equal("p1Pass p2Pass p3Fail p4Fail", host.Marks());
    }

    [Fact]
    public void WithoutABodyguardTheGunsAreStillDrawn()
    {
        Host host = RoundTests.Round("role_select_agency", "KeypadMinus", "Agent", "Hitman", "Hitman", "Target");
        // With two hitmen and no bodyguard, drawing a gun must not log an exception.
        Assert.DoesNotContain("Exception", host.Do("hold p2_fire -1\nframes\nrelease p2_fire"));
        Assert.NotNull(GameObject.Find("player_2/gun"));
    }

    [Fact]
    public void NoGunShootsUndrawnAndOnlyTheHitmansGunEmptiesAfterAKill()
    {
        Host host = Agency();
        // Firing for five frames without drawing first must create no bullet.
        host.Do("hold p3_fire\nframes 5\nrelease p3_fire");
        Assert.Equal(0, RoundTests.Bullets());
        host.Do("hold p3_fire -1\nframes\nhold p3_fire\nframes\nrelease p3_fire\ntouch bullet(Clone) player_1\nframes");
        // Killing player_1, who is not the target, costs one shot and leaves 4 rounds, and the
        // victim is still recorded.
        Assert.Equal(4, RoundTests.Gun(3).ammo);
        Assert.Equal(new[] { "player_1" }, GM.GetVictims("p3"));
    }

    [Fact]
    public void TheMarksShowOnlyForTheTargetsSeatAndTheTargetsTable()
    {
        Host host = Agency();
        // The bodyguard presses x, a and b, and after 46 frames still no mark is shown; only y
        // then draws a mark at (-5, -4).
        host.Do("hold p3_x\nhold p3_a\nhold p3_b\nframes\nrelease p3_x\nrelease p3_a\nrelease p3_b\nframes 46");
        Assert.DoesNotContain("sprite mark", host.Do("show"));
        host.Do("hold p3_y\nframes\nrelease p3_y");
        Assert.Contains("sprite mark mark (-5.00, -4.00)", host.Do("show"));

        host = Agency();
        // A drink placed on the red table is not correct and x shows no mark; moving to the yellow
        // table and pressing x draws the mark at (-5, 6).
        host.Do("touch player_1 money_table\ntouch player_1 table_red\nhold p1_b\nhold p1_x\nframes\nrelease p1_b\nrelease p1_x");
        Assert.False(GM.placedCorrectTable);
        Assert.DoesNotContain("sprite mark", host.Do("show"));
        Assert.Contains("sprite drink(Clone) drink (-2.00, 0.00)", host.Do("show"));
        host.Do("untouch player_1 table_red\ntouch player_1 table_yellow\nhold p1_x\nframes\nrelease p1_x");
        Assert.Contains("sprite mark mark (-5.00, 6.00)", host.Do("show"));
    }

    [Fact]
    public void TheAgencyTimerOrEveryonesStartEndsTheRound()
    {
        Host host = Agency();
        // The timer alone ends the round within 1800 frames.
        host.Do("frames 1800");
        Assert.Equal("post_game_agency", host.Scene());
        host = Agency();
        // Three players hold start for one frame before the fourth joins, and the scene is only
        // checked after all four have held it.
        host.Do("hold p1_start\nhold p2_start\nhold p3_start\nframes\nhold p4_start\nframes 2");
        Assert.Equal("post_game_agency", host.Scene());
    }

    /// <summary>
    /// Compares float triples within 1e-4 on the first two items and exactly on the third.
    /// </summary>
    class Tolerance : System.Collections.Generic.IEqualityComparer<(float, float, float)>
    {
        public bool Equals((float, float, float) a, (float, float, float) b)
        {
            return System.Math.Abs(a.Item1 - b.Item1) < 1e-4 && System.Math.Abs(a.Item2 - b.Item2) < 1e-4 && a.Item3 == b.Item3;
        }

        /// <summary>
        /// A constant hash puts every value in one bucket, so Equals decides; hashing the floats
        /// would make near values look different.
        /// </summary>
        public int GetHashCode((float, float, float) value) { return 0; }
    }
}
