/*
 * Plays rounds through the host. Round starts a role screen, runs one frame so roles are dealt,
 * overwrites the first seats' roles, and skips into the game scene with two frames. Touch, enter
 * and leave commands report contacts between named objects. Checks read positions, sprites and the
 * track from show, the manager's kill and cash records, each gun's ammo and canFire through Gun,
 * and the number of live bullets through Bullets.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rounds, played through the host from their role screens' skip keys.</summary>
public class RoundTests
{
    static manager GM { get { return Play.GM; } }

    /// <summary>Deals a mode's roles, sets these instead, and skips to the round.</summary>
    public static Host Round(string roleScene, string skipKey, params string[] roles)
    {
        Host host = Play.Start(roleScene);
        host.Do("frames");
        for (int i = 0; i < roles.Length; i++)
        {
            GM.SetPlayerRole("p" + (i + 1) + "_role", roles[i]);
        }
        host.Do("key " + skipKey + "\nframes 2");
        return host;
    }

    public static shoot Gun(int seat)
    {
        // The gun component sits on the path player_N/gun/gun_tip.
        return GameObject.Find("player_" + seat + "/gun/gun_tip").GetComponent<shoot>();
    }

    public static int Bullets() { return Object.FindObjectsOfType<bullet>().Length; }

    [Fact]
    public void AHeistRobberTakesTheCashOutWhileAShotKillsAnother()
    {
        Host host = Round("role_select", "KeypadMinus", "Robber", "Cop", "Pacifist", "Banker");
        // p1 walks left for ten frames, takes cash and enters bank_exit; afterwards both p1 and a
        // cash clone are at (-5.60, 5.00).
        host.Do("hold p1_horizontal -1\nframes 10\nrelease p1_horizontal\ntouch player_1 money_table\nenter player_1 bank_exit");
        // p2's bullet touching p3 leaves p3 drawn dead, and the shot switches the music to
        // heist_loud.
        host.Do("hold p2_fire\nframes\nrelease p2_fire\ntouch bullet(Clone) player_3\nframes");
        string screen = host.Do("show");
        Assert.Contains("sprite player_1 player (-5.60, 5.00)", screen);
        Assert.Contains("sprite cash(Clone) cash (-5.60, 5.00)", screen);
        Assert.Contains("sprite player_3 player_dead", screen);
        Assert.Contains("track heist_loud", screen);

        // Start on every pad ends the round in post_game, where only the Robber passes.
        host.Do(Play.All("start") + "frames 4");
        Assert.Equal("post_game", host.Scene());
        Assert.Equal("p1Pass p2Fail p3Fail p4Fail", host.Marks());
    }

    [Fact]
    public void AHighNoonBountyHunterShowsTheMarkAtTheJailhouseAndShootsTheRenegade()
    {
        Host host = Round("role_select_high_noon", "KeypadMinus", "Bounty Hunter", "Renegade", "Damsel", "Cowboy");
        // Pressing b at the jailhouse draws the mark at (-5, 6).
        host.Do("enter player_1 town_jailhouse\nhold p1_b\nframes\nrelease p1_b");
        Assert.Contains("sprite mark mark (-5.00, 6.00)", host.Do("show"));
        host.Do("hold p1_fire\nframes\nrelease p1_fire\ntouch bullet(Clone) player_2\nframes");
        // After one shot the gun holds 5, and the second show line, minus its track prefix, names
        // high_noon_loud.
        Assert.Equal((5, "high_noon_loud"), (Gun(1).ammo, host.Do("show").Split('\n')[1].Substring(6)));
        host.Do(Play.All("start") + "frames 4");
        Assert.Equal("post_game_high_noon", host.Scene());
        Assert.Equal("p1Pass p2Fail p3Pass p4Pass", host.Marks());
    }

    [Theory]
    [InlineData(3, "player_1,player_2,player_3")]
    [InlineData(2, "player_1,player_2")]
    public void SeatsNotInPlayAreHidden(int players, string shown)
    {
        Host host = Play.Start("role_select");
        GM.numberOfPlayersInGame = players;
        host.Do("frames\nkey KeypadMinus\nframes 2");
        // Only as many player sprites as seats in play are listed, in seat order; the second word
        // of each line is the name.
        Assert.Equal(shown.Split(','), host.Do("show").Split('\n').Where(l => l.StartsWith("sprite player_")).Select(l => l.Split(' ')[1]));
    }

    [Fact]
    public void ABulletKillCountsOnceAndTheSecondDeathNamesTheFinalKiller()
    {
        Host host = Round("role_select_high_noon", "KeypadMinus", "Gunslinger", "Thief", "Bandit", "Drunk");
        // The same bullet touching p2 twice counts once. After p3 also dies there are 2 deaths,
        // and the second one sets finalKiller to player_1.
        host.Do("hold p1_fire\nframes\ntouch bullet(Clone) player_2\ntouch bullet(Clone) player_2\nframes 30\ntouch bullet(Clone) player_3\nframes");
        Assert.Equal(2, GM.playersDead);
        Assert.Equal(new[] { "player_2", "player_3" }, GM.GetVictims("p1"));
        Assert.True(GM.GetDead("p2") && GM.GetHasKilled("player_1"));
        Assert.Equal("player_1", GM.finalKiller);
        Assert.Contains("sprite player_2 player_dead", host.Do("show"));
    }

    [Fact]
    public void TheGunSpacesShotsEmptiesAfterAHeistKillAndReloadsToFive()
    {
        Host host = Round("role_select", "KeypadMinus");
        // Holding fire for 30 frames gives one bullet, ammo down to 4 and first fire recorded for
        // player_2; one more frame adds the second bullet.
        host.Do("hold p2_fire\nframes 30");
        Assert.Equal((1, 4, "player_2"), (Bullets(), Gun(2).ammo, GM.GetFirstFire()));
        host.Do("frames");
        Assert.Equal(2, Bullets());
        Assert.Contains("track heist_loud", host.Do("show"));

        // Killing p4 empties the gun to 0; 31 further held frames fire nothing and canFire is
        // false.
        host.Do("release p2_fire\ntouch bullet(Clone) player_4\nframes");
        Assert.Equal(0, Gun(2).ammo);
        host.Do("hold p2_fire\nframes 31");
        Assert.Equal((1, false), (Bullets(), Gun(2).canFire));
        // Touching reload_table refills the gun; 31 frames later a new shot has left 4, five less
        // one.
        host.Do("touch player_2 reload_table\nframes 31");
        Assert.Equal((2, 4), (Bullets(), Gun(2).ammo));
    }

    [Fact]
    public void CashAreasAndDroppedCash()
    {
        Host host = Round("role_select", "KeypadMinus");
        // Three table touches from p1 and p2 give two cash objects, and both players hold money.
        host.Do("touch player_1 money_table\ntouch player_1 money_table\ntouch player_2 money_table\nframes");
        Assert.Equal(2, Object.FindObjectsOfType<money_prefab>().Length);
        Assert.True(GM.GetMoney("p1") && GM.GetMoney("p2"));

        // Entering bank_office sets p3's location to office, and leaving clears it to null.
        host.Do("enter player_3 bank_office");
        Assert.Equal("office", GM.GetLocation("p3"));
        host.Do("leave player_3 bank_office");
        Assert.Null(GM.GetLocation("p3"));

        // Shooting p1 takes its cash; p3 entering the dropped cash clone picks it up.
        host.Do("hold p4_fire\nframes\ntouch bullet(Clone) player_1\nframes\nenter player_3 cash(Clone)");
        Assert.False(GM.GetMoney("p1"));
        Assert.True(GM.GetMoney("p3"));
        // The cash then moves with p3, reaching -4.70 after five frames to the right.
        host.Do("hold p3_horizontal\nframes 5");
        Assert.Contains("sprite cash(Clone) cash (-4.70, -5.00)", host.Do("show"));
    }

    [Fact]
    public void TheTimerOrEveryonesStartEndsTheRoundAndNoShotMakesTheEqualizerGood()
    {
        Host host = Round("role_select", "KeypadMinus");
        // 1199 quiet frames leave equalizerGood false; the next frame sets it, and 600 more end
        // the heist round.
        host.Do("frames 1199");
        Assert.False(GM.equalizerGood);
        host.Do("frames");
        Assert.True(GM.equalizerGood);
        host.Do("frames 600");
        Assert.Equal("post_game", host.Scene());

        host = Round("role_select_high_noon", "KeypadMinus");
        GM.numberOfPlayersInGame = 2;
        // With two players, start from both ends high noon; otherwise 900 frames end it.
        host.Do("hold p1_start\nframes\nhold p2_start\nframes 2");
        Assert.Equal("post_game_high_noon", host.Scene());
        host = Round("role_select_high_noon", "KeypadMinus");
        host.Do("frames 900");
        Assert.Equal("post_game_high_noon", host.Scene());
    }

    [Fact]
    public void TheBountyHuntersMarkShowsOnlyAtTheJailhouseOnTheRenegadesButtonFor46Frames()
    {
        Host host = Round("role_select_high_noon", "KeypadMinus", "Renegade", "Damsel", "Cowboy", "Bounty Hunter");
        // x at the saloon and a at the jailhouse show no mark.
        host.Do("hold p4_x\nframes\nrelease p4_x\nenter player_4 town_saloon\nhold p4_x\nframes\nrelease p4_x");
        Assert.DoesNotContain("sprite mark", host.Do("show"));
        host.Do("enter player_4 town_jailhouse\nhold p4_a\nframes\nrelease p4_a");
        Assert.DoesNotContain("sprite mark", host.Do("show"));
        // Only x at the jailhouse shows the mark at (5, -4); it lasts the press frame plus 45
        // more, 46 in all, and is gone on the next frame.
        host.Do("hold p4_x\nframes\nrelease p4_x\nframes 45");
        Assert.Contains("sprite mark mark (5.00, -4.00)", host.Do("show"));
        host.Do("frames");
        Assert.DoesNotContain("sprite mark", host.Do("show"));
    }
}
