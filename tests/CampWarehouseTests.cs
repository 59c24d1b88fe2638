/*
 * Plays the summer camp and warehouse rounds through Host scripts of frames, inputs and contacts,
 * then checks the scene, the post-game marks, the manager's per-player flags and drop lists, and
 * components found by path. Camp seats Killer, Counselor and two Campers. Warehouse takes the
 * roles as given, and with none it is left to RoundTests.Round.
 */
using UnityEngine;
using Xunit;

/// <summary>The summer camp and warehouse rounds, played through the host.</summary>
public class CampWarehouseTests
{
    static manager GM { get { return Play.GM; } }

    static Host Camp()
    {
        return RoundTests.Round("role_select_summercamp", "F3", "Killer", "Counselor", "Camper", "Camper");
    }

    static Host Warehouse(params string[] roles)
    {
        return RoundTests.Round("role_select_warehouse", "F4", roles);
    }

    /// <summary>
    /// Looks up the killer's knife collider on each call; its enabled flag shows whether the
    /// swing's hitbox is open.
    /// </summary>
    static Collider2D Blade() { return GameObject.Find("player_1/knife").GetComponent<Collider2D>(); }

    [Fact]
    public void TheKillerKnifesTwoCampersAndACounselorShootsTheKiller()
    {
        Host host = Camp();
        // The killer reveals and swings the knife and knifes player_3; the touch on player_4 is
        // sent again two frames later before the counselor shoots the killer.
        host.Do("hold p1_fire -1\nframes\nhold p1_fire\nframes\ntouch player_1/knife player_3\nframes 90\ntouch player_1/knife player_4");
        host.Do("frames 2\ntouch player_1/knife player_4\nrelease p1_fire\nhold p2_fire\nframes\ntouch bullet(Clone) player_1\nframes 3");
        Assert.Equal("post_game_summercamp", host.Scene());
        // Only the killer passes after killing the two campers, even though the counselor shot the
        // killer.
        Assert.Equal("p1Pass p2Fail p3Fail p4Fail", host.Marks());
    }

    [Fact]
    public void OnlyCounselorsAreArmedAndXTogglesAFlashlightAfterItsCooldown()
    {
        Host host = Camp();
        // The killer has no gun, but the counselor does.
        Assert.Equal((null, true), (GameObject.Find("player_1/gun"), GameObject.Find("player_2/gun") != null));
        host.Do("hold p3_x\nframes");
        Assert.Null(GameObject.Find("player_3/flashlight"));
        // With x held, the flashlight is still missing after 1 + 15 frames and appears on the
        // 17th.
        host.Do("frames 15");
        Assert.Null(GameObject.Find("player_3/flashlight"));
        host.Do("frames");
        Assert.NotNull(GameObject.Find("player_3/flashlight"));
    }

    [Fact]
    public void OnlyTheKillersLeftTriggerRevealsTheKnife()
    {
        Host host = Camp();
        host.Do("hold p3_fire -1\nframes");
        Assert.Contains("track camp_quiet", host.Do("show"));
        Assert.Null(GameObject.Find("player_3/knife"));
        host.Do("hold p1_fire -1\nframes");
        Assert.Contains("sprite knife knife", host.Do("show"));
        Assert.Contains("track camp_loud", host.Do("show"));
        // Revealing the knife also sets the killer's movement speed to 3.5.
        Assert.Equal(3.5f, GameObject.Find("player_1").GetComponent<new_player_script>().movementSpeed);
    }

    [Fact]
    public void ASwingOpensTheHitboxFor31FramesThenCoolsDownAndOnlyAnOpenKnifeKills()
    {
        Host host = Camp();
        // A revealed but unswung knife must not kill.
        host.Do("hold p1_fire -1\nframes\nrelease p1_fire\nframes\ntouch player_1/knife player_3");
        Assert.False(GM.GetDead("p3"));
        // The swing frame plus 30 more frames keeps the hitbox open, 31 frames in all.
        host.Do("hold p1_fire\nframes\nrelease p1_fire\nframes 30");
        Assert.True(Blade().enabled);
        // Two touches in the same frame kill only once, and the hitbox closes after the kill.
        host.Do("touch player_1/knife player_3\ntouch player_1/knife player_3\nframes");
        Assert.False(Blade().enabled);
        Assert.Equal((1, "player_3"), (GM.playersDead, GM.GetVictims("p1")[0]));
        // With fire held, the blade stays closed for 50 more frames and opens again on the next
        // one.
        host.Do("hold p1_fire\nframes 50");
        Assert.False(Blade().enabled);
        host.Do("frames");
        Assert.True(Blade().enabled);
    }

