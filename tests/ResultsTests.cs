/*
 * Opens each mode's results scene and records a round's events with the manager's setters (money,
 * location, first fire, deaths, victims) before any frame runs. Open gives every seat a name and
 * its role. Marks then runs three frames and returns the Pass, Fail and Bonus labels sorted by
 * seat, and Scores reads the four score fields. Pressing a on every pad or keypad minus moves on,
 * to the menu after a win or to the role screen of a level in the list.
 */
using System.Linq;
using Xunit;

/// <summary>
/// The results screens, with the manager's state set through its own setters as a round sets it.
/// </summary>
public class ResultsTests
{
    /// <summary>
    /// Looked up on each use, so it always reaches the manager of the host started last.
    /// </summary>
    static manager GM { get { return Play.GM; } }

    /// <summary>Opens a results scene with these roles for p1 to p4.</summary>
    static Host Open(string scene, params string[] roles)
    {
        Host host = Play.Start(scene);
        GM.SetTheNames("AL", "BO", "CY", "DI");
        for (int i = 0; i < roles.Length; i++)
        {
            GM.SetPlayerRole("p" + (i + 1) + "_role", roles[i]);
        }
        return host;
    }

    static int[] Scores() { return new[] { GM.p1_score, GM.p2_score, GM.p3_score, GM.p4_score }; }

    [Fact]
    public void HeistScoresEachRoleOnceAndATenPointLeadWins()
    {
        Host host = Open("post_game", "Robber", "Cop", "Martyr", "Equalizer");
        // Starting p1 at 9 means the Robber's pass point brings it to 10 against at most 1 for
        // anyone else, which the screen shows as AL WINS.
        GM.p1_score = 9;
        GM.SetMoney("player_1");
        GM.SetPlayerLocation("player_1", "exit");
        GM.SetFirstFire("player_2");
        GM.SetDead("player_3");
        // p2 fires first and kills the Martyr p3, then the Equalizer p4 kills the Cop p2; the Cop
        // fails while the Martyr and Equalizer pass.
        GM.SetPlayerVictims("player_2", "player_3");
        GM.SetDead("player_2");
        GM.SetPlayerVictims("player_4", "player_2");
        Assert.Equal("p1Pass p2Fail p3Pass p4Pass", host.Marks());
        Assert.Equal(new[] { 10, 0, 1, 1 }, Scores());
        Assert.Contains("text p1Win: AL WINS!", host.Do("show"));

        // A press of a on every pad returns to the main menu with scores erased.
        host.Do(Play.All("a") + "frames");
        Assert.Equal(("main_menu", 0), (host.Scene(), GM.p1_score));

        // Here the Robber reaches the exit without cash and fails, the Serial Killer with no
        // victims fails, and the Cop and Pacifist pass.
        host = Open("post_game", "Robber", "Cop", "Serial Killer", "Pacifist");
        GM.SetPlayerLocation("player_1", "exit");
        Assert.Equal("p1Fail p2Pass p3Fail p4Pass", host.Marks());
    }

    [Fact]
    public void HighNoonGivesTheSheriffsBonusAndLoadsAnotherLevelThatIsOn()
    {
        Host host = Open("post_game_high_noon", "Sheriff", "Bandit", "Thief", "Renegade");
        GM.levels.Add("arena");
        GM.SetDead("player_2");
        // The Sheriff kills the Bandit and the Thief, earning a pass and a bonus, 2 points in all;
        // the Renegade passes with 1.
        GM.SetPlayerVictims("player_1", "player_2");
        GM.SetDead("player_3");
        GM.SetPlayerVictims("player_1", "player_3");
        Assert.Equal("p1Bonus p1Pass p2Fail p3Fail p4Pass", host.Marks());
        Assert.Equal(new[] { 2, 0, 0, 1 }, Scores());

        // Keypad minus opens the role screen of arena, the level left in the list.
        host.Do("key KeypadMinus\nframes");
        Assert.Equal("role_select_arena", host.Scene());

        // The Drunk kills the Bartender inside the saloon and passes, while the dead Bartender
        // fails.
        host = Open("post_game_high_noon", "Cowboy", "Damsel", "Drunk", "Bartender");
        GM.SetDead("player_4");
        GM.SetPlayerLocation("player_3", "saloon");
        GM.SetPlayerVictims("player_3", "player_4");
        Assert.Equal("p1Pass p2Pass p3Pass p4Fail", host.Marks());
    }

