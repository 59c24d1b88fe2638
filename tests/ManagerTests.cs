/*
 * Boots the host with Play.Start, then works on the persistent manager and sound manager directly
 * through Play.GM and Play.SM. Pad axes are fed with Input.SetAxis and the stored button is read
 * back. Kill records, first fire and score fields are set, then checked against what DeleteAll and
 * EraseScores clear. The playing track is read from the host's show output.
 */
using UnityEngine;
using Xunit;

/// <summary>The manager and the sound manager, built and started as the host boots them.</summary>
public class ManagerTests
{
    [Fact]
    public void SetPlayerButtonTakesABXYInOrderAndAFrameWithNoPressStoresASpace()
    {
        Play.Start();
        manager gm = Play.GM;
        // Y is raised before x, yet x is stored, so the pick follows the a, b, x, y argument order
        // rather than the order the axes were set.
        Input.SetAxis("p1_y", 1f);
        Input.SetAxis("p1_x", 1f);
        Assert.True(gm.SetPlayerButton("p1_a", "p1_b", "p1_x", "p1_y", "player_1"));
        Assert.Equal('x', gm.GetPlayerButton("p1"));
        // Once b is added while x and y stay held, b wins because it is the earlier argument.
        Input.SetAxis("p1_b", 1f);
        gm.SetPlayerButton("p1_a", "p1_b", "p1_x", "p1_y", "player_1");
        Assert.Equal('b', gm.GetPlayerButton("p1"));

        // With every axis at zero the call returns false and stores a space; an unknown player
        // name also returns false.
        Input.SetAxis("p1_b", 0f);
        Input.SetAxis("p1_x", 0f);
        Input.SetAxis("p1_y", 0f);
        Assert.False(gm.SetPlayerButton("p1_a", "p1_b", "p1_x", "p1_y", "player_1"));
        Assert.Equal(' ', gm.GetPlayerButton("p1"));
        Assert.False(gm.SetPlayerButton("p1_a", "p1_b", "p1_x", "p1_y", "bob"));
    }

    [Fact]
    public void VictimsFirstFireAndTheTwoResets()
    {
        Play.Start();
        manager gm = Play.GM;
        gm.currentMode = "high_noon";
        gm.SetPlayerVictims("player_2", "player_1");
        gm.SetPlayerVictims("player_2", "player_3");
        // The getters accept both the short form p2 and the long form player_2; only the killer
        // reads as having killed.
        Assert.Equal(2, gm.playersDead);
        Assert.True(gm.GetHasKilled("p2"));
        Assert.False(gm.GetHasKilled("p1"));
        Assert.Equal(new[] { "player_1", "player_3" }, gm.GetVictims("player_2"));

        gm.SetFirstFire("player_4");
        gm.SetFirstFire("player_2");
        // Only the first call counts, so player_4 stays after player_2 fires.
        Assert.Equal("player_4", gm.GetFirstFire());

        gm.SetTheNames("AL", "BO", "", "");
        gm.SetPlayerRole("p1_role", "Sheriff");
        gm.p2_score = 4;
        gm.roundCounter = 2;
        gm.levels.Add("heist");
        gm.finalKiller = "player_2";
        gm.placedCorrectTable = true;
        // DeleteAll resets the round records (first fire back to none, victims, death count, final
        // killer, table flag) but keeps names, roles, scores and the round counter.
        gm.DeleteAll();
        Assert.Equal("none", gm.GetFirstFire());
        Assert.Empty(gm.GetVictims("p2"));
        Assert.Equal((0, null, false), (gm.playersDead, gm.finalKiller, gm.placedCorrectTable));
        Assert.Equal(("AL", "Sheriff", 4, 2), (gm.GetTheNames("p1"), gm.GetPlayerRole("p1"), gm.p2_score, gm.roundCounter));

        // EraseScores also clears names, scores, the round counter and the level list, yet the
        // role set earlier survives.
        gm.EraseScores();
        Assert.Equal((null, "Sheriff", 0, 0), (gm.GetTheNames("p1"), gm.GetPlayerRole("p1"), gm.p2_score, gm.roundCounter));
        Assert.Empty(gm.levels);
    }

    [Fact]
    public void MusicPlaysOneTrackAtATimeAndMuteStopsAll()
    {
        Host host = Play.Start();
        Assert.Contains("track main_theme", host.Do("show"));
        Play.SM.ChangeSongs("camp_loud");
        // A repeated request and an unknown track name both leave camp_loud playing.
        Play.SM.ChangeSongs("camp_loud");
        Play.SM.ChangeSongs("no_such_track");
        Assert.Contains("track camp_loud", host.Do("show"));
        Play.SM.ChangeSongs("mute");
        Assert.Contains("track none", host.Do("show"));
    }
}
