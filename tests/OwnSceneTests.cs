/*
 * Opens three scenes directly by name instead of through the menus and reads what show lists. In
 * the range it reads bullet sprites and their scale, in the rumble test each pad's motor levels,
 * and in the map scene the spawned clones. Show output is split into lines and matched by prefix
 * or exact text.
 */
using System.Linq;
using Xunit;

/// <summary>The scenes opened on their own: the shooting range, the rumble test and the map spawner.</summary>
public class OwnSceneTests
{
    [Fact]
    public void TheRangeFiresFiveLargeShotsAndBGoesBackToTheMenu()
    {
        Host host = Play.Start("range");
        // Holding fire for 200 frames leaves five bullet clones, each at scale 7, and the range
        // sets the manager's mode to range.
        host.Do("frames\nhold p1_fire\nframes 200");
        string[] shots = host.Do("show").Split('\n').Where(line => line.StartsWith("sprite bullet(Clone)")).ToArray();
        Assert.Equal(5, shots.Length);
        Assert.All(shots, shot => Assert.EndsWith("scale (7.00, 7.00)", shot));
        Assert.Equal("range", Play.GM.currentMode);
        // Holding b returns to the main menu.
        host.Do("hold p1_b\nframes");
        Assert.Equal("main_menu", host.Scene());
    }

    [Fact]
    public void RRumblesPadTwoSStopsItAndPadOneRumblesWhileTouchingPlayerOne()
    {
        Host host = Play.Start("rumble_test");
        // R rumbles pad Two at 0.25 on both motors.
        host.Do("frames\nkey R\nframes");
        Assert.Contains("rumble One 0.00/0.00 Two 0.25/0.25", host.Do("show"));
        // S stops pad Two; touching test_rumble with player_1 rumbles pad One until the touch
        // ends.
        host.Do("key S\nframes\ntouch player_1 test_rumble\nframes");
        Assert.Contains("rumble One 0.25/0.25 Two 0.00/0.00", host.Do("show"));
        host.Do("untouch player_1 test_rumble\nframes");
        Assert.Contains("rumble One 0.00/0.00 Two 0.00/0.00", host.Do("show"));
    }

    [Fact]
    public void TheMapSpawnsAtItsPlaceWithACopyOfTheFirstPlayerPerEntry()
    {
        Host host = Play.Start("map");
        host.Do("frames");
        string[] screen = host.Do("show").Split('\n');
        Assert.Contains("sprite map(Clone) map (2.00, 1.00) scale (1.00, 1.00)", screen);
        // The map clone sits at (2, 1), and three player_1 clones appear at (20, 20).
        Assert.Equal(3, screen.Count(line => line == "sprite player_1(Clone) player_1 (20.00, 20.00) scale (1.00, 1.00)"));
    }
}
