/*
 * Checks the view geometry: custom Cartesian ranges, legend numbering, polar placement with far
 * points pinned to the outer ring, screen-to-metre round trips, and memory use over repeated
 * painting. Each test builds a TestPlotter, sets data or ranges, paints one or more frames into
 * bitmaps, and samples pixels or calls the conversion methods.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using Xunit;
using static DataPlotterTests.TestPlotter;

namespace DataPlotterTests
{
    public class ViewTests
    {
        [Fact]
        public void CartesianViewSpansTheRangesWithNumberedLegend()
        {
            TestPlotter p = new TestPlotter();
            // East runs from 0 to 400 m over a 420 px width (1.05 px/m), and north from -30 to 270
            // m over 300 px (1 px/m). The edges of the chart area must map exactly to these ends.
            p.XRangeStart = 0;
            p.XRangeEnd = 400;
            p.YRangeStart = -30;
            p.YRangeEnd = 270;
            p.Size = new Size(520, 400);
            // Group 2 with five targets numbers the legend from (2-1)*5+1 = 11 to 15.
            p.SetStaticGroupNum(2);
            Bitmap bmp = p.Draw();

            Assert.True(Is(bmp, new Point(60, 60), Color.DarkBlue));
            Assert.Equal(0, p.xScreenToGeo(p.ChartArea.Left), 6);
            Assert.Equal(400, p.xScreenToGeo(p.ChartArea.Right), 6);
            Assert.Equal(-30, p.yScreenToGeo(p.ChartArea.Bottom), 6);
            Assert.Equal(270, p.yScreenToGeo(p.ChartArea.Top), 6);
            Assert.Equal("目标11", p.LabelText("target1ColorLabel"));
            Assert.Equal("目标15", p.LabelText("target5ColorLabel"));
        }

        [Fact]
        public void RepaintingAfterMouseMovesKeepsMemoryFlat()
        {
            TestPlotter p = new TestPlotter();
            p.Size = new Size(1600, 1200);
            // The move runs at 1600x1200 before 30 repaints. Growth in the working set must stay
            // under 100L << 20 = 104,857,600 bytes.
            p.DragTo(300, 200);
            p.Draw().Dispose();
            long before = Process.GetCurrentProcess().WorkingSet64;
            for (int i = 0; i < 30; i++)
            {
                p.Draw().Dispose();
            }
            Assert.True(Process.GetCurrentProcess().WorkingSet64 - before < 100L << 20);
        }

        [Fact]
        public void PolarViewDrawsShipAndTargetAtBearingAndRange()
        {
            TestPlotter p = new TestPlotter(true);
            p.SetShipColor(Color.Lime);
            p.SetTargetColor(0, Color.Red);
            p.SetShipPos(Pos(-40, -60));
            p.SetShipPos(Pos(0, 0));
            p.SetTargetPos(0, Pos(50, 30), Pos(50, 30));
            Bitmap bmp = p.Draw();

            // The earlier ship fix, (-40, -60), is drawn at Circle = (190, 260). The target at
            // (50, 30) is drawn at (295, 125).
            Assert.True(Is(bmp, Circle(-40, -60), Color.Lime));
            Assert.True(Is(bmp, Circle(50, 30), Color.Red));
            Assert.True(Is(bmp, new Point(280, 100), Color.DarkBlue));
        }

        [Theory]
        [InlineData(1000, 0)]
        [InlineData(800, 600)]
        [InlineData(-600, 800)]
        [InlineData(-800, -600)]
        [InlineData(600, -800)]
        [InlineData(0, -300)]
        public void PolarViewPinsFarPointOnOuterRingAtItsBearing(double north, double east)
        {
            TestPlotter p = new TestPlotter(true);
            p.SetTargetColor(0, Color.Red);
            p.SetTargetPos(0, Pos(north, east), Pos(north, east));
            p.SetShipColor(Color.Lime);
            p.SetShipPos(Pos(-north, -east));
            p.SetShipPos(Pos(0, 0));
            Bitmap bmp = p.Draw();

            double range = Math.Sqrt(north * north + east * east);
            // A point beyond the 100 m ring is scaled back along its bearing. For example, (800,
            // 600) has a range of 1000, so it lands at (80, 60), which is pixel (340, 80). The
            // opposite ship fix lands on the far side of the ring.
            Assert.True(Is(bmp, Circle(100 * north / range, 100 * east / range), Color.Red));
            Assert.True(Is(bmp, Circle(-100 * north / range, -100 * east / range), Color.Lime));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ScreenPointOfDrawnPositionConvertsBackToItsMetres(bool circle)
        {
            TestPlotter p = new TestPlotter(circle);
            p.SetShipColor(Color.Lime);
            p.SetShipPos(Pos(-36, 48));
            // The centroid of the lime pixels must convert back to within 1.5 m of (-36, 48) in
            // both modes.
            PointF c = Centre(p.Draw(), Color.Lime);

            double east = circle ? p.xScreenToGeo2(c.X) : p.xScreenToGeo(c.X);
            double north = circle ? p.yScreenToGeo2(c.Y) : p.yScreenToGeo(c.Y);
            Assert.InRange(east, 46.5, 49.5);
            Assert.InRange(north, -37.5, -34.5);
        }
    }
}
