/*
 * Checks the text drawn or shown for preset markers, positioning points, attitude and
 * target-to-preset distances on a 500x400 TestPlotter. Marker tests draw one frame with the option
 * off and one with it on, and then count changed pixels in a box beside each expected point, so
 * only what the option adds is measured. The label tests read control text by name.
 */
using System.Drawing;
using Xunit;
using static DataPlotterTests.TestPlotter;

namespace DataPlotterTests
{
    public class MarkerTests
    {
        [Fact]
        public void PresetMarkersAreLabelledAtTheirPositions()
        {
            TestPlotter p = new TestPlotter();
            for (int k = 0; k < 5; k++)
            {
                // With k from 0 to 4 the presets run from (north -60, east -80) to (60, 80). The
                // first one lands at Rect(-60,-80) = (90, 290).
                p.SetPreTargetPos(Pos(-60 + 30 * k, -80 + 40 * k), k);
            }
            Bitmap off = p.Draw();
            p.SetIsDrawPreTargetPos(true);
            Bitmap on = p.Draw();

            for (int k = 0; k < 5; k++)
            {
                Point at = Rect(-60 + 30 * k, -80 + 40 * k);
                // The 40x16 box spans 38 to 22 pixels above the marker, where its label is
                // expected to appear. A nonzero count means the second frame drew something there.
                Assert.NotEqual(0, Changed(off, on, new Rectangle(at.X - 10, at.Y - 38, 40, 16)));
            }
        }

        [Fact]
        public void OnlyTheGivenNumberOfPositioningPointsAreDrawn()
        {
            TestPlotter p = new TestPlotter();
            p.SetDingweiPointPos(new[] { Pos(-50, -60), Pos(0, 0), Pos(50, 60) });
            // Three points are supplied but the count is 2, so only the first two may be drawn.
            p.SetDingWeiPointNumber(2);
            Bitmap off = p.Draw();
            p.SetIsDrawDingWeiPointPos(true);
            Bitmap on = p.Draw();

            Point first = Rect(-50, -60), second = Rect(0, 0), third = Rect(50, 60);
            Assert.NotEqual(0, Changed(off, on, new Rectangle(first.X - 12, first.Y - 30, 40, 16)));
            Assert.NotEqual(0, Changed(off, on, new Rectangle(second.X - 12, second.Y - 30, 40, 16)));
            // The third point sits at (370, 110). The 50x50 box around it must be identical in
            // both frames.
            Assert.Equal(0, Changed(off, on, new Rectangle(third.X - 15, third.Y - 35, 50, 50)));
        }

        [Fact]
        public void AttitudeIsShownInItsLabel()
        {
            TestPlotter p = new TestPlotter();
            p.SetCompassShow(12.3f, 4.5f, -6.7f);

            // Each attitude value is shown to one decimal place, with the heading, pitch and roll
            // parts separated by four spaces.
            Assert.Equal("航向:12.3°    俯仰:4.5°    横滚:-6.7°", p.LabelText("CompassShowLabel"));
            Assert.True(p.Controls["CompassShowLabel"].Visible);
        }

        [Fact]
        public void TargetToPresetDistanceIsHorizontal()
        {
            TestPlotter p = new TestPlotter();
            Common.Position target = Pos(13, 14);
            target.PosData.r = 100;
            // Target index 1 is 3 m north and 4 m east of the preset, which gives sqrt(9 + 16) =
            // 5. The slant range r = 100 must not enter the distance, and the other slot is
            // expected to read 0.00.
            p.SetTargetPosToPrePos(1, target, Pos(10, 10));

            string text = p.LabelText("targetToPrePosLabelX");
            Assert.Contains("目标1与预设距离0.00m", text);
            // Index 1 is labelled 目标2, so the labels in this text are one-based.
            Assert.Contains("目标2与预设距离5.00m", text);
        }
    }
}
