/*
 * Exercises the role screens: dealing on the role-select scenes, the reveal and the objectives
 * screen. The reveal puts each seat's real role on the button it chose and decoys on the rest.
 * Deal starts a fresh host for seeds 1 to 40 and runs one frame per seed, so each dealing check
 * repeats over forty deals and reports the failing seed. Fakes reads a seat's three decoys by
 * index 1 to 3. Skip keys on the role screens jump to the reveal or straight to a round, and the
 * tests check which scene each one opens.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Role dealing, role reveal and objectives, played through the host.</summary>
public class RoundScreenTests
{
    static readonly string[] Seats = { "p1", "p2", "p3", "p4" };

    static string[] Fakes(string seat)
    {
        return new[] { Play.GM.GetPlayerFakeRole(seat, 1), Play.GM.GetPlayerFakeRole(seat, 2), Play.GM.GetPlayerFakeRole(seat, 3) };
    }

    /// <summary>Deals a mode's roles on each seed and hands the host back for checks.</summary>
    static IEnumerable<int> Deal(string scene, int players = 4)
    {
        for (int seed = 1; seed <= 40; seed++)
        {
            Host host = Play.Start(scene, seed);
            Play.GM.numberOfPlayersInGame = players;
            host.Do("frames");
            yield return seed;
        }
    }

    [Fact]
    public void EachPlayersFaceButtonOpensTheRevealAndTheSkipKeysJumpAhead()
    {
        Host host = Play.Start("role_select", 4);
        // p1 to p3 press different face buttons; the screen's counter reads 1, the mode becomes
        // heist, and p3's choice is stored as x.
        host.Do("frames\nhold p1_a\nhold p2_b\nhold p3_x\nframes");
        Assert.Contains("text counter: 1", host.Do("show"));
        Assert.Equal(("heist", 'x'), (Play.GM.currentMode, Play.GM.GetPlayerButton("p3")));
        // p4's press, the last one needed, opens the reveal.
        host.Do("hold p4_y\nframes");
        Assert.Equal("role_reveal", host.Scene());

        // Each entry pairs a role scene and a skip key with the scene it should open; on one
        // scene, different keys go either to the reveal or straight to the round.
        foreach ((string scene, string key, string next) in new[] {
            ("role_select", "KeypadMinus", "game_heist"), ("role_select_high_noon", "KeypadDivide", "role_reveal"),
            ("role_select_agency", "KeypadMinus", "game_agency"), ("role_select_summercamp", "F3", "game_summercamp"),
            ("role_select_summercamp", "F1", "role_reveal"), ("role_select_warehouse", "F4", "game_warehouse"),
            ("role_select_warehouse", "F3", "role_reveal") })
        {
            host = Play.Start(scene);
            host.Do("frames\nkey " + key + "\nframes");
            Assert.Equal(next, host.Scene());
        }
    }

    [Theory]
    [InlineData("role_select", 2)]
    [InlineData("role_select_high_noon", 3)]
    public void PadsOfSeatsNotInPlayDoNotCountTowardTheReveal(string scene, int players)
    {
        Host host = Play.Start(scene);
        Play.GM.numberOfPlayersInGame = players;
        // All four pads hold a and then the last seat in play releases; the scene must stay put,
        // so presses from seats out of play are not counted.
        host.Do("frames\n" + Play.All("a") + "release p" + players + "_a\nframes 2");
        Assert.Equal(scene, host.Scene());
        host.Do("hold p" + players + "_a\nframes");
        Assert.Equal("role_reveal", host.Scene());
    }

    [Fact]
    public void TheRevealPutsTheRealRoleOnTheChosenButtonAndDecoysOnTheOthers()
    {
        Host host = Play.Start("role_select_agency", 2);
        Play.GM.SetTheNames("AL", "BO", "CY", "DI");
        Play.GM.p2_score = 3;
        // p1 chooses x, p2 a, p3 b and p4 y, then everyone but p2 releases.
        host.Do("frames\nhold p1_x\nhold p2_a\nhold p3_b\nhold p4_y\nframes\nrelease p1_x\nrelease p3_b\nrelease p4_y\nframes");
        string screen = host.Do("show");
        Assert.Contains("text p1x: " + Play.GM.GetPlayerRole("p1") + "\n", screen);
        // With x chosen, decoys 1, 2 and 3 fill b, a and y in that order.
        Assert.Contains("text p1b: " + Fakes("p1")[0] + "\n", screen);
        Assert.Contains("text p1a: " + Fakes("p1")[1] + "\n", screen);
        Assert.Contains("text p1y: " + Fakes("p1")[2] + "\n", screen);
        Assert.Contains("text p2a: " + Play.GM.GetPlayerRole("p2") + "\n", screen);
        Assert.Contains("text p3b: " + Play.GM.GetPlayerRole("p3") + "\n", screen);
        // p2, still holding a, shows its name, its score of 3 and a check mark.
        Assert.Contains("text name2: BO\n", screen);
        Assert.Contains("text score2: 3\n", screen);
        Assert.Contains("text check2\n", screen);

        // Once every seat has pressed a, agency moves on to objectives_new_agency.
        host.Do("hold p1_a\nhold p3_a\nframes\nhold p4_a\nframes");
        Assert.Equal("objectives_new_agency", host.Scene());
    }

    [Fact]
    public void TheRevealHidesEmptySeatsAndReturnMovesOn()
    {
        Host host = Play.Start("role_reveal");
        Play.GM.numberOfPlayersInGame = 2;
        Play.GM.currentMode = "summercamp";
        host.Do("frames");
        // With two players seat 3's buttons are hidden and p1 and p2 alone move on; the mode picks
        // the objectives scene.
        Assert.DoesNotContain("p3a", host.Do("show"));
        host.Do("hold p1_a\nhold p2_a\nframes");
        Assert.Equal("objectives_summercamp", host.Scene());

        host = Play.Start("role_reveal");
        Play.GM.currentMode = "warehouse";
        // Return skips the reveal straight to the mode's objectives.
        host.Do("frames\nkey Return\nframes");
        Assert.Equal("objectives_warehouse", host.Scene());
    }

    [Fact]
    public void ObjectivesCheckEachAAndOpenTheRound()
    {
        Host host = Play.Start("objectives_high_noon");
        // Pressing a checks only that seat; all four seats open game_high_noon.
        host.Do("frames\nhold p2_a\nframes");
        string screen = host.Do("show");
        Assert.Contains("text p2_check", screen);
        Assert.DoesNotContain("text p1_check", screen);
        host.Do("hold p1_a\nhold p3_a\nframes\nhold p4_a\nframes");
        Assert.Equal("game_high_noon", host.Scene());

        host = Play.Start("role_select_arena");
        // Return on arena's role screen jumps straight into game_arena and sets the mode to arena.
        host.Do("frames\nkey Return\nframes");
        Assert.Equal(("game_arena", "arena"), (host.Scene(), Play.GM.currentMode));
    }

    [Fact]
    public void HeistForcesARobberWithACopAndShowsEveryoneElseOneRobberDecoy()
    {
        bool copSeen = false;
        foreach (int seed in Deal("role_select"))
        {
            string[] roles = Seats.Select(Play.GM.GetPlayerRole).ToArray();
            // At least one of the forty deals has a Cop, and every deal with a Cop also has a
            // Robber.
            copSeen |= roles.Contains("Cop");
            Assert.True(!roles.Contains("Cop") || roles.Contains("Robber"), "seed " + seed);
            foreach (string seat in Seats)
            {
                string[] fakes = Fakes(seat);
                // Each seat sees exactly one Robber decoy unless it is the Robber, never its own
                // role, and three distinct decoys.
                Assert.Equal(Play.GM.GetPlayerRole(seat) == "Robber" ? 0 : 1, fakes.Count(f => f == "Robber"));
                Assert.DoesNotContain(Play.GM.GetPlayerRole(seat), fakes);
                Assert.Equal(3, fakes.Distinct().Count());
            }
        }
        Assert.True(copSeen);
    }

    [Fact]
    public void HeistWithTwoPlayersDealsFromTheSmallDeckToTwoSeats()
    {
        foreach (int seed in Deal("role_select", 2))
        {
            // With two seats, no Vigilante or Equalizer appears among the real or decoy roles, and
            // p3 gets no role.
            string[] dealt = Fakes("p1").Concat(Fakes("p2")).Append(Play.GM.GetPlayerRole("p1")).Append(Play.GM.GetPlayerRole("p2")).ToArray();
            Assert.DoesNotContain("Vigilante", dealt);
            Assert.DoesNotContain("Equalizer", dealt);
            Assert.Null(Play.GM.GetPlayerRole("p3"));
        }
    }

    [Fact]
    public void WarehouseForcesABossWithAnUndercover()
    {
        foreach (int seed in Deal("role_select_warehouse"))
        {
            string[] roles = Seats.Select(Play.GM.GetPlayerRole).ToArray();
            // An Undercover never appears without a Boss.
            Assert.True(!roles.Contains("Undercover") || roles.Contains("Boss"), "seed " + seed);
            Assert.All(Seats, seat => Assert.DoesNotContain(Play.GM.GetPlayerRole(seat), Fakes(seat)));
        }
    }

    [Fact]
    public void AgencyDealsFourDistinctRolesAndTheOtherThreeAsDecoys()
    {
        foreach (int seed in Deal("role_select_agency"))
        {
            string[] roles = Seats.Select(Play.GM.GetPlayerRole).ToArray();
            Assert.Equal(new[] { "Agent", "Bodyguard", "Hitman", "Target" }, roles.OrderBy(r => r));
            // Each seat's decoys are exactly the three roles dealt to the others.
            Assert.All(Seats, seat => Assert.Equal(roles.Except(new[] { Play.GM.GetPlayerRole(seat) }).OrderBy(r => r), Fakes(seat).OrderBy(r => r)));
        }
    }

    [Fact]
    public void SummerCampDealsAKillerACounselorAndTwoCampersWhoSeeACamperDecoy()
    {
        foreach (int seed in Deal("role_select_summercamp"))
        {
            string[] roles = Seats.Select(Play.GM.GetPlayerRole).ToArray();
            Assert.Equal(new[] { "Camper", "Camper", "Counselor", "Killer" }, roles.OrderBy(r => r));
            foreach (string seat in Seats)
            {
                // One copy of the seat's own role is removed, so a Camper sees Killer, Counselor
                // and the other Camper.
                List<string> deck = new List<string> { "Killer", "Counselor", "Camper", "Camper" };
                deck.Remove(Play.GM.GetPlayerRole(seat));
                Assert.Equal(deck.OrderBy(r => r), Fakes(seat).OrderBy(r => r));
            }
        }
    }

    [Fact]
    public void HighNoonScenariosGiveDistinctSetRolesAndThreePlayersDealNoFourthDecoys()
    {
        foreach (int seed in Deal("role_select_high_noon"))
        {
            string[] roles = Seats.Select(Play.GM.GetPlayerRole).ToArray();
            // Four distinct, non-null roles are dealt, and no seat sees its own role as a decoy.
            Assert.All(roles, Assert.NotNull);
            Assert.Equal(4, roles.Distinct().Count());
            Assert.All(Seats, seat => Assert.DoesNotContain(Play.GM.GetPlayerRole(seat), Fakes(seat)));
        }
        foreach (int seed in Deal("role_select_high_noon", 3))
        {
            Assert.All(Seats.Take(3), seat => Assert.NotNull(Play.GM.GetPlayerRole(seat)));
            // With three players seats 1 to 3 get roles and p4 has no first decoy.
            Assert.Null(Play.GM.GetPlayerFakeRole("p4", 1));
        }
    }
}
