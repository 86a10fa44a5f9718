/*
 * Opens an 800 by 600 window filled by a DataPlotter, which uses circle mode when the first
 * argument is exactly "circle". It sets five targets and colours for the ship and three of them.
 * It feeds ten steps of positions for the ship and targets 0 and 1, places target 2 once, then
 * runs the message loop.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Example
{
    /// <summary>
    /// 宿主示例:窗体上放一个 DataPlotter,送入测量船和目标的位置.
    /// 参数 circle 以极坐标(罗盘)方式显示.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Only north (x) and east (y) are set; r, latitude and longitude stay zero.
        /// </summary>
        static Common.Position Pos(double north, double east)
        {
            Common.Position p = new Common.Position();
            p.PosData.x = north;
            p.PosData.y = east;
            return p;
        }

        [STAThread]
        static void Main(string[] args)
        {
            Form form = new Form();
            form.Text = "DataPlotter";
            form.ClientSize = new Size(800, 600);

            DataPlotter.DataPlotter plotter = new DataPlotter.DataPlotter();
            if (args.Length > 0 && args[0] == "circle")
            {
                plotter.PlotterDrawMode = DataPlotter.DataPlotter.ControlDrawMode.CircleMode;
            }
            plotter.Dock = DockStyle.Fill;
            form.Controls.Add(plotter);

            plotter.SetTargetCount(5);
            plotter.SetShipColor(Color.White);
            plotter.SetTargetColor(0, Color.Red);
            plotter.SetTargetColor(1, Color.Orange);
            plotter.SetTargetColor(2, Color.FromArgb(102, 255, 255));

            // The ship moves from north -40, east -30 at i = 0 to -4, -3 at i = 9.
            for (int i = 0; i < 10; i++)
            {
                plotter.SetShipPos(Pos(-40 + 4 * i, -30 + 3 * i));
                plotter.SetTargetPos(0, Pos(50 - 3 * i, 20 + 4 * i), Pos(52 - 3 * i, 18 + 4 * i));
                plotter.SetTargetPos(1, Pos(-20 - 2 * i, 60 - 5 * i), Pos(-18 - 2 * i, 61 - 5 * i));
            }
            plotter.SetTargetPos(2, Pos(400, 0), Pos(400, 0));

            Application.Run(form);
        }
    }
}
