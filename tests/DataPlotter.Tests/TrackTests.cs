/*
 * Checks that ship and target tracks are drawn in their set colours, and that they disappear when
 * hidden, cleared, trimmed or beyond the valid target count. A point is confirmed drawn by
 * sampling the pixel at its Rect position against the expected colour. Each target fix is passed
 * as two positions, and only the second is expected as a red dot when raw fixes are shown.
 */
using System.Drawing;
using Xunit;
using static DataPlotterTests.TestPlotter;

namespace DataPlotterTests
{
    public class TrackTests
    {
        [Fact]
        public void ShipTrackIsDrawnInShipColourUntilHiddenOrCleared()
        {
            TestPlotter p = new TestPlotter();
            p.SetShipColor(Color.Lime);
            // The first of two fixes sits at Rect(20, -30) = (190, 170) and is expected in lime.
            p.SetShipPos(Pos(20, -30));
            p.SetShipPos(Pos(40, 10));
            Assert.True(Is(p.Draw(), Rect(20, -30), Color.Lime));

            p.SetIsDrawShipPos(false);
            Assert.False(Is(p.Draw(), Rect(20, -30), Color.Lime));

            p.SetIsDrawShipPos(true);
            // Clearing must remove the track even though drawing is switched back on.
            p.ClearShipPos();
            Assert.False(Is(p.Draw(), Rect(20, -30), Color.Lime));
        }

        [Fact]
        public void TargetTrackShowsItsLastFixesInItsColourUntilCleared()
        {
            TestPlotter p = new TestPlotter();
            p.SetTargetColor(2, Color.Lime);
            for (int i = 0; i < 3; i++)
            {
                // Fixes at north 0, 20 and 40, all 40 m east, with identical pairs so that no red
                // dot overlaps them.
                p.SetTargetPos(2, Pos(20 * i, 40), Pos(20 * i, 40));
            }

            // With a track length of 2, only the last two fixes are drawn, so the oldest, at north
            // 0, is not lime.
            p.SetPlotGjNum(2);
            Bitmap bmp = p.Draw();
            Assert.False(Is(bmp, Rect(0, 40), Color.Lime));
            Assert.True(Is(bmp, Rect(20, 40), Color.Lime));

            // A length of 0 draws the whole track, and the oldest fix comes back.
            p.SetPlotGjNum(0);
            Assert.True(Is(p.Draw(), Rect(0, 40), Color.Lime));

            p.ClearTargetPos(2);
            Assert.False(Is(p.Draw(), Rect(20, 40), Color.Lime));
        }

        [Theory]
        [InlineData(0)]
        [InlineData(1)]
        [InlineData(20)]
        public void HiddenTargetIsNotDrawnWhateverItsTrackLength(int plotGjNum)
        {
            TestPlotter p = new TestPlotter();
            p.SetTargetColor(1, Color.Lime);
            p.SetPlotGjNum(plotGjNum);
            p.SetTargetPos(1, Pos(0, 30), Pos(0, 30));
            // Hiding the target must suppress it for track lengths of 0, 1 and 20 alike.
            p.SetTargetIsShow(1, false);

            Assert.False(Is(p.Draw(), Rect(0, 30), Color.Lime));
        }

        [Fact]
        public void OnlyTheFirstValidTargetsAreDrawn()
        {
            TestPlotter p = new TestPlotter();
            p.SetTargetColor(0, Color.Lime);
            p.SetTargetColor(1, Color.Yellow);
            p.SetTargetPos(0, Pos(0, -30), Pos(0, -30));
            p.SetTargetPos(1, Pos(0, 30), Pos(0, 30));
            // A valid count of 1 draws only slot 0. Slot 1 stays undrawn even though it has a fix.
            p.SetValidTargetNum(1);
            Bitmap bmp = p.Draw();

            Assert.True(Is(bmp, Rect(0, -30), Color.Lime));
            Assert.False(Is(bmp, Rect(0, 30), Color.Yellow));
        }

        [Fact]
        public void UnfilteredFixesAreRedDotsOfShownTargets()
        {
            TestPlotter p = new TestPlotter();
            p.SetTargetColor(0, Color.Lime);
            p.SetIsDrawOriPos(true);
            // The second position of each pair is the raw fix. The first raw fix, at (20, 30), is
            // expected as a red dot.
            p.SetTargetPos(0, Pos(0, 0), Pos(20, 30));
            p.SetTargetPos(0, Pos(10, 0), Pos(40, 30));
            Assert.True(Is(p.Draw(), Rect(20, 30), Color.Red));

            // Raw dots follow the target's visibility too.
            p.SetTargetIsShow(0, false);
            Assert.False(Is(p.Draw(), Rect(20, 30), Color.Red));
        }
    }
}
