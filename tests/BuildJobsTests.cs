/*
 * Runs the host with scripted command text and checks its console output. The checks cover the
 * name and description each mod prints, the area mod's prices and its 25-tile limit, the chirper's
 * removal at startup, Ctrl+D tree removal and the tree-brush keypad keys.
 */
using System.Linq;
using Xunit;

namespace Tests
{
    public class BuildJobsTests
    {
        [Fact]
        public void HostListsEveryModByNameAndDescription()
        {
            string output = HostRun.Run("");
            Assert.Contains("25 Spaces W/ Right Price: Can unlock the full map, the block price rises when unlocking the map.", output);
            Assert.Contains("Enhanced Zoom: Increases max zoom out level, adds FPS camera at max zoom in.", output);
            Assert.Contains("Chirpy Exterminator: Gets rid of Chirpy, the bird we all love to hate.", output);
            Assert.Contains("HideUI: Toggle the game's UI on/ off", output);
            Assert.Contains("Moving Sun: Moves the sun slowly around your city.", output);
            Assert.Contains("Hidden Tree Removal: Remove Hidden Trees with CTRL-D", output);
            Assert.Contains("Tree brush: Enable tree brush ingame", output);
        }

        [Fact]
        public void AreasKeepThePriceUpToNineTilesThenRaiseItAndStopAtTwentyFive()
        {
            // Twenty-five buys at 900 from the one starting tile: twenty-four succeed up to 25/25
            // and the last is refused. The expected lines keep the price at 900 up to the tenth
            // tile, then add 100 per tile owned beyond nine, so 2400 for the 25th tile and 2500
            // for the refused buy.
            string output = HostRun.Run(string.Concat(Enumerable.Repeat("buy 900;", 25)));
            Assert.Contains("price 900, bought, tiles 2/25", output);
            Assert.Contains("price 900, bought, tiles 10/25", output);
            Assert.Contains("price 1000, bought, tiles 11/25", output);
            Assert.Contains("price 1200, bought, tiles 13/25", output);
            Assert.Contains("price 2400, bought, tiles 25/25", output);
            Assert.Contains("price 2500, refused, tiles 25/25", output);
        }

        [Fact]
        public void ChirperIsDestroyedWhenCreated()
        {
            // No command precedes state, so the Chirper object must already be gone after the
            // host's startup and first frame.
            Assert.Contains("chirper gone", HostRun.Run("state"));
        }

        [Fact]
        public void CtrlDRemovesOnlyHiddenTreesAndDAloneNone()
        {
            // The host creates six trees at ids 0, 2, 4, 6, 8 and 10, and those at 0 and 6 get
            // grow state 0. The first state must still show six after D alone, and after Ctrl+D
            // the count must fall by two, matching those two.
            string output = HostRun.Run("key D;state;key LeftControl D;state");
            Assert.Contains("trees 6", output);
            Assert.Contains("Removed 2 hidden trees, reducing the number of used trees from 6 to 4", output);
            Assert.Contains("trees 4", output);
        }

        [Fact]
        public void KeypadKeysSizeTheTreeBrushOnlyWithTheTreeTool()
        {
            string output = HostRun.Run("key KeypadPlus;state;key KeypadPlus;state;key KeypadMinus;state;key KeypadMinus;state;"
                + "tool none;key KeypadPlus;tool tree;state");
            // Five state commands give the five expected lines. The tool none step sends
            // KeypadPlus with no tree tool active, so the last line must match the one before it.
            string[] tools = HostRun.Lines(output, "tree tool");
            Assert.Equal(new[] { "tree tool Brush, size 32, strength 500", "tree tool Brush, size 82, strength 500", "tree tool Brush, size 32, strength 2000",
                "tree tool Single, size 32, strength 2000", "tree tool Single, size 32, strength 2000" }, tools);
        }
    }
}
