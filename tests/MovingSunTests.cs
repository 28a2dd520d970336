/*
 * Checks the sun light reported by the host against formulas for elevation, intensity and color.
 * It drives the panel through clicks, drags and keys, and it saves and loads MovingSun.dat in a
 * shared folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    public class MovingSunTests
    {
        [Fact]
        public void SunMovesOnItsArcWithSimulationSpeedAndStopsWhenPaused()
        {
            string output = HostRun.Run("frames 100;state;frames 100;state;pause;frames 100;state;pause;speed 3;frames 100;state");
            // Each match yields four numbers: two angles, the intensity and the first color
            // component. The third angle must be 0.
            double[][] lights = Regex.Matches(output, @"light angles ([^,]+),([^,]+),0, intensity ([^,]+), color ([^,]+),").Cast<Match>()
                .Select(m => Enumerable.Range(1, 4).Select(i => double.Parse(m.Groups[i].Value)).ToArray()).ToArray();
            // The step is the change in the second angle over 100 frames; 126 checks that it holds
            // still while paused, and 127 that speed 3 triples it.
            double step = lights[1][1] - lights[0][1];
            Assert.True(step > 1);
            Assert.Equal(lights[1][1], lights[2][1]);
            Assert.Equal(3 * step, lights[3][1] - lights[2][1], 0.05);
            foreach (double[] light in lights)
            {
                // At 270 rat is 0, so the expected pitch is 60/45 ≈ 1.33. At 360 rat is 0.5,
                // giving 0.5·91·60/45 ≈ 60.67.
                double pitch = light[0], rat = (light[1] - 270) / 180;
                Assert.Equal((1 - rat) * (1 + rat * 180) * 60 / 45, pitch, 0.05);
                // At pitch 30 the intensity is max(4.2−0.6, 3.15) = 3.6. At pitch 10 it is max(0,
                // 4.2−4.2) = 0.
                double intensity = pitch > 20 ? Math.Max(4.2 - (pitch - 20) * .06, 4.2 * .75) : Math.Max(0, 4.2 - (20 - pitch) * .42);
                Assert.Equal(intensity, light[2], 0.05);
                // At pitch 10 the color is (245 − (int)(140·0.2)) / 255 = 217/255.
                Assert.Equal((245 - (int)((170 - pitch * 3) * .2)) / 255.0, light[3], 0.01);
            }
        }

        [Fact]
        public void PanelControlsActOnClicksAndItMovesAndWidens()
        {
            string[] gui = HostRun.Lines(HostRun.Run("state;key P;state;click 440 368;click 350 550;click 487 365;click 521.25 410;"
                + "click 420 430;click 420 470;frames 1;state;click 465 550;frames 1;state;"
                + "drag 400 325 500 425;drag 720 500 800 500;click 790 425;frames 1;state;"
                + "key P;drag 800 500 600 500;click 710 425;frames 1;state"), "gui");
            // Before P is pressed, the gui line is empty.
            Assert.Equal("gui ", gui[0]);
            Assert.Contains("North | Auto:On | Save | Load | Reset | HotKey: P | Speed: | 0.1351176 |", gui[1]);
            Assert.Contains("South | Auto:Off", gui[2]);
            Assert.Contains("Speed: | 0 |", gui[2]);
            Assert.Contains("E/W Offset: | 90 | MaxElevation: | 30 |", gui[2]);
            Assert.Contains("MaxIntensity: | 2 |", gui[2]);
            Assert.Contains("South | Auto:On", gui[3]);
            Assert.Contains("Speed: | 0.1351176 |", gui[3]);
            Assert.Contains("E/W Offset: | 0 | MaxElevation: | 60 |", gui[3]);
            Assert.Contains("MaxIntensity: | 4.2 |", gui[3]);
            // The last two states show an empty gui line.
            Assert.Equal(new[] { "gui ", "gui " }, gui.Skip(4));
        }

        [Fact]
        public void HotkeyCanBeChanged()
        {
            // After clicking set and pressing K, the panel shows K as the hotkey. P then leaves
            // the panel open, and K closes it.
            string[] gui = HostRun.Lines(HostRun.Run("key P;click 470 530;key K;state;click 470 530;key P;frames 1;state;key K;frames 1;state"), "gui");
            Assert.Contains("| Set: K |", gui[0]);
            Assert.Contains("| HotKey: K |", gui[1]);
            Assert.Equal("gui ", gui[2]);
        }

        [Fact]
        public void SettingsAreSavedLoadedAndADamagedFileGivesDefaults()
        {
            string folder = HostRun.NewFolder(), file = Path.Combine(folder, "MovingSun.dat");
            // The clicks in the first run write MovingSun.dat to the folder.
            HostRun.Run("key P;click 521.25 410;click 585 550", folder);
            Assert.True(File.Exists(file));
            // The second run starts with the saved offset of 90. After the offset is changed to
            // −90, the next click brings back 90.
            string[] gui = HostRun.Lines(HostRun.Run("key P;state;click 453.75 410;frames 1;state;click 525 550;frames 1;state", folder), "gui");
            Assert.Contains("E/W Offset: | 90 |", gui[0]);
            Assert.Contains("E/W Offset: | -90 |", gui[1]);
            Assert.Contains("E/W Offset: | 90 |", gui[2]);
            File.WriteAllText(file, "damaged");
            // A damaged file gives an offset of 0, and the file is removed.
            Assert.Contains("E/W Offset: | 0 |", HostRun.Lines(HostRun.Run("key P;state", folder), "gui")[0]);
            Assert.False(File.Exists(file));
        }
    }
}