    [Fact]
    public void TheCampRoundEndsAtThreeDeadADeadKillerOrTheTimer()
    {
        Host host = Camp();
        // The counselor shoots both campers 30 frames apart, then the knifed counselor makes three
        // dead.
        host.Do("hold p2_fire\nframes\ntouch bullet(Clone) player_3\nframes 30\ntouch bullet(Clone) player_4\nrelease p2_fire");
        host.Do("hold p1_fire -1\nframes\nhold p1_fire\nframes\ntouch player_1/knife player_2\nframes");
        Assert.Equal("post_game_summercamp", host.Scene());

        host = Camp();
        host.Do("hold p2_fire\nframes\ntouch bullet(Clone) player_1\nframes");
        Assert.Equal("post_game_summercamp", host.Scene());

        host = Camp();
        // Counted from the end of Camp, the round is still running after 1797 frames and ends on
        // the 1798th.
        host.Do("frames 1797");
        Assert.Equal("game_summercamp", host.Scene());
        host.Do("frames");
        Assert.Equal("post_game_summercamp", host.Scene());
    }

    [Fact]
    public void AWarehouseRoundOfBoxesCashDropsAStolenPickupAndAShot()
    {
        Host host = Warehouse("Transporter", "Dealer", "Addict", "Psycho");
        // The transporter carries a box from the pile into the office and drops it there; the
        // addict waits the 45-frame delay and picks it up, and the psycho shoots the dealer.
        host.Do("touch player_1 box_pile\nenter player_1 yard_office\nhold p1_x\nframes\nrelease p1_x\nleave player_1 yard_office\nenter player_1 yard_exit");
        host.Do("touch player_2 money_table\nenter player_2 yard_office");
        host.Do("touch player_3 money_table\nenter player_3 yard_office\nhold p3_x\nframes\nrelease p3_x\nframes 45\nenter player_3 box(Clone)");
        host.Do("hold p4_fire\nframes\nrelease p4_fire\ntouch bullet(Clone) player_2\nframes");
        Assert.True(GM.GetPlayerStolen("p3"));
        host.Do(Play.All("start") + "frames 3");
        Assert.Equal("post_game_warehouse", host.Scene());
        // The transporter and the addict pass, the addict having stolen the dropped box, while the
        // dealer and the psycho fail.
        Assert.Equal("p1Pass p2Fail p3Pass p4Fail", host.Marks());
    }

    [Fact]
    public void BoxesComeOnlyToEmptyHandsAndDropsRecordAnAreaOnlyInsideOne()
    {
        Host host = Warehouse();
        // The starting gun holds 8 rounds in the warehouse.
        Assert.Equal(8, RoundTests.Gun(1).ammo);
        // Player_2 already holds cash from the money table, so the box pile gives no box.
        host.Do("touch player_2 money_table\ntouch player_2 box_pile");
        Assert.False(GM.GetBox("p2"));
        host.Do("touch player_1 box_pile\nhold p1_x\nframes\nrelease p1_x");
        // A box dropped outside every area leaves the hands empty and records no drop.
        Assert.Equal((false, 0), (GM.GetBox("p1"), GM.p1BoxDrop.Count));
        // After the delay the box is picked up again, and dropping it inside the truck area
        // records "truck".
        host.Do("frames 45\nenter player_1 box(Clone)\nenter player_1 yard_truck\nhold p1_x\nframes\nrelease p1_x");
        Assert.Equal(new[] { "truck" }, GM.p1BoxDrop);
        host.Do("enter player_2 yard_break\nhold p2_x\nframes\nrelease p2_x");
        Assert.Equal(new[] { "break" }, GM.p2CashDrop);
    }

    [Fact]
    public void ADroppedItemWaitsOutTheDelayAndAnothersItemIsStolen()
    {
        Host host = Warehouse();
        // Forty-four frames after the drop the box cannot yet be picked up; on the 45th frame it
        // can, and since it was the player's own it is not stolen.
        host.Do("touch player_1 box_pile\nhold p1_x\nframes\nrelease p1_x\nframes 44\nenter player_1 box(Clone)");
        Assert.False(GM.GetBox("p1"));
        host.Do("frames\nenter player_1 box(Clone)");
        Assert.Equal((true, false), (GM.GetBox("p1"), GM.GetPlayerStolen("p1")));

        // The same box dropped again and taken by player_2 counts as stolen, with player_1 as its
        // owner.
        host.Do("hold p1_x\nframes\nrelease p1_x\nenter player_2 box(Clone)");
        Assert.Equal((true, true, "player_1"), (GM.GetBox("p2"), GM.GetPlayerStolen("p2"), GM.GetItemOwner("p2")));
    }

    [Fact]
    public void TheWarehouseTimerOrEveryonesStartEndsTheRound()
    {
        Host host = Warehouse();
        // The round is still running after 1797 frames from the end of Warehouse and ends on the
        // next frame; every player holding start ends it within one frame.
        host.Do("frames 1797");
        Assert.Equal("game_warehouse", host.Scene());
        host.Do("frames");
        Assert.Equal("post_game_warehouse", host.Scene());

        host = Warehouse();
        host.Do(Play.All("start") + "frames");
        Assert.Equal("post_game_warehouse", host.Scene());
    }
}
