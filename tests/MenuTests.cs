/*
 * Drives the menu scenes through host command scripts and checks the active scene, the lines
 * listed by show, and the manager's stored names, player count and levels. The scripts use hold
 * and release for pad axes, key for keyboard keys, and click with an object, a handler and an
 * optional argument. They use frames to advance and show to read the screen. Several tests set
 * numberOfPlayersInGame right after starting, before any frame is run.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Warning, main menu, name entry, level picker and Escape, played through the host.</summary>
public class MenuTests
{
    [Fact]
    public void AnyStartOrKeypadMinusLeavesTheWarningAndTheBootObjectsLast()
    {
        Host host = Play.Start();
        // A start press on pad 3 leaves the warning just as pad 1 would; two frames are run before
        // the scene is read.
        host.Do("hold p3_start\nframes 2");
        Assert.Equal("main_menu", host.Scene());
        // The GAME_MANAGER object outlives the scene change, and the boot's theme is still
        // playing.
        Assert.NotNull(GameObject.Find("GAME_MANAGER"));
        Assert.Contains("track main_theme", host.Do("show"));

        host = Play.Start();
        // A fresh host shows that keypad minus also leaves the warning.
        host.Do("key KeypadMinus\nframes 2");
        Assert.Equal("main_menu", host.Scene());
    }

    [Fact]
    public void MenuButtonsSetThePlayersOpenTheRulesAndQuit()
    {
        Host host = Play.Start("main_menu");
        // StartGame sets four players and opens name entry.
        host.Do("frames\nclick menu_buttons StartGame\nframes");
        Assert.Equal(("name_enter", 4), (host.Scene(), Play.GM.numberOfPlayersInGame));

        // Escape returns to the menu, and ChangeNumber 2 then both sets two players and opens name
        // entry.
        host.Do("key Escape\nframes 2\nclick player_selector ChangeNumber 2\nframes");
        Assert.Equal(("name_enter", 2), (host.Scene(), Play.GM.numberOfPlayersInGame));

        host.Do("key Escape\nframes 2\nclick menu_buttons GoToRules\nframes 2");
        Assert.Equal("instructions", host.Scene());
        // On the rules screen, a start press and release on pad 4 goes back to the menu.
        host.Do("hold p4_start\nframes\nrelease p4_start\nframes");
        Assert.Equal("main_menu", host.Scene());

        host.Do("click menu_buttons QuitGame");
        Assert.True(host.Quit);
    }

    [Fact]
    public void NameEntryStoresTheSpelledNamesWhenTheSeatsInPlayAreReady()
    {
        Host host = Play.Start("name_enter");
        // With three seats in play, p4's letter slots are never drawn.
        Play.GM.numberOfPlayersInGame = 3;
        // Holding p1_vertical for one frame moves the first letter from A to B, and start then
        // shows p1's check mark.
        host.Do("hold p1_vertical\nframes\nrelease p1_vertical\nhold p1_start\nframes");
        string screen = host.Do("show");
        Assert.Contains("text p1_letter1: B", screen);
        Assert.Contains("text p1Check", screen);
        Assert.DoesNotContain("p4_letter1", screen);

        host.Do("hold p2_start\nhold p3_start\nframes");
        Assert.Equal("pick_levels", host.Scene());
        // Names are stored six characters wide, padded with spaces; p3 never touched the wheel and
        // keeps A.
        Assert.Equal(("B     ", "A     "), (Play.GM.GetTheNames("p1"), Play.GM.GetTheNames("p3")));
    }

    [Fact]
    public void TheLetterWheelBlanksPastItsEndsAndFocusMovesAddOrBlankASlot()
    {
        Host host = Play.Start("name_enter");
        // p1 scrolls up and p2 down for many frames, p3 steps right, and p4 moves both ways before
        // stepping left. The screen then shows p1 and p2 blank past the wheel's ends, p3 with an A
        // added in slot 2, and p4 with slot 3 blanked while slot 2 keeps its A.
        string log = host.Do("hold p1_vertical 1\nhold p2_vertical -1\nhold p3_horizontal 1\nhold p4_vertical\nhold p4_horizontal\nframes 8");
        log += host.Do("release p3_horizontal\nrelease p4_vertical\nframes 8");
        log += host.Do("release p4_horizontal\nhold p4_horizontal -1\nframes 1\nrelease p4_horizontal\nframes 192\nrelease p1_vertical\nrelease p2_vertical\nframes 2");
        // The log collected over the long hold is checked so that scrolling past the ends raises
        // no exception.
        Assert.DoesNotContain("Exception", log);
        string screen = host.Do("show");
        Assert.Contains("text p1_letter1:  \n", screen);
        Assert.Contains("text p2_letter1:  \n", screen);
        Assert.Contains("text p3_letter2: A\n", screen);
        Assert.Contains("text p4_letter2: A\n", screen);
        Assert.Contains("text p4_letter3:  \n", screen);

        // Return stores all four names as shown on screen, for example p4 becomes BA followed by
        // four spaces.
        host.Do("key Return\nframes");
        Assert.Equal(new[] { "      ", "      ", "AA    ", "BA    " }, new[] { "p1", "p2", "p3", "p4" }.Select(Play.GM.GetTheNames));
    }

    [Fact]
    public void EmptySeatsAreReadyAndHiddenWithTwoPlayers()
    {
        Host host = Play.Start("name_enter");
        Play.GM.numberOfPlayersInGame = 2;
        host.Do("frames");
        Assert.DoesNotContain("p3_letter1", host.Do("show"));
        // With two players only p1 and p2 need start; seats 3 and 4 count as ready and are not
        // drawn.
        host.Do("hold p1_start\nhold p2_start\nframes");
        Assert.Equal("pick_levels", host.Scene());
    }

    [Fact]
    public void ThePickerOpensTheRoleScreenOfALevelThatIsOn()
    {
        Host host = Play.Start("pick_levels");
        Play.GM.numberOfPlayersInGame = 4;
        host.Do("frames");
        // Every level but warehouse is switched off; arena is switched on and off again, so the
        // last click decides.
        foreach (string level in new[] { "heist", "noon", "arena", "agency", "camp" })
        {
            host.Do("click level_selector ChangeLevelStatusFalse " + level);
        }
        host.Do("click level_selector ChangeLevelStatusTrue arena\nclick level_selector ChangeLevelStatusFalse arena");
        string screen = host.Do("show");
        Assert.Contains("text heistOff", screen);
        Assert.Contains("text warehouseOn", screen);
        // Start opens the role screen of the only level left on, and the level list holds just
        // that level.
        host.Do("hold p1_start\nframes");
        Assert.Equal("role_select_warehouse", host.Scene());
        Assert.Equal(new[] { "warehouse" }, Play.GM.levels);
    }

    [Theory]
    [InlineData(3, "agency")]
    [InlineData(2, "agency,summercamp,high_noon")]
    public void ThePickerRemovesLevelsForFewPlayers(int players, string removed)
    {
        Host host = Play.Start("pick_levels");
        Play.GM.numberOfPlayersInGame = players;
        host.Do("frames");
        string screen = host.Do("show");
        // agency never shows an On or Off marker. camp and noon stay on only with three players.
        Assert.DoesNotContain("agencyO", screen);
        Assert.Equal(players == 3, screen.Contains("campOn") && screen.Contains("noonOn"));
        host.Do("hold p1_start\nframes");
        // After start, the removed levels are absent from the manager's list, for example agency,
        // summercamp and high_noon with two players.
        Assert.All(removed.Split(','), level => Assert.DoesNotContain(level, Play.GM.levels));
    }

    [Fact]
    public void WithNoLevelOnTheWarningShowsAndNothingLoads()
    {
        Host host = Play.Start("pick_levels");
        host.Do("frames");
        foreach (string level in new[] { "heist", "noon", "arena", "agency", "camp", "warehouse" })
        {
            host.Do("click level_selector ChangeLevelStatusFalse " + level);
        }
        // With nothing switched on, start keeps the picker open and shows disableText.
        host.Do("hold p1_start\nframes 3");
        Assert.Equal("pick_levels", host.Scene());
        Assert.Contains("text disableText", host.Do("show"));
    }

    [Fact]
    public void EscapeAnywhereGoesToTheMenuWithEverythingErased()
    {
        Host host = Play.Start("pick_levels");
        host.Do("frames");
        // Names, a score, a level and a loud track are filled in first so that Escape's reset can
        // be seen.
        Play.GM.SetTheNames("AL", "BO", "CY", "DI");
        Play.GM.p2_score = 6;
        Play.GM.levels.Add("arena");
        Play.SM.ChangeSongs("arena_loud");
        // Escape goes to the menu, clears names, scores and levels, and restarts main_theme.
        host.Do("key Escape\nframes");
        Assert.Equal("main_menu", host.Scene());
        Assert.Equal((null, 0), (Play.GM.GetTheNames("p1"), Play.GM.p2_score));
        Assert.Empty(Play.GM.levels);
        Assert.Contains("track main_theme", host.Do("show"));
    }
}
