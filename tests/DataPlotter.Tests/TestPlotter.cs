/*
 * Wraps DataPlotter for tests in a fixed 500x400 size with five targets, and optionally polar
 * mode. It adds helpers that map metres to expected pixels, paint frames into bitmaps, compare
 * pixels and read controls and private menu items. Input events are raised by calling the
 * protected On* handlers directly, with no message loop, so only the handler named by each helper
 * runs.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// Mono 的 libgdiplus/fontconfig 不能多线程同时绘图,测试逐个运行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DataPlotterTests
{
    /// <summary>
    /// 宿主一侧的 DataPlotter: 500x400, 边距 50, 范围 -100..100 m.
    /// 直角坐标下 (北 n, 东 e) 画在 (250 + 2e, 200 - 1.5n), 极坐标下画在 (250 + 1.5e, 200 - 1.5n).
    /// </summary>
    public class TestPlotter : DataPlotter.DataPlotter
    {
        /// <summary>
        /// Polar mode is set before Size. Every instance gets five target slots, which the tests
        /// index from 0 to 4.
        /// </summary>
        public TestPlotter(bool circle = false)
        {
            if (circle)
            {
                PlotterDrawMode = ControlDrawMode.CircleMode;
            }
            Size = new Size(500, 400);
            SetTargetCount(5);
        }

        public static Common.Position Pos(double north, double east)
        {
            Common.Position p = new Common.Position();
            p.PosData.x = north;
            p.PosData.y = east;
            return p;
        }

        public static Point Rect(double north, double east)
        {
            // The int cast truncates. For example, Rect(-60, -80) = (250 - 160, 200 + 90) = (90,
            // 290).
            return new Point((int)(250 + 2 * east), (int)(200 - 1.5 * north));
        }

        public static Point Circle(double north, double east)
        {
            // Polar mode uses 1.5 px/m on both axes, so 100 m is a 150-pixel radius.
            return new Point((int)(250 + 1.5 * east), (int)(200 - 1.5 * north));
        }

        /// <summary>
        /// 把 OnPaint 画到位图上
        /// </summary>
        public Bitmap Draw()
        {
            Bitmap bmp = new Bitmap(Width, Height);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                // OnPaint draws onto the bitmap's Graphics, which is disposed before the bitmap is
                // returned. The caller owns the bitmap and must dispose it.
                OnPaint(new PaintEventArgs(g, ClientRectangle));
            }
            return bmp;
        }

        public static bool Is(Bitmap bmp, Point p, Color c)
        {
            Color got = bmp.GetPixel(p.X, p.Y);
            // A pixel matches when each channel is within 39 of the target, so close shades also
            // count.
            return Math.Abs(got.R - c.R) < 40 && Math.Abs(got.G - c.G) < 40 && Math.Abs(got.B - c.B) < 40;
        }

        /// <summary>
        /// 颜色为 c 的像素的中心
        /// </summary>
        public static PointF Centre(Bitmap bmp, Color c)
        {
            // Averages the coordinates of every matching pixel. If none match, n is 0 and both
            // coordinates come out as NaN.
            double x = 0, y = 0;
            int n = 0;
            for (int i = 0; i < bmp.Width; i++)
            {
                for (int j = 0; j < bmp.Height; j++)
                {
                    if (Is(bmp, new Point(i, j), c))
                    {
                        x += i;
                        y += j;
                        n++;
                    }
                }
            }
            return new PointF((float)(x / n), (float)(y / n));
        }

        /// <summary>
        /// 两幅图在区域 r 内不同的像素个数
        /// </summary>
        public static int Changed(Bitmap a, Bitmap b, Rectangle r)
        {
            // Counts pixels whose colours differ exactly, with no tolerance. The rectangle must
            // lie inside both bitmaps, or GetPixel throws.
            int n = 0;
            for (int i = r.Left; i < r.Right; i++)
            {
                for (int j = r.Top; j < r.Bottom; j++)
                {
                    if (a.GetPixel(i, j) != b.GetPixel(i, j))
                    {
                        n++;
                    }
                }
            }
            return n;
        }

        public string LabelText(string name)
        {
            // Looks up a child control by its Name. An unknown name yields null, and reading Text
            // then throws.
            return Controls[name].Text;
        }

        public ToolStripMenuItem MenuItem(string name)
        {
            // Menu items are private instance fields declared on DataPlotter itself, so they are
            // read by reflection from that type. A wrong name makes GetField return null.
            FieldInfo field = typeof(DataPlotter.DataPlotter).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
            return (ToolStripMenuItem)field.GetValue(this);
        }

        public void RaiseLoad()
        {
            OnLoad(EventArgs.Empty);
        }

        public void Wheel(int delta, int x, int y)
        {
            // A delta of 120 is one wheel notch in. A negative delta zooms out.
            OnMouseWheel(new MouseEventArgs(MouseButtons.None, 0, x, y, delta));
        }

        public void PressAt(int x, int y)
        {
            OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
        }

        public void DragTo(int x, int y)
        {
            OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, x, y, 0));
        }

        public void ReleaseAt(int x, int y)
        {
            OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
        }

        public void ClickAt(MouseButtons button, int x, int y)
        {
            // Raises only the click handler, so no press or release is sent for the same point.
            OnMouseClick(new MouseEventArgs(button, 1, x, y, 0));
        }

        public void DoubleClickAt(int x, int y)
        {
            // The click count of 2 marks a double-click.
            OnMouseDoubleClick(new MouseEventArgs(MouseButtons.Left, 2, x, y, 0));
        }
    }
}
