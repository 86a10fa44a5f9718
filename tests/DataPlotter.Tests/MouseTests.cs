/*
 * Drives DataPlotter through simulated wheel, drag, click, double-click and menu events, then
 * checks the metre range through the screen-to-metre conversions. In the default view, x 250 is
 * east 0, with 2 px/m east and 1.5 px/m north across a 400x300 chart area. Span measures the
 * visible east extent, which starts at 200 m.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using static DataPlotterTests.TestPlotter;

namespace DataPlotterTests
{
    public class MouseTests
    {
        /// <summary>
        /// The east metres between the left and right edges of the chart area, so a zoom shows up
        /// as this value changing.
        /// </summary>
        static double Span(TestPlotter p)
        {
            return p.xScreenToGeo(p.ChartArea.Right) - p.xScreenToGeo(p.ChartArea.Left);
        }

        [Fact]
        public void WheelZoomsAboutTheCursor()
        {
            TestPlotter p = new TestPlotter();
            p.RaiseLoad();
            p.Draw();
            // Pixel (300, 120) is east (300-250)/2 = 25 and north (200-120)/1.5 ≈ 53.33.
            double east = p.xScreenToGeo(300), north = p.yScreenToGeo(120);

            // One notch in (delta 120) scales the span by 0.8, from 200 to 160. The metres under
            // the cursor must stay where they were, so the zoom is about (300, 120) and not about
            // the centre.
            p.Wheel(120, 300, 120);
            Assert.Equal(160, Span(p), 6);
            Assert.Equal(east, p.xScreenToGeo(300), 6);
            Assert.Equal(north, p.yScreenToGeo(120), 6);

            // One notch out reverses that step exactly, 160 / 0.8 = 200.
            p.Wheel(-120, 300, 120);
            Assert.Equal(200, Span(p), 6);
        }

        [Fact]
        public void MenuZoomKeepsTheCentre()
        {
            TestPlotter p = new TestPlotter();
            p.Draw();
            p.MenuItem("ZoomOnToolStripMenuItem").PerformClick();
            Assert.Equal(160, Span(p), 6);
            // The menu zoom keeps x 250 at east 0 while the span shrinks to 160.
            Assert.Equal(0, p.xScreenToGeo(250), 6);

            p.Draw();
            p.MenuItem("ZoomOffToolStripMenuItem").PerformClick();
            Assert.Equal(200, Span(p), 6);
        }

        [Fact]
        public void PolarZoomHalvesAndDoublesTheRingWithinLimits()
        {
            TestPlotter p = new TestPlotter(true);
            // Centre plus two integer halves of the width gives the chart area's right edge. In
            // polar mode that edge maps to the outer ring's range in metres.
            int edge = p.ChartArea.X + p.ChartArea.Width / 2 + p.ChartArea.Width / 2;

            // SetZoom(1) halves the ring from 100 m to 50 m, and SetZoom(0) doubles it back.
            p.SetZoom(1);
            Assert.Equal(50, p.xScreenToGeo2(edge), 6);
            p.SetZoom(0);
            Assert.Equal(100, p.xScreenToGeo2(edge), 6);

            // Twelve doublings from 100 would give 409600 m, but the ring stops at 5000.
            for (int i = 0; i < 12; i++)
            {
                p.SetZoom(0);
            }
            Assert.Equal(5000, p.xScreenToGeo2(edge), 6);
            // Twenty halvings from 5000 would go below 0.005, but the ring stops at 0.05.
            for (int i = 0; i < 20; i++)
            {
                p.SetZoom(1);
            }
            Assert.Equal(0.05, p.xScreenToGeo2(edge), 6);
        }

        [Fact]
        public void DragMovesTheRangeWithTheCursor()
        {
            TestPlotter p = new TestPlotter();
            p.Draw();
            double east = p.xScreenToGeo(200), north = p.yScreenToGeo(150);

            // Pressing, moving 60 px right and 30 px up, then releasing must shift the range so
            // the grabbed metres stay under the cursor.
            p.PressAt(200, 150);
            p.DragTo(260, 120);
            p.ReleaseAt(260, 120);
            Assert.Equal(east, p.xScreenToGeo(260), 6);
            Assert.Equal(north, p.yScreenToGeo(120), 6);
        }

        [Fact]
        public void RightClickShowsTheCoordinateAndResetRestoresTheRange()
        {
            TestPlotter p = new TestPlotter();
            p.Draw();
            // (310, 110) is east (310-250)/2 = 30 and north (200-110)/1.5 = 60, shown with two
            // decimals in the context menu item.
            p.ClickAt(MouseButtons.Right, 310, 110);
            ToolStripMenuItem coordinate = p.MenuItem("CoordinateToolStripMenuItem");
            Assert.Equal("坐标(北:60.00,东:30.00)", coordinate.Text);
            ((ContextMenuStrip)coordinate.Owner).Close();

            p.PressAt(200, 150);
            p.DragTo(260, 120);
            p.ReleaseAt(260, 120);
            // Reset returns to -100..100 m no matter what earlier drags did.
            p.MenuItem("ResetToolStripMenuItem").PerformClick();
            Assert.Equal(-100, p.xScreenToGeo(p.ChartArea.Left), 6);
            Assert.Equal(100, p.yScreenToGeo(p.ChartArea.Top), 6);
        }

        [Fact]
        public void MeasuringSumsThePolylineUntilRightClick()
        {
            TestPlotter p = new TestPlotter();
            p.Draw();
            // A double-click starts measuring at the origin. Each left click adds a vertex: first
            // 30 m east, then 40 m north, for a polyline of 30 + 40 = 70 m.
            p.DoubleClickAt(Rect(0, 0).X, Rect(0, 0).Y);
            p.ClickAt(MouseButtons.Left, Rect(0, 30).X, Rect(0, 30).Y);
            p.ClickAt(MouseButtons.Left, Rect(40, 30).X, Rect(40, 30).Y);
            Bitmap bmp = p.Draw();

            Assert.Equal("距离:70.0m", p.LabelText("MessureRangeLabel"));
            // The segment midpoints, (0, 15) and (20, 30), are expected to be drawn dark grey.
            Assert.True(Is(bmp, Rect(0, 15), Color.DarkGray));
            Assert.True(Is(bmp, Rect(20, 30), Color.DarkGray));

            // A right click ends measuring. The later left click adds nothing, so the label stays
            // at 70.0m and the line is no longer drawn.
            p.ClickAt(MouseButtons.Right, Rect(40, 30).X, Rect(40, 30).Y);
            p.ClickAt(MouseButtons.Left, Rect(-40, 30).X, Rect(-40, 30).Y);
            bmp = p.Draw();
            Assert.Equal("距离:70.0m", p.LabelText("MessureRangeLabel"));
            Assert.False(Is(bmp, Rect(0, 15), Color.DarkGray));
        }
    }
}
