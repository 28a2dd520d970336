/*
 * Runs the host with zoom and first-person commands and checks the reported camera lines. The
 * first test checks that the zoom limit falls back after unload. The second traces the switch into
 * and out of ground walking. The third edits the host-written CameraTest24.xml in a shared folder
 * to rebind the float key, then damages the file to check that defaults return.
 */
using System.IO;
using Xunit;

namespace Tests
{
    public class EnhancedZoomTests
    {
        [Fact]
        public void ZoomOutStopsAtTheRaisedMaximumUntilUnload()
        {
            // Before unload the limit reads 16000; afterwards the current zoom stays 16000 while
            // the limit reads 4000.
            string[] camera = HostRun.Lines(HostRun.Run("scroll -10;state;unload;state"), "camera position");
            Assert.EndsWith("zoom 16000 of 16000, first-person off", camera[0]);
            Assert.EndsWith("zoom 16000 of 4000, first-person off", camera[1]);
        }

        [Fact]
        public void FullZoomInWalksOnTheGroundUntilScrollingOut()
        {
            // The W presses move x from 0 to 2 while the camera keeps 2 above ground. Scrolling
            // out leaves first-person and moves the camera to a 45 degree angle.
            string[] camera = HostRun.Lines(HostRun.Run("scroll 4;state;scroll 1;state;key W;key W;state;scroll -1;frames 1;state"), "camera position");
            Assert.EndsWith("zoom 62.5 of 16000, first-person off", camera[0]);
            Assert.Equal("camera position 0,72,0, angles 0,90,0, 2 above ground, zoom 40 of 16000, first-person on", camera[1]);
            Assert.Equal("camera position 2,72.4,0, angles 0,90,0, 2 above ground, zoom 40 of 16000, first-person on", camera[2]);
            Assert.Equal("camera position -28.28,98.28,0, angles 45,90,0, 33.87 above ground, zoom 40 of 16000, first-person off", camera[3]);
        }

        [Fact]
        public void ConfiguredKeyTogglesFloatingAndABadFileGivesTheDefault()
        {
            string folder = HostRun.NewFolder(), file = Path.Combine(folder, "CameraTest24.xml");
            // The trailing semicolon lets later commands be appended to this prefix.
            const string floatTwoSteps = "scroll 5;key Tab;key W;key W;state;";
            Assert.Contains("1.6 above ground", HostRun.Run(floatTwoSteps, folder));
            // The first run wrote this file, so it can be read back here.
            File.WriteAllText(file, File.ReadAllText(file).Replace(">Tab<", ">F<"));
            // Tab no longer floats, so camera[0] stays 2 above ground. Pressing F then floats the
            // next two steps.
            string[] camera = HostRun.Lines(HostRun.Run(floatTwoSteps + "key F;key W;key W;state", folder), "camera position");
            Assert.Contains("2 above ground", camera[0]);
            Assert.Contains("4,72.4,0, angles 0,90,0, 1.6 above ground", camera[1]);
            File.WriteAllText(file, "damaged");
            Assert.Contains("1.6 above ground", HostRun.Run(floatTwoSteps, folder));
            // The host rewrote the damaged file with the default binding.
            Assert.Contains(">Tab<", File.ReadAllText(file));
        }
    }
}