    [Fact]
    public void ArenaGivesSurvivorsAPointAndATieAtTheTopWinsNothing()
    {
        Host host = Open("post_game_arena");
        GM.levels.Add("heist");
        GM.p1_score = 10;
        GM.p4_score = 9;
        // Only p4 survives and gains a point, tying p1 at 10, so no WINS text appears.
        GM.SetDead("player_1");
        GM.SetDead("player_2");
        GM.SetDead("player_3");
        Assert.Equal("p1Fail p2Fail p3Fail p4Pass", host.Marks());
        Assert.Equal(new[] { 10, 0, 0, 10 }, Scores());
        Assert.DoesNotContain("WINS", host.Do("show"));
        // heist is in the list, so all pads pressing a open role_select, heist's role screen.
        host.Do(Play.All("a") + "frames");
        Assert.Equal("role_select", host.Scene());
    }

    [Fact]
    public void AgencyPassesTheHitmanWhoKilledTheTargetAndTheAgentAtTheRightTable()
    {
        Host host = Open("post_game_agency", "Target", "Hitman", "Bodyguard", "Agent");
        GM.SetDead("player_1");
        // The Hitman kills the Target and the Agent has placed the correct table, so both pass and
        // score 1.
        GM.SetPlayerVictims("player_2", "player_1");
        GM.placedCorrectTable = true;
        Assert.Equal("p1Fail p2Pass p3Fail p4Pass", host.Marks());
        Assert.Equal(new[] { 0, 1, 0, 1 }, Scores());

        host = Open("post_game_agency", "Target", "Hitman", "Bodyguard", "Agent");
        // The Target holding cash at the dance passes, and the Bodyguard passes even though the
        // Agent killed him.
        GM.SetMoney("player_1");
        GM.SetPlayerLocation("player_1", "dance");
        GM.SetDead("player_3");
        GM.SetPlayerVictims("player_4", "player_3");
        Assert.Equal("p1Pass p2Fail p3Pass p4Pass", host.Marks());
    }

    [Fact]
    public void SummerCampGivesTheCounselorsBonusForKillingTheKillerAlone()
    {
        Host host = Open("post_game_summercamp", "Killer", "Counselor", "Camper", "Camper");
        GM.SetDead("player_1");
        // The Counselor alone kills the Killer for a pass plus a bonus, 2 points; each Camper
        // passes with 1.
        GM.SetPlayerVictims("player_2", "player_1");
        Assert.Equal("p1Fail p2Bonus p2Pass p3Pass p4Pass", host.Marks());
        Assert.Equal(new[] { 0, 2, 1, 1 }, Scores());

        host = Open("post_game_summercamp", "Killer", "Counselor", "Camper", "Camper");
        // The Killer kills all three others, earning a pass and a bonus worth 2 points.
        foreach (string victim in new[] { "player_2", "player_3", "player_4" })
        {
            GM.SetDead(victim);
            GM.SetPlayerVictims("player_1", victim);
        }
        Assert.Equal("p1Bonus p1Pass p2Fail p3Fail p4Fail", host.Marks());
        Assert.Equal(2, GM.p1_score);
    }

    [Fact]
    public void WarehousePassesTheDriverWhoKilledLastAndTheUndercoverWhileTheBossFails()
    {
        Host host = Open("post_game_warehouse", "Driver", "Undercover", "Boss", "Transporter");
        GM.SetPlayerLocation("player_1", "truck");
        GM.SetDead("player_2");
        GM.SetPlayerVictims("player_1", "player_2");
        // No round has run, so the final killer is set by hand beside the Driver's only kill.
        GM.finalKiller = "player_1";
        GM.SetMoney("player_3");
        GM.SetPlayerLocation("player_4", "exit");
        // The Transporter at the exit with a box dropped in the office passes; the Boss holding
        // cash fails.
        GM.p4BoxDrop.Add("office");
        Assert.Equal("p1Pass p2Pass p3Fail p4Pass", host.Marks());

        host = Open("post_game_warehouse", "Witness", "Undercover", "Boss", "Snitch");
        // The Witness fires and kills the Undercover and the Snitch, earning a pass and a bonus;
        // the Boss, with cash and a victim, passes this time.
        GM.SetFire("player_1");
        GM.SetDead("player_2");
        GM.SetPlayerVictims("player_1", "player_2");
        GM.SetDead("player_4");
        GM.SetPlayerVictims("player_1", "player_4");
        GM.SetMoney("player_3");
        GM.SetPlayerVictims("player_3", "player_2");
        Assert.Equal("p1Bonus p1Pass p2Fail p3Pass p4Fail", host.Marks());
    }
}
