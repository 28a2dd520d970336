/*
 * Presses F11 three times, unloading after the third, and checks that the camera rect and overlay
 * lines change between hidden and shown UI.
 */
using Xunit;

namespace Tests
{
    public class HideUITests
    {
        [Fact]
        public void F11HidesAndShowsTheUIAndUnloadingShowsIt()
        {
            // Each state prints one line per prefix, so the expected array holds three pairs.
            string[] camera = HostRun.Lines(HostRun.Run("key F11;frames 1;state;key F11;state;key F11;frames 1;unload;state"), "camera rect", "overlay");
            Assert.Equal(new[] {
                "camera rect 0,0,1,1", "overlay off, UIView camera off",
                "camera rect 0,0.1,1,0.9", "overlay on, UIView camera on",
                "camera rect 0,0.1,1,0.9", "overlay on, UIView camera on" }, camera);
        }
    }
}
