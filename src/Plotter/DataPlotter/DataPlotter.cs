/*
 * Draws a survey ship's track, target tracks, hydrophone array markers, preset markers and
 * positioning points. It uses either a compass-style ring display (CircleMode) or a pannable,
 * zoomable east/north grid (RectMode). Callers push data through the public Set* methods, which
 * store it in fields and mostly call Invalidate; OnPaint then rereads those fields, recomputes the
 * layout through ReCalParams and redraws everything. Two sets of bounds are shared state: the *0
 * fields drive CircleMode and seed the RectMode view, while
 * xRectStart/xRectEnd/yRectStart/yRectEnd hold the live RectMode view that the wheel, menu, drag
 * and reset handlers change. SetTargetCount must run before target data is set or painted, because
 * it allocates every per-target array. Mouse handlers add a measuring polyline, a right-click
 * coordinate menu and hover-magnified info labels.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DataPlotter
{
    /// <summary>
    /// For ship, target, preset and positioning points the code plots PosData.y horizontally (east)
    /// and PosData.x vertically (north), the same way the info labels print x as north and y as
    /// east. A maintainer adding a new layer should keep that swap, or the new points will appear
    /// mirrored across the diagonal relative to the existing ones.
    /// </summary>
    public class DataPlotter : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Disposed in Dispose when it is not null.
        /// </summary>
        System.ComponentModel.IContainer components;

        private double[] xData;
        private double[] yData;

        /// <summary>
        /// Fill colour of the ship track dots in both display modes; it is only changed through
        /// SetShipColor, and until then it holds the default Color value.
        /// </summary>
        private Color ShipColorDraw;
        /// <summary>
        /// One ArrayList of Common.Position per target, indexed by target number and allocated by
        /// SetTargetCount. SetTargetPos appends to it. OnPaint draws its entries as dots and treats
        /// the last entry as the target's current position for the image and the info label.
        /// </summary>
        private ArrayList[] TargetPosCurve;//目标1位置双行列表信息(滤波后,用于画图显示).
        /// <summary>
        /// Parallel to TargetPosCurve and filled in the same SetTargetPos call, so both lists for a
        /// target always have the same length. OnPaint draws it only when IsDrawOriPos is set, as
        /// red dots with a black centre on the newest point.
        /// </summary>
        private ArrayList[] TargetPosCurve2;//目标1位置双行列表信息(未滤波,用于画图显示).
        /// <summary>
        /// Per-target dot colour, allocated by SetTargetCount and filled by SetTargetColor. OnPaint
        /// builds a brush from it for every target index below TargetCount, so it must be allocated
        /// before the first paint that reaches the target loop.
        /// </summary>
        private Color[] TargetColorDraw;
        /// <summary>
        /// Per-target visibility. SetTargetCount sets every entry to true, and SetTargetIsShow
        /// changes one. Hidden targets are skipped in both modes, and also for the raw-point layer,
        /// but still count toward the info labels.
        /// </summary>
        private bool[] TargetIsShowList;

        /// <summary>
        /// Left and top pixel of the RectMode inner area. Because ClientRectangle.Left and Top are
        /// 0, these equal borderLeft and borderTop. Only InitializeOther and ReCalParams set them,
        /// and only in RectMode.
        /// </summary>
        private int X0,Y0;
        /// <summary>
        /// Right and bottom pixel of the RectMode inner area. Y1 is the baseline that the y
        /// conversions measure upward from, so geo value yRectStart lands on Y1.
        /// </summary>
        private int X1,Y1;
        /// <summary>
        /// Pixel width and height of the RectMode inner area. Both geo/screen conversions divide or
        /// multiply by them. They become zero or negative when the control is smaller than the
        /// borders.
        /// </summary>
        private int W0,H0;

        /// <summary>
        /// Numeric format for the grid labels, rebuilt on every RectMode paint as "F" followed by
        /// the precision index, e.g. "F1" for one decimal.
        /// </summary>
        private string xFormat;
        private string yFormat;

        /// <summary>
        /// CircleMode bounds, also the seed for the RectMode view. After normalization xRectEnd0
        /// equals yRectStart0 (the radius R), and xRectStart0 equals yRectEnd0 (-R), so yRectEnd0
        /// is negative and flips north to point up on screen.
        /// </summary>
        private double xRectStart0, yRectStart0;
        private double xRectEnd0, yRectEnd0;

        /// <summary>
        /// Live RectMode view in geo units. Wheel and menu zoom, drag panning and Plotter_Reset
        /// change it. ReCalParams leaves it alone, so zoom and pan survive a repaint, but
        /// InitializeOther overwrites it from the configured ranges on every resize.
        /// </summary>
        private double xRectStart, yRectStart;
        private double xRectEnd, yRectEnd;

        /// <summary>
        /// Off-screen copy for printing. It is disposed and recreated, together with gPrint, at the
        /// start of every paint while IsPrint is true, and the grid label text is also drawn into
        /// it in white.
        /// </summary>
        private Bitmap BmpToPrint;
        private Graphics gPrint;

        /// <summary>
        /// Selects the drawing branch in OnPaint, ReCalParams and InitializeOther and the behaviour
        /// of the mouse handlers. Most interactive features (panning, measuring, context menu, info
        /// labels, markers) run only in RectMode.
        /// </summary>
        private ControlDrawMode plotterDrawMode = ControlDrawMode.RectMode;
        //控制模式（默认为:直角坐标）
        /// <summary>
        /// The DrawMode of the Plotter
        /// </summary>
        [Category("Plotter"), Description("The DrawMode of the Plotter")]
        public ControlDrawMode PlotterDrawMode
        {
            get { return plotterDrawMode; }
            set { plotterDrawMode = value; }
        }

        /// <summary>
        /// Used for the CircleMode outer ring, the inner rings and their distance labels; the
        /// RectMode grid uses a fixed dim gray pen instead.
        /// </summary>
        private Color colorGrid = Color.LightGray;
        /// <summary>
        /// The color of the gird lines
        /// </summary>
        [Category("Plotter"), Description("The color of the gird lines")]
        public Color ColorGrid
        {
            get { return colorGrid; }
            set { colorGrid = value; }
        }

        /// <summary>
        /// Fills chartArea at the start of every paint and, in CircleMode, the inner disc drawn
        /// over the thick outer ring.
        /// </summary>
        private Color colorBg = Color.DarkBlue;
        /// <summary>
        /// The background color
        /// </summary>
        [Category("Plotter"), Description("The background color")]
        public Color ColorBg
        {
            get { return colorBg; }
            set { colorBg = value; }
        }

        /// <summary>
        /// In CircleMode this colours the W/E/N/S letters; RectMode axes and labels use a fixed dim
        /// gray.
        /// </summary>
        private Color colorAxis = Color.Black;
        /// <summary>
        /// The color of the axis and text
        /// </summary>
        [Category("Plotter"), Description("The color of the axis and text")]
        public Color ColorAxis
        {
            get { return colorAxis; }
            set { colorAxis = value; }
        }

        /// <summary>
        /// In CircleMode this font measures the compass letters and draws the ring distance labels;
        /// RectMode labels use the control's own Font.
        /// </summary>
        private Font fontAxis = new Font("微软雅黑", 9);
        /// <summary>
        /// The font for the text
        /// </summary>
        [Category("Plotter"), Description("The font for the text")]
        public Font FontAxis
        {
            get { return fontAxis; }
            set { fontAxis = value; }
        }

        private int penWidth = 2;
        /// <summary>
        /// The width of the data line
        /// </summary>
        [Category("Plotter"), Description("The width of the data line")]
        public int PenWidth
        {
            get { return penWidth; }
            set { penWidth = value; }
        }

        private DrawModeType drawMode = DrawModeType.Line;
        /// <summary>
        /// Draw mode for the data points
        /// </summary>
        [Category("Plotter"), Description("Draw mode for the data points")]
        public DrawModeType DrawMode
        {
            get { return drawMode; }
            set { drawMode = value; }
        }

        /// <summary>
        /// Top margin in pixels between the control edge and the inner plot area; it also sets
        /// where the RectMode grid and the vertical axis start.
        /// </summary>
        private int borderTop = 50;
        /// <summary>
        /// The internal border at the top
        /// </summary>
        [Category("Plotter"), Description("The internal border at the top")]
        public int BorderTop
        {
            get { return borderTop; }
            set { borderTop = value; }
        }

        /// <summary>
        /// Bottom margin; the measuring and mouse-position labels are placed at half this height
        /// below the inner area.
        /// </summary>
        private int borderBottom = 50;
        /// <summary>
        /// The internal border at the bottom
        /// </summary>
        [Category("Plotter"), Description("The internal border at the bottom")]
        public int BorderBottom
        {
            get { return borderBottom; }
            set { borderBottom = value; }
        }

        /// <summary>
        /// Left margin; DataPlotter_Load overwrites it with 60 or 80 pixels depending on the
        /// primary screen width, so a value set before Load does not last.
        /// </summary>
        private int borderLeft = 50;
        /// <summary>
        /// The internal border at the left
        /// </summary>
        [Category("Plotter"), Description("The internal border at the left")]
        public int BorderLeft
        {
            get { return borderLeft; }
            set { borderLeft = value; }
        }
        /// <summary>
        /// Right margin; the RectMode y-axis labels are drawn in it, starting at X1.
        /// </summary>
        private int borderRight = 50;
        /// <summary>
        /// The internal border at the right
        /// </summary>
        [Category("Plotter"), Description("The internal border at the right")]
        public int BorderRight
        {
            get { return borderRight; }
            set { borderRight = value; }
        }

        /// <summary>
        /// Start of the configured x range. InitializeOther copies it into xRectStart0 on every
        /// resize, and Plotter_Reset restores it, so zooming and panning never change it.
        /// </summary>
        private double xRangeStart = -100;
        /// <summary>
        /// The start of the data range on the x axis
        /// </summary>
        [Category("Plotter"), Description("The start of the data range on the x axis")]
        public double XRangeStart
        {
            get { return xRangeStart; }
            set { xRangeStart = value; }
        }

        /// <summary>
        /// End of the configured x range. In CircleMode its absolute value is one candidate for the
        /// ring radius; the larger of it and |YRangeStart| wins.
        /// </summary>
        private double xRangeEnd = 100;
        /// <summary>
        /// The end of the data range on the x axis
        /// </summary>
        [Category("Plotter"), Description("The end of the data range on the x axis")]
        public double XRangeEnd
        {
            get { return xRangeEnd; }
            set { xRangeEnd = value; }
        }

        /// <summary>
        /// In RectMode this becomes yRectStart, which yGeoToScreen maps to the bottom edge Y1. In
        /// CircleMode its absolute value competes with |XRangeEnd| for the radius.
        /// </summary>
        private double yRangeStart = -100;
        /// <summary>
        /// The Top of the data range on the y axis
        /// </summary>
        [Category("Plotter"), Description("The Top of the data range on the y axis")]
        public double YRangeStart
        {
            get { return yRangeStart; }
            set { yRangeStart = value; }
        }

        /// <summary>
        /// In RectMode this becomes yRectEnd, mapped to the top edge Y0. In CircleMode it is
        /// replaced by -R during normalization.
        /// </summary>
        private double yRangeEnd = 100;
        /// <summary>
        /// The Bottom of the data range on the y axis
        /// </summary>
        [Category("Plotter"), Description("The Bottom of the data range on the y axis")]
        public double YRangeEnd
        {
            get { return yRangeEnd; }
            set { yRangeEnd = value; }
        }

        /// <summary>
        /// In CircleMode with a linear x view (XLogBase below 2), a value of zero or less makes
        /// OnPaint return right after the background fill.
        /// </summary>
        private double xGrid = 1;
        /// <summary>
        /// The spacing for the linear grid in x direction. Ingnored for log. views
        /// </summary>
        [Category("Plotter"), Description("The spacing for the linear grid in x direction. Ingnored for log. views")]
        public double XGrid
        {
            get { return xGrid; }
            set { xGrid = value; }
        }

        /// <summary>
        /// Same early-return rule as XGrid, applied to the y direction in CircleMode.
        /// </summary>
        private double yGrid = 1;
        /// <summary>
        /// The spacing for the linear grid in y direction. Ingnored for log. views
        /// </summary>
        [Category("Plotter"), Description("The spacing for the linear grid in y direction. Ingnored for log. views")]
        public double YGrid
        {
            get { return yGrid; }
            set { yGrid = value; }
        }


        private GridDrawModeType xGridDrawMode = GridDrawModeType.Line;
        /// <summary>
        /// The way the vertical grid for x-values is drawn.
        /// </summary>
        [Category("Plotter"), Description("The way the vertical grid for x-values is drawn.")]
        public GridDrawModeType XGridDrawMode
        {
            get { return xGridDrawMode; }
            set { xGridDrawMode = value; }
        }

        private GridDrawModeType yGridDrawMode = GridDrawModeType.Line;
        /// <summary>
        /// The way the horizontal grid for y-values is drawn.
        /// </summary>
        [Category("Plotter"), Description("The way the horizontal grid for y-values is drawn.")]
        public GridDrawModeType YGridDrawMode
        {
            get { return yGridDrawMode; }
            set { yGridDrawMode = value; }
        }

        private string xLabelFormat = "g";
        /// <summary>
        /// The format string for the x-value label.
        /// </summary>
        [Category("Plotter"), Description("The format string for the x-value label.")]
        public string XLabelFormat
        {
            get { return xLabelFormat; }
            set { xLabelFormat = value; }
        }

        private string yLabelFormat = "g";
        /// <summary>
        /// The format string for the y-value label.
        /// </summary>
        [Category("Plotter"), Description("The format string for the y-value label.")]
        public string YLabelFormat
        {
            get { return yLabelFormat; }
            set { yLabelFormat = value; }
        }

        /// <summary>
        /// Checked only in the CircleMode branch of OnPaint. With a base of 2 or more, painting
        /// returns early unless xRectStart0 is positive.
        /// </summary>
        private int xLogBase = 0;
        /// <summary>
        /// The base for log. views in x direction. If < 2 then a linear view is displayed
        /// </summary>
        [Category("Plotter"), Description("The base for log. views in x direction. If < 2 then a linear view is displayed")]
        public int XLogBase
        {
            get { return xLogBase; }
            set { xLogBase = value; }
        }

        /// <summary>
        /// Like XLogBase but for y; with a base of 2 or more, CircleMode painting returns early
        /// unless yRectStart0 is positive.
        /// </summary>
        private int yLogBase = 0;
        /// <summary>
        /// The base for log. views in y direction. If < 2 then a linear view is displayed
        /// </summary>
        [Category("Plotter"), Description("The base for log. views in y direction. If < 2 then a linear view is displayed")]
        public int YLogBase
        {
            get { return yLogBase; }
            set { yLogBase = value; }
        }

        /// <summary>
        /// The data to be displayed for x.
        /// </summary>
        [Category("Plotter"), Description("The data to be displayed for x.")]
        public double[] XData
        {
            get { return xData; }
            set { xData = value; }
        }

        /// <summary>
        /// The data to be displayed for y.
        /// </summary>
        [Category("Plotter"), Description("The data to be displayed for y.")]
        public double[] YData
        {
            get { return yData; }
            set { yData = value; }
        }



        /// <summary>
        /// Recomputed by InitializeOther and ReCalParams. In RectMode it is the client area minus
        /// the borders. In CircleMode one side is shrunk so the region has the same aspect as the
        /// symmetric bounds (square), then centred in the control.
        /// </summary>
        private Rectangle chartArea = Rectangle.Empty;
        /// <summary>
        /// The inner (active) area of the chart.
        /// </summary>
        [Category("Plotter"), Description("The inner (active) area of the chart.")]
        public Rectangle ChartArea
        {
            get { return chartArea; }
        }

        private Color innerRectGg = Color.Blue; //内Rect灰度
        /// <summary>
        /// The innerRect background color
        /// </summary>
        [Category("Plotter"), Description("The innerRect background color")]
        public Color InnerRectGg
        {
            get { return innerRectGg; }
            set { innerRectGg = value; }
        }


        /// <summary>
        /// Every SetShipPos call appends here without a cap, and only ClearShipPos empties it. The
        /// last entry is the current ship position used for the ship image and the ship info label.
        /// </summary>
        private ArrayList ShipPosCurve = new ArrayList();//船位置双行列表信息(用于画图显示).
        /// <summary>
        /// Initial value only; the per-target arrays stay null until SetTargetCount assigns a count
        /// and allocates them.
        /// </summary>
        private int TargetCount = 5;//目标个数.

        /// <summary>
        /// Precision index for the x grid labels; OnPaint turns it into "F" + index, and
        /// Plotter_Reset sets it back to 1.
        /// </summary>
        private int xPrecisionIndex = 1;
        private int yPrecisionIndex = 1;

        /// <summary>
        /// Zoom step. Bigger multiplies each distance from the anchor by xRangeRate, and Smaller
        /// divides by it. Bigger and Smaller recompute yRangeRate on every step so that x and y end
        /// up with the same pixels per metre.
        /// </summary>
        private double xRangeRate = 0.8, yRangeRate = 0.8;
        /// <summary>
        /// Zoom anchor in geo units. Every RectMode paint resets it to the view midpoint, so menu
        /// and external zooms centre on the view. The wheel handler overwrites it with the geo
        /// point under the cursor just before zooming.
        /// </summary>
        private double xCenter = 30.0, yCenter = 30.0;

        //外方格条数
        private int GridScale = 20;

        /// <summary>
        /// Static, so every DataPlotter instance shares the same array; SetNoiseList replaces the
        /// reference for all of them.
        /// </summary>
        public static int[] NoiseList = new int[2];

        /// <summary>
        /// How many of the newest target points RectMode draws per target; 0 draws the whole list.
        /// Example: 50 stored points and a value of 20 draw indices 30 to 49.
        /// </summary>
        private int PlotGjNum = 20;

        /// <summary>
        /// Platform outline size in metres, drawn when IsDrawPlatForm is set; direction 0 lays the
        /// length along east, any other value lays it along north.
        /// </summary>
        private double PlatFormLength = 19.0;
        private double PlatFormWidth = 9.1;
        private int PlatFormDirection = 0;

        /// <summary>
        /// Number of array slots OnPaint visits. It indexes ArrayCoorX, ArrayCoorY and
        /// IsArrayPosFlag with 0 to ArrayCount - 1, so it must not exceed their lengths (4 for the
        /// coordinate arrays).
        /// </summary>
        private int ArrayCount = 2;
        //保存浮标横坐标
        private double[] ArrayCoorX = new double[4];
        //保存浮标纵坐标
        private double[] ArrayCoorY = new double[4];
        //保存浮标是否有效的标志
        private int[] IsArrayPosFlag = new int[4];

        /// <summary>
        /// Half-sizes in pixels of the marker images. Each image is drawn in a rectangle twice
        /// these sizes, centred on the point; for example the ship image occupies 50 by 50 pixels
        /// and a target image 40 by 54.
        /// </summary>
        private double ArrayWidth = 6;
        private double ArrayHeight = 6;
        private double ShipWidth = 25;
        private double ShipHeight = 25;
        private double TargetWidth = 20;
        private double TargetHeight = 27;
        private double PreTargetWidth = 10;
        private double PreTargetHeight = 21;
        private double DingWeiPointWidth = 12;
        private double DingWeiPointHeight = 13;

        /// <summary>
        /// When true, each paint rebuilds BmpToPrint and gPrint and writes grid labels into them.
        /// Zooming, Plotter_Reset and every mouse move set it to true.
        /// </summary>
        private bool IsPrint = false;
        /// <summary>
        /// True lets a left drag pan the RectMode view. Double-clicking into measuring sets it to
        /// false so left clicks add vertices instead, and leaving measuring with a right click sets
        /// it back.
        /// </summary>
        private bool IsMovingPic = true;
        /// <summary>
        /// Last geo position under the cursor; SetXY stores x as the east value and y as the north
        /// value.
        /// </summary>
        private PositionMB MousePos = new PositionMB();

        /// <summary>
        /// Geo-coordinate vertices of the measuring polyline. They are stored in metres rather than
        /// pixels, so OnPaint can convert them again after every pan or zoom.
        /// </summary>
        public ArrayList MeasureRangeList = new ArrayList(); //测距点集合


        /// <summary>
        /// Right here means a pan drag is in progress (set on a left press while IsMovingPic is
        /// true); Left means a press while measuring; None after MouseUp or reset.
        /// </summary>
        private Mousedn MouseButtonDown;

        /// <summary>
        /// Pixel position of the previous pan step. MouseMove overwrites it after each shift, so
        /// every step moves the view only by the newest mouse delta.
        /// </summary>
        private System.Drawing.Point MouseDownLocation;

        /// <summary>
        /// Turns the measuring polyline layer on; set by a double click and cleared by a right
        /// click while measuring.
        /// </summary>
        private bool IsMeasureRange = false; //是否测距
        /// <summary>
        /// While true, OnPaint draws a rubber-band segment from the last vertex to CurrentPoint,
        /// and every mouse move requests a repaint.
        /// </summary>
        private bool IsDrawing = false;       //是否绘制线段
        /// <summary>
        /// Cursor position in pixels, not geo units, used directly as the rubber-band end point.
        /// </summary>
        private Point CurrentPoint = new Point(); //当前点坐标
        private PointF MeasureGeoStart = new PointF();//经纬坐标
        private PointF MeasureGeoEnd = new PointF();//经纬坐标
        /// <summary>
        /// Sum of segment lengths in geo units. Each new vertex adds its distance to the previous
        /// vertex, and a double click resets the sum to 0.
        /// </summary>
        private double TotalRange = 0.0;       //测距累计和

        /// <summary>
        /// Active tool; Measure while measuring, Arrow otherwise. It decides what left and right
        /// clicks do and which cursor MouseUp restores.
        /// </summary>
        private ShortCutsType ButtonOn;

        private Label MousePosLabel;
        private Label MessureRangeLabel;


        /// <summary>
        /// 水听器阵图像
        /// </summary>
        private System.Drawing.Image ArrayImage = global::DataPlotter.Properties.Resources.blackPoint;

        /// <summary>
        /// 测量船图像
        /// </summary>
        private System.Drawing.Image ShipImage = global::DataPlotter.Properties.Resources.ship;

        /// <summary>
        /// 目标1图像
        /// </summary>
        private System.Drawing.Image TargetImage1 = global::DataPlotter.Properties.Resources.target1;

        /// <summary>
        /// 目标2图像
        /// </summary>
        private System.Drawing.Image TargetImage2 = global::DataPlotter.Properties.Resources.target2;

        /// <summary>
        /// 目标3图像
        /// </summary>
        private System.Drawing.Image TargetImage3 = global::DataPlotter.Properties.Resources.target3;

        /// <summary>
        /// 目标4图像
        /// </summary>
        private System.Drawing.Image TargetImage4 = global::DataPlotter.Properties.Resources.target4;

        /// <summary>
        /// 目标5图像
        /// </summary>
        private System.Drawing.Image TargetImage5 = global::DataPlotter.Properties.Resources.target5;

        /// <summary>
        /// 预设目标控制点图像,按顺序排
        /// </summary>
        private System.Drawing.Image[] PreTargetImage = new System.Drawing.Image[]
        {Properties.Resources.setTarget1,Properties.Resources.setTarget2,
            Properties.Resources.setTarget3,Properties.Resources.setTarget4,
            Properties.Resources.setTarget5
        };

        /// <summary>
        /// 预设的定位点图像
        /// </summary>
        private System.Drawing.Image DingWeiPointImage = global::DataPlotter.Properties.Resources.dingweidian;

        private ContextMenuStrip rightKeyContextMenuStrip;

        private Common.TimeStruct timeStruct = new Common.TimeStruct();

        private ToolStripMenuItem CoordinateToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem ResetToolStripMenuItem;
        private ToolStripMenuItem ZoomOnToolStripMenuItem;
        private ToolStripMenuItem ZoomOffToolStripMenuItem;

        /// <summary>
        /// Drawing switches. Only the ship track, ship image and target image switches default to
        /// on; the platform, array, info-label, raw-point, preset and positioning-point layers
        /// start off.
        /// </summary>
        private bool IsDrawShipImage = true;
        private bool IsDrawShipCurve = true;//设定是否绘制测量船航迹.
        private bool IsDrawArrayImage = false;
        private bool IsDrawTargetImage = true;

        private bool IsDrawPlatForm = false;
        private bool IsDrawTargetBox = false;

        /// <summary>
        /// Enables the layer that draws TargetPosCurve2 in red.
        /// </summary>
        private bool IsDrawOriPos = false;

        /// <summary>
        /// Selects the info-label header clock: 0 prints the local system time, 1 prints
        /// timeStruct. SetTimeStruct sets 1, and no method here sets it back to 0.
        /// </summary>
        private int TimeShowType = 0;//0-为系统时 1-为船时

        private bool IsDrawPreTargetPos = false;

        private bool IsDrawDingWeiPointPos = false;

        //经纬度
        private LabelX shipInfoLabelX;
        private LabelX target1InfoLabelX;
        private LabelX target2InfoLabelX;
        private LabelX target3InfoLabelX;
        private LabelX target4InfoLabelX;
        private LabelX target5InfoLabelX;
        private LabelX targetToPrePosLabelX;
        private Label CompassShowLabel;
        private LabelX infoZoomLabel;
        private PictureBox target1ColorPictureBox;
        private Label target1ColorLabel;
        private Label target2ColorLabel;
        private PictureBox target2ColorPictureBox;
        private Label target3ColorLabel;
        private PictureBox target3ColorPictureBox;
        private Label target4ColorLabel;
        private PictureBox target4ColorPictureBox;
        private Label target5ColorLabel;
        private PictureBox target5ColorPictureBox;
        /// <summary>
        /// Offset added to every CircleMode point before scaling and subtracted again in
        /// xScreenToGeo2/yScreenToGeo2. Its x part shifts the horizontal (east) value and its y
        /// part the vertical one.
        /// </summary>
        private Common.Position DisPos = new Common.Position();

        /// <summary>
        /// In RectMode the target loop and the info labels stop after index ValidTargetNum - 1,
        /// e.g. 3 shows targets 0 to 2. A value of 0 never matches that stop test.
        /// </summary>
        private int ValidTargetNum = 5;

        /// <summary>
        /// Numbering offset for labels: a target is shown as StaticGroupNum * TargetCount + index +
        /// 1, so group 2 with 5 targets numbers them 11 to 15.
        /// </summary>
        private int StaticGroupNum = 0;
        private Common.Position PreTarget1Pos = new Common.Position();
        private Common.Position PreTarget2Pos = new Common.Position();
        private Common.Position PreTarget3Pos = new Common.Position();
        private Common.Position PreTarget4Pos = new Common.Position();
        private Common.Position PreTarget5Pos = new Common.Position();
        /// <summary>
        /// OnPaint reads the first DingWeiPointNumber entries, so the array passed to
        /// SetDingweiPointPos must have at least that many.
        /// </summary>
        private Common.Position[] DingWeiPointPos = new Common.Position[8];
        private int DingWeiPointNumber = 4;

        /// <summary>
        /// Last computed horizontal distance from each target to its preset point.
        /// SetTargetPosToPrePos updates one of these per call and always reprints all five.
        /// </summary>
        private double Target1ToPreRange = 0.0;
        private double Target2ToPreRange = 0.0;
        private double Target3ToPreRange = 0.0;
        private double Target4ToPreRange = 0.0;
        private double Target5ToPreRange = 0.0;

        /// <summary>
        /// Which info label is magnified: 0 hides the magnified copy, 1 is the ship, and 2 to 6 are
        /// targets 1 to 5. The hover handlers set it, and the RectMode branch of OnPaint reads it.
        /// </summary>
        private int zoomFlag = 0;
        /// <summary>
        /// Index of the target whose info label is highlighted in light gray; the default 10
        /// matches no index, so nothing is highlighted.
        /// </summary>
        private int HoverTargetFlag = 10;//10默认状态
        /// <summary>
        /// Lets each hover over an info label trigger only one repaint despite repeated MouseMove
        /// events; MouseLeave clears it.
        /// </summary>
        private int invalidateFlag = 0;

        public DataPlotter()
        {
            // Child controls must exist before InitializeOther, because it moves the measuring,
            // mouse-position and ship info labels.
            InitializeComponent();
            InitializeOther();
            
            

            // Double buffering and AllPaintingInWmPaint stop the full redraw from flickering;
            // ResizeRedraw repaints on every size change.
            SetStyle(ControlStyles.ResizeRedraw |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer, true);
        }

        private void DataPlotter_Load(object sender, EventArgs e)
        {
            // The wheel handler is attached here, at Load, rather than in the designer code.
            MouseWheel += new MouseEventHandler(Plotter_MouseWheel);
            int height = Screen.PrimaryScreen.Bounds.Height;
            int width = Screen.PrimaryScreen.Bounds.Width;
            // Widens the left margin on screens other than 1366 pixels wide. InitializeOther is
            // not rerun here, but OnPaint calls ReCalParams, so the new margin applies from the
            // next paint.
            if (width == 1366)
            {
                borderLeft = 60;
            }
            else
            {
                borderLeft = 80;
            }
        }

        private void DataPlotter_Resize(object sender, EventArgs e)
        {
            // InitializeOther reloads both bound sets from the configured ranges, so any resize
            // discards the current zoom and pan and returns to the default view.
            InitializeOther();
            Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// Designer-generated setup. It creates the measuring and mouse-position labels, the ship
        /// and five target info labels, the compass and preset-distance labels, the magnified label
        /// and the colour legend. It also builds the right-click menu, which is shown manually from
        /// DataPlotter_MouseClick rather than attached as the control's context menu.
        /// </summary>
        private void InitializeComponent()
        {
            this.MousePosLabel = new System.Windows.Forms.Label();
            this.MessureRangeLabel = new System.Windows.Forms.Label();
            this.shipInfoLabelX = new DevComponents.DotNetBar.LabelX();
            this.CoordinateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ResetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ZoomOnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ZoomOffToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rightKeyContextMenuStrip = new System.Windows.Forms.ContextMenuStrip();
            this.target1InfoLabelX = new DevComponents.DotNetBar.LabelX();
            this.target2InfoLabelX = new DevComponents.DotNetBar.LabelX();
            this.target3InfoLabelX = new DevComponents.DotNetBar.LabelX();
            this.target4InfoLabelX = new DevComponents.DotNetBar.LabelX();
            this.target5InfoLabelX = new DevComponents.DotNetBar.LabelX();
            this.CompassShowLabel = new System.Windows.Forms.Label();
            this.targetToPrePosLabelX = new DevComponents.DotNetBar.LabelX();
            this.infoZoomLabel = new DevComponents.DotNetBar.LabelX();
            this.target1ColorPictureBox = new System.Windows.Forms.PictureBox();
            this.target1ColorLabel = new System.Windows.Forms.Label();
            this.target2ColorLabel = new System.Windows.Forms.Label();
            this.target2ColorPictureBox = new System.Windows.Forms.PictureBox();
            this.target3ColorLabel = new System.Windows.Forms.Label();
            this.target3ColorPictureBox = new System.Windows.Forms.PictureBox();
            this.target4ColorLabel = new System.Windows.Forms.Label();
            this.target4ColorPictureBox = new System.Windows.Forms.PictureBox();
            this.target5ColorLabel = new System.Windows.Forms.Label();
            this.target5ColorPictureBox = new System.Windows.Forms.PictureBox();
            this.rightKeyContextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.target1ColorPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.target2ColorPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.target3ColorPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.target4ColorPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.target5ColorPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // MousePosLabel
            // 
            this.MousePosLabel.AutoSize = true;
            this.MousePosLabel.BackColor = System.Drawing.Color.Transparent;
            this.MousePosLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.MousePosLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(59)))), ((int)(((byte)(59)))));
            this.MousePosLabel.Location = new System.Drawing.Point(264, 274);
            this.MousePosLabel.Name = "MousePosLabel";
            this.MousePosLabel.Size = new System.Drawing.Size(36, 17);
            this.MousePosLabel.TabIndex = 2;
            this.MousePosLabel.Text = "坐标";
            this.MousePosLabel.Visible = false;
            // 
            // MessureRangeLabel
            // 
            this.MessureRangeLabel.AutoSize = true;
            this.MessureRangeLabel.BackColor = System.Drawing.Color.Transparent;
            this.MessureRangeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.MessureRangeLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(59)))), ((int)(((byte)(59)))));
            this.MessureRangeLabel.Location = new System.Drawing.Point(313, 274);
            this.MessureRangeLabel.Name = "MessureRangeLabel";
            this.MessureRangeLabel.Size = new System.Drawing.Size(40, 17);
            this.MessureRangeLabel.TabIndex = 3;
            this.MessureRangeLabel.Text = "距离:";
            // 
            // shipInfoLabelX
            // 
            this.shipInfoLabelX.BackColor = System.Drawing.Color.White;
            this.shipInfoLabelX.Font = new System.Drawing.Font("Tahoma", 9F);
            this.shipInfoLabelX.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(59)))), ((int)(((byte)(59)))));
            this.shipInfoLabelX.Location = new System.Drawing.Point(256, 0);
            this.shipInfoLabelX.Name = "shipInfoLabelX";
            this.shipInfoLabelX.Size = new System.Drawing.Size(151, 44);
            this.shipInfoLabelX.TabIndex = 10;
            this.shipInfoLabelX.Text = "测量船";
            this.shipInfoLabelX.Visible = false;
            this.shipInfoLabelX.MouseLeave += new System.EventHandler(this.shipInfoLabelX_MouseLeave);
            this.shipInfoLabelX.MouseMove += new System.Windows.Forms.MouseEventHandler(this.shipInfoLabelX_MouseMove);
            // 
            // CoordinateToolStripMenuItem
            // 
            this.CoordinateToolStripMenuItem.BackColor = System.Drawing.SystemColors.Window;
            this.CoordinateToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.CoordinateToolStripMenuItem.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CoordinateToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            this.CoordinateToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.CoordinateToolStripMenuItem.ImageTransparentColor = System.Drawing.SystemColors.ControlDark;
            this.CoordinateToolStripMenuItem.Name = "CoordinateToolStripMenuItem";
            this.CoordinateToolStripMenuItem.Size = new System.Drawing.Size(82, 22);
            this.CoordinateToolStripMenuItem.Text = "坐标";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(79, 6);
            // 
            // ResetToolStripMenuItem
            // 
            this.ResetToolStripMenuItem.BackColor = System.Drawing.SystemColors.Window;
            this.ResetToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ResetToolStripMenuItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.ResetToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ResetToolStripMenuItem.ImageTransparentColor = System.Drawing.SystemColors.ControlDark;
            this.ResetToolStripMenuItem.Name = "ResetToolStripMenuItem";
            this.ResetToolStripMenuItem.Size = new System.Drawing.Size(82, 22);
            this.ResetToolStripMenuItem.Text = "复位";
            this.ResetToolStripMenuItem.Click += new System.EventHandler(this.ResetToolStripMenuItem_Click);
            // 
            // ZoomOnToolStripMenuItem
            // 
            this.ZoomOnToolStripMenuItem.BackColor = System.Drawing.SystemColors.Window;
            this.ZoomOnToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ZoomOnToolStripMenuItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.ZoomOnToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ZoomOnToolStripMenuItem.ImageTransparentColor = System.Drawing.SystemColors.ControlDark;
            this.ZoomOnToolStripMenuItem.Name = "ZoomOnToolStripMenuItem";
            this.ZoomOnToolStripMenuItem.Size = new System.Drawing.Size(82, 22);
            this.ZoomOnToolStripMenuItem.Text = "放大";
            this.ZoomOnToolStripMenuItem.Click += new System.EventHandler(this.ZoomOnToolStripMenuItem_Click);
            // 
            // ZoomOffToolStripMenuItem
            // 
            this.ZoomOffToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ZoomOffToolStripMenuItem.Font = new System.Drawing.Font("Tahoma", 9F);
            this.ZoomOffToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ZoomOffToolStripMenuItem.ImageTransparentColor = System.Drawing.SystemColors.ControlDark;
            this.ZoomOffToolStripMenuItem.Name = "ZoomOffToolStripMenuItem";
            this.ZoomOffToolStripMenuItem.Size = new System.Drawing.Size(82, 22);
            this.ZoomOffToolStripMenuItem.Text = "缩小";
            this.ZoomOffToolStripMenuItem.Click += new System.EventHandler(this.ZoomOffToolStripMenuItem_Click);
            // 
            // rightKeyContextMenuStrip
            // 
            this.rightKeyContextMenuStrip.BackColor = System.Drawing.SystemColors.Window;
            this.rightKeyContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CoordinateToolStripMenuItem,
            this.toolStripSeparator1,
            this.ResetToolStripMenuItem,
            this.ZoomOnToolStripMenuItem,
            this.ZoomOffToolStripMenuItem});
            this.rightKeyContextMenuStrip.Name = "ContextMenuStrip";
            this.rightKeyContextMenuStrip.ShowImageMargin = false;
            this.rightKeyContextMenuStrip.Size = new System.Drawing.Size(83, 98);
            // 
            // target1InfoLabelX
            // 
            this.target1InfoLabelX.BackColor = System.Drawing.Color.White;
            this.target1InfoLabelX.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.target1InfoLabelX.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(59)))), ((int)(((byte)(59)))));
            this.target1InfoLabelX.Location = new System.Drawing.Point(3, 0);
            this.target1InfoLabelX.Name = "target1InfoLabelX";
            this.target1InfoLabelX.Size = new System.Drawing.Size(151, 44);
            this.target1InfoLabelX.TabIndex = 5;
            this.target1InfoLabelX.Text = "目标1";
            this.target1InfoLabelX.Visible = false;
            this.target1InfoLabelX.MouseLeave += new System.EventHandler(this.target1InfoLabelX_MouseLeave);
            this.target1InfoLabelX.MouseMove += new System.Windows.Forms.MouseEventHandler(this.target1InfoLabelX_MouseMove);
            // 
            // target2InfoLabelX
            // 
            this.target2InfoLabelX.BackColor = System.Drawing.Color.White;
            this.target2InfoLabelX.Font = new System.Drawing.Font("Tahoma", 9F);
            this.target2InfoLabelX.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(59)))), ((int)(((byte)(59)))));
            this.target2InfoLabelX.Location = new System.Drawing.Point(3, 65);
            this.target2InfoLabelX.Name = "target2InfoLabelX";
            this.target2InfoLabelX.Size = new System.Drawing.Size(151, 44);
            this.target2InfoLabelX.TabIndex = 6;
            this.target2InfoLabelX.Text = "目标2";
            this.target2InfoLabelX.Visible = false;
            this.target2InfoLabelX.MouseLeave += new System.EventHandler(this.target2InfoLabelX_MouseLeave);
            this.target2InfoLabelX.MouseMove += new System.Windows.Forms.MouseEventHandler(this.target2InfoLabelX_MouseMove);
            // 
            // target3InfoLabelX
            // 
            this.target3InfoLabelX.BackColor = System.Drawing.Color.White;
            this.target3InfoLabelX.Font = new System.Drawing.Font("Tahoma", 9F);
            this.target3InfoLabelX.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(59)))), ((int)(((byte)(59)))));
            this.target3InfoLabelX.Location = new System.Drawing.Point(3, 130);
            this.target3InfoLabelX.Name = "target3InfoLabelX";
            this.target3InfoLabelX.Size = new System.Drawing.Size(151, 44);
            this.target3InfoLabelX.TabIndex = 7;
            this.target3InfoLabelX.Text = "目标3";
            this.target3InfoLabelX.Visible = false;
            this.target3InfoLabelX.MouseLeave += new System.EventHandler(this.target3InfoLabelX_MouseLeave);
            this.target3InfoLabelX.MouseMove += new System.Windows.Forms.MouseEventHandler(this.target3InfoLabelX_MouseMove);
            // 
            // target4InfoLabelX
            // 
            this.target4InfoLabelX.BackColor = System.Drawing.Color.White;
            this.target4InfoLabelX.Font = new System.Drawing.Font("Tahoma", 9F);
            this.target4InfoLabelX.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(59)))), ((int)(((byte)(59)))));
            this.target4InfoLabelX.Location = new System.Drawing.Point(3, 195);
            this.target4InfoLabelX.Name = "target4InfoLabelX";
            this.target4InfoLabelX.Size = new System.Drawing.Size(151, 44);
            this.target4InfoLabelX.TabIndex = 8;
            this.target4InfoLabelX.Text = "目标4";
            this.target4InfoLabelX.Visible = false;
            this.target4InfoLabelX.MouseLeave += new System.EventHandler(this.target4InfoLabelX_MouseLeave);
            this.target4InfoLabelX.MouseMove += new System.Windows.Forms.MouseEventHandler(this.target4InfoLabelX_MouseMove);
            // 
            // target5InfoLabelX
            // 
            this.target5InfoLabelX.BackColor = System.Drawing.Color.White;
            this.target5InfoLabelX.Font = new System.Drawing.Font("Tahoma", 9F);
            this.target5InfoLabelX.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(59)))), ((int)(((byte)(59)))));
            this.target5InfoLabelX.Location = new System.Drawing.Point(3, 260);
            this.target5InfoLabelX.Name = "target5InfoLabelX";
            this.target5InfoLabelX.Size = new System.Drawing.Size(151, 44);
            this.target5InfoLabelX.TabIndex = 9;
            this.target5InfoLabelX.Text = "目标5";
            this.target5InfoLabelX.Visible = false;
            this.target5InfoLabelX.MouseLeave += new System.EventHandler(this.target5InfoLabelX_MouseLeave);
            this.target5InfoLabelX.MouseMove += new System.Windows.Forms.MouseEventHandler(this.target5InfoLabelX_MouseMove);
            // 
            // CompassShowLabel
            // 
            this.CompassShowLabel.AutoSize = true;
            this.CompassShowLabel.BackColor = System.Drawing.Color.Transparent;
            this.CompassShowLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.CompassShowLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(59)))), ((int)(((byte)(59)))));
            this.CompassShowLabel.Location = new System.Drawing.Point(363, 274);
            this.CompassShowLabel.Name = "CompassShowLabel";
            this.CompassShowLabel.Size = new System.Drawing.Size(64, 17);
            this.CompassShowLabel.TabIndex = 11;
            this.CompassShowLabel.Text = "罗盘姿态";
            this.CompassShowLabel.Visible = false;
            // 
            // targetToPrePosLabelX
            // 
            this.targetToPrePosLabelX.BackColor = System.Drawing.Color.LightGray;
            this.targetToPrePosLabelX.Font = new System.Drawing.Font("Tahoma", 12F);
            this.targetToPrePosLabelX.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(59)))), ((int)(((byte)(59)))));
            this.targetToPrePosLabelX.Location = new System.Drawing.Point(256, 67);
            this.targetToPrePosLabelX.Name = "targetToPrePosLabelX";
            this.targetToPrePosLabelX.Size = new System.Drawing.Size(151, 42);
            this.targetToPrePosLabelX.TabIndex = 12;
            this.targetToPrePosLabelX.Text = "目标预设距离";
            this.targetToPrePosLabelX.Visible = false;
            // 
            // infoZoomLabel
            // 
            this.infoZoomLabel.BackColor = System.Drawing.Color.LightGray;
            this.infoZoomLabel.Font = new System.Drawing.Font("Tahoma", 9F);
            this.infoZoomLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(59)))), ((int)(((byte)(59)))));
            this.infoZoomLabel.Location = new System.Drawing.Point(256, 134);
            this.infoZoomLabel.Name = "infoZoomLabel";
            this.infoZoomLabel.Size = new System.Drawing.Size(151, 44);
            this.infoZoomLabel.TabIndex = 13;
            this.infoZoomLabel.Text = "目标放大显示";
            this.infoZoomLabel.Visible = false;
            // 
            // target1ColorPictureBox
            // 
            this.target1ColorPictureBox.BackColor = System.Drawing.Color.Red;
            this.target1ColorPictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.target1ColorPictureBox.Location = new System.Drawing.Point(206, 19);
            this.target1ColorPictureBox.Name = "target1ColorPictureBox";
            this.target1ColorPictureBox.Size = new System.Drawing.Size(25, 8);
            this.target1ColorPictureBox.TabIndex = 14;
            this.target1ColorPictureBox.TabStop = false;
            // 
            // target1ColorLabel
            // 
            this.target1ColorLabel.AutoSize = true;
            this.target1ColorLabel.Location = new System.Drawing.Point(160, 29);
            this.target1ColorLabel.Name = "target1ColorLabel";
            this.target1ColorLabel.Size = new System.Drawing.Size(45, 15);
            this.target1ColorLabel.TabIndex = 16;
            this.target1ColorLabel.Text = "目标1";
            // 
            // target2ColorLabel
            // 
            this.target2ColorLabel.AutoSize = true;
            this.target2ColorLabel.Location = new System.Drawing.Point(160, 81);
            this.target2ColorLabel.Name = "target2ColorLabel";
            this.target2ColorLabel.Size = new System.Drawing.Size(45, 15);
            this.target2ColorLabel.TabIndex = 18;
            this.target2ColorLabel.Text = "目标2";
            // 
            // target2ColorPictureBox
            // 
            this.target2ColorPictureBox.BackColor = System.Drawing.Color.Yellow;
            this.target2ColorPictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.target2ColorPictureBox.Location = new System.Drawing.Point(206, 71);
            this.target2ColorPictureBox.Name = "target2ColorPictureBox";
            this.target2ColorPictureBox.Size = new System.Drawing.Size(25, 8);
            this.target2ColorPictureBox.TabIndex = 17;
            this.target2ColorPictureBox.TabStop = false;
            // 
            // target3ColorLabel
            // 
            this.target3ColorLabel.AutoSize = true;
            this.target3ColorLabel.Location = new System.Drawing.Point(160, 134);
            this.target3ColorLabel.Name = "target3ColorLabel";
            this.target3ColorLabel.Size = new System.Drawing.Size(45, 15);
            this.target3ColorLabel.TabIndex = 20;
            this.target3ColorLabel.Text = "目标3";
            // 
            // target3ColorPictureBox
            // 
            this.target3ColorPictureBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.target3ColorPictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.target3ColorPictureBox.Location = new System.Drawing.Point(206, 124);
            this.target3ColorPictureBox.Name = "target3ColorPictureBox";
            this.target3ColorPictureBox.Size = new System.Drawing.Size(25, 8);
            this.target3ColorPictureBox.TabIndex = 19;
            this.target3ColorPictureBox.TabStop = false;
            // 
            // target4ColorLabel
            // 
            this.target4ColorLabel.AutoSize = true;
            this.target4ColorLabel.Location = new System.Drawing.Point(160, 172);
            this.target4ColorLabel.Name = "target4ColorLabel";
            this.target4ColorLabel.Size = new System.Drawing.Size(45, 15);
            this.target4ColorLabel.TabIndex = 22;
            this.target4ColorLabel.Text = "目标4";
            // 
            // target4ColorPictureBox
            // 
            this.target4ColorPictureBox.BackColor = System.Drawing.Color.Blue;
            this.target4ColorPictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.target4ColorPictureBox.Location = new System.Drawing.Point(206, 162);
            this.target4ColorPictureBox.Name = "target4ColorPictureBox";
            this.target4ColorPictureBox.Size = new System.Drawing.Size(25, 8);
            this.target4ColorPictureBox.TabIndex = 21;
            this.target4ColorPictureBox.TabStop = false;
            // 
            // target5ColorLabel
            // 
            this.target5ColorLabel.AutoSize = true;
            this.target5ColorLabel.Location = new System.Drawing.Point(160, 224);
            this.target5ColorLabel.Name = "target5ColorLabel";
            this.target5ColorLabel.Size = new System.Drawing.Size(45, 15);
            this.target5ColorLabel.TabIndex = 24;
            this.target5ColorLabel.Text = "目标5";
            // 
            // target5ColorPictureBox
            // 
            this.target5ColorPictureBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.target5ColorPictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.target5ColorPictureBox.Location = new System.Drawing.Point(206, 214);
            this.target5ColorPictureBox.Name = "target5ColorPictureBox";
            this.target5ColorPictureBox.Size = new System.Drawing.Size(25, 8);
            this.target5ColorPictureBox.TabIndex = 23;
            this.target5ColorPictureBox.TabStop = false;
            // 
            // DataPlotter
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.target5ColorLabel);
            this.Controls.Add(this.target5ColorPictureBox);
            this.Controls.Add(this.target4ColorLabel);
            this.Controls.Add(this.target4ColorPictureBox);
            this.Controls.Add(this.target3ColorLabel);
            this.Controls.Add(this.target3ColorPictureBox);
            this.Controls.Add(this.target2ColorLabel);
            this.Controls.Add(this.target2ColorPictureBox);
            this.Controls.Add(this.target1ColorLabel);
            this.Controls.Add(this.target1ColorPictureBox);
            this.Controls.Add(this.infoZoomLabel);
            this.Controls.Add(this.targetToPrePosLabelX);
            this.Controls.Add(this.CompassShowLabel);
            this.Controls.Add(this.target2InfoLabelX);
            this.Controls.Add(this.shipInfoLabelX);
            this.Controls.Add(this.target5InfoLabelX);
            this.Controls.Add(this.target1InfoLabelX);
            this.Controls.Add(this.target3InfoLabelX);
            this.Controls.Add(this.target4InfoLabelX);
            this.Controls.Add(this.MessureRangeLabel);
            this.Controls.Add(this.MousePosLabel);
            this.Name = "DataPlotter";
            this.Size = new System.Drawing.Size(460, 321);
            this.Load += new System.EventHandler(this.DataPlotter_Load);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.DataPlotter_MouseClick);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.DataPlotter_MouseDoubleClick);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DataPlotter_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.DataPlotter_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DataPlotter_MouseUp);
            this.Resize += new System.EventHandler(this.DataPlotter_Resize);
            this.rightKeyContextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.target1ColorPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.target2ColorPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.target3ColorPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.target4ColorPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.target5ColorPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// XRangeStart, XRangeEnd, YRangeStart and YRangeEnd are initialized in here because they can only be 
        /// used when the Height and Width are already valid.
        /// </summary>
        void InitializeOther()
        {
            // Reloads the working bounds from the configured ranges; this runs at construction and
            // on every resize.
            xRectStart0 = xRangeStart;
            xRectEnd0 = xRangeEnd;
            yRectStart0 = yRangeStart;
            yRectEnd0 = yRangeEnd;


            // CircleMode normalization: the radius is the larger of |xRangeEnd| and |yRangeStart|,
            // rounded up to a multiple of 5 so the labelled rings get round values. Example: 23
            // and -12 give 23, which becomes 25, so the bounds are ±25. The cast truncates before
            // the test, so 20.5 passes as 20 and stays 20.5.
            if (PlotterDrawMode == ControlDrawMode.CircleMode)
            {
                //需要进一步使显示内容正好充满给定区域
                xRectEnd0 = Math.Abs(xRectEnd0);
                yRectStart0 = Math.Abs(yRectStart0);
                if (xRectEnd0 > yRectStart0)
                {
                    yRectStart0 = xRectEnd0;
                }
                else
                {
                    xRectEnd0 = yRectStart0;
                }
                int DefaultRange = 5;
                #region 确保球坐标显示过程中，始终保证2,3条内环半径为5的倍数
                if ((int)(xRectEnd0) % DefaultRange != 0)
                {
                    xRectEnd0 = yRectStart0 =
                        ((int)(xRectEnd0) / DefaultRange + 1) * DefaultRange;
                }
                // Mirrors the radius so both axes span -R to R, with yRectEnd0 negative so
                // positive north values map upward.
                yRectEnd0 = xRectStart0 = -xRectEnd0;
                #endregion

                // Starts from the full inner area and then shrinks the side with more pixels per
                // metre. With equal spans that is simply the longer side. Example: client 460×321
                // with 50-pixel borders gives 360×221, so the width becomes 221 and X becomes (460
                // - 221) / 2 = 119.
                chartArea.X = ClientRectangle.Left + borderLeft;
                chartArea.Y = ClientRectangle.Top + borderTop;
                chartArea.Width = ClientRectangle.Width - borderLeft - borderRight;
                chartArea.Height = ClientRectangle.Height - borderTop - borderBottom;
                if (chartArea.Width / (xRectEnd0 - xRectStart0) >
                    chartArea.Height / (yRectStart0 - yRectEnd0))
                {
                    chartArea.Width = (int)(chartArea.Height * (xRectEnd0 - xRectStart0) /
                     (yRectStart0 - yRectEnd0));
                    chartArea.X = (ClientRectangle.Width - chartArea.Width) / 2;
                }
                else
                {
                    chartArea.Height = (int)(chartArea.Width * (yRectStart0 - yRectEnd0) /
                               (xRectEnd0 - xRectStart0));
                    chartArea.Y = (ClientRectangle.Height - chartArea.Height) / 2;
                }
            }

            else if (PlotterDrawMode == ControlDrawMode.RectMode)
            {
                // RectMode geometry. With a 460×321 client and 50-pixel borders: X0=50, X1=410,
                // Y0=50, Y1=271, W0=360, H0=221.
                chartArea.X = ClientRectangle.Left + borderLeft;
                chartArea.Y = ClientRectangle.Top + borderTop;
                chartArea.Width = ClientRectangle.Width - borderLeft - borderRight;
                chartArea.Height = ClientRectangle.Height - borderTop - borderBottom;

                X0 = ClientRectangle.Left + borderLeft;
                X1 = ClientRectangle.Right - borderRight;
                Y0 = ClientRectangle.Top + borderTop;
                Y1 = ClientRectangle.Bottom - borderBottom;
                W0 = ClientRectangle.Width - borderLeft - borderRight;
                H0 = ClientRectangle.Height - borderTop - borderBottom;

                // This copy is why a resize resets the RectMode view; ReCalParams skips it so that
                // zoom and pan persist between paints.
                xRectStart = xRectStart0;
                xRectEnd = xRectEnd0;
                yRectStart = yRectStart0;
                yRectEnd = yRectEnd0;

                // Both labels sit in the bottom margin: the distance label 80 pixels left of the
                // inner area's right edge, and the mouse-position label 150 pixels further left.
                MessureRangeLabel.Location = new Point(X1 - 80,
                    ClientRectangle.Bottom - borderBottom / 2);

                MousePosLabel.Location = new Point(MessureRangeLabel.Left - 150, ClientRectangle.Bottom - borderBottom / 2);
            }

            // Places the ship info label at the top-left; Plotter_Reset moves it to the top-right
            // instead.
            shipInfoLabelX.Location = new Point(ClientRectangle.Left, 0);
        }

        /// <summary>
        /// 重新计算位置
        /// </summary>
        private void ReCalParams()
        {
            //需要进一步使显示内容正好充满给定区域
            if (PlotterDrawMode == ControlDrawMode.CircleMode)
            {
                // Same radius normalization as in InitializeOther, repeated on every paint. After
                // a wheel zoom the halved or doubled radius snaps up to a multiple of 5, e.g. 12.5
                // becomes 15 and 2.5 becomes 5.
                xRectEnd0 = Math.Abs(xRectEnd0);
                yRectStart0 = Math.Abs(yRectStart0);
                if (xRectEnd0 > yRectStart0)
                {
                    yRectStart0 = xRectEnd0;
                }
                else
                {
                    xRectEnd0 = yRectStart0;
                }
                int DefaultRange = 5;
                #region 确保球坐标显示过程中，始终保证2,3条内环半径为5的倍数
                if ((int)(xRectEnd0) % DefaultRange != 0)
                {
                    xRectEnd0 = yRectStart0 =
                        ((int)(xRectEnd0) / DefaultRange + 1) * DefaultRange;
                }
                yRectEnd0 = xRectStart0 = -xRectEnd0;
                #endregion

                // Same aspect fitting as in InitializeOther, so the ring area follows the current
                // client size each paint.
                chartArea.X = ClientRectangle.Left + borderLeft;
                chartArea.Y = ClientRectangle.Top + borderTop;
                chartArea.Width = ClientRectangle.Width - borderLeft - borderRight;
                chartArea.Height = ClientRectangle.Height - borderTop - borderBottom;
                if (chartArea.Width / (xRectEnd0 - xRectStart0) >
                        chartArea.Height / (yRectStart0 - yRectEnd0))
                {
                    chartArea.Width = (int)(chartArea.Height * (xRectEnd0 - xRectStart0) /
                     (yRectStart0 - yRectEnd0));
                    chartArea.X = (ClientRectangle.Width - chartArea.Width) / 2;
                }
                else
                {
                    chartArea.Height = (int)(chartArea.Width * (yRectStart0 - yRectEnd0) /
                                   (xRectEnd0 - xRectStart0));
                    chartArea.Y = (ClientRectangle.Height - chartArea.Height) / 2;
                }
            }
            else if (PlotterDrawMode == ControlDrawMode.RectMode)
            {
                // Recomputes the RectMode pixel geometry from the current client size and borders
                // without touching the geo view, so panning and zooming survive the repaint.
                chartArea.X = ClientRectangle.Left + borderLeft;
                chartArea.Y = ClientRectangle.Top + borderTop;
                chartArea.Width = ClientRectangle.Width - borderLeft - borderRight;
                chartArea.Height = ClientRectangle.Height - borderTop - borderBottom;

                X0 = ClientRectangle.Left + borderLeft;
                X1 = ClientRectangle.Right - borderRight;
                Y0 = ClientRectangle.Top + borderTop;
                Y1 = ClientRectangle.Bottom - borderBottom;
                W0 = ClientRectangle.Width - borderLeft - borderRight;
                H0 = ClientRectangle.Height - borderTop - borderBottom;

                MessureRangeLabel.Location = new Point(X1 - 80,
                    ClientRectangle.Bottom - borderBottom / 2);

                MousePosLabel.Location = new Point(MessureRangeLabel.Left - 150, ClientRectangle.Bottom - borderBottom / 2);

                // Keeps the ship info label pinned to the top-left on every RectMode paint, which
                // also undoes the top-right placement from Plotter_Reset.
                shipInfoLabelX.Location = new Point(ClientRectangle.Left, 0);

                //目标颜色框显示

                int Target5ColorlabelX = ClientRectangle.Right - target5ColorPictureBox.Width;
                // Legend layout: boxes at y 8 and labels at y 3. Each pair is placed right-to-left
                // from the right edge, each item immediately left of the previous one.
                int Target5ColorlabelY = 8;
                int toppadding = 3;
                int targetColorBoxWidth = 25;
                int targetColorBoxHeight = 5;

                // Resizes the designer's 25×8 legend boxes to 25×5 on every paint.
                target1ColorPictureBox.Size = new Size(targetColorBoxWidth, targetColorBoxHeight);
                target2ColorPictureBox.Size = new Size(targetColorBoxWidth, targetColorBoxHeight);
                target3ColorPictureBox.Size = new Size(targetColorBoxWidth, targetColorBoxHeight);
                target4ColorPictureBox.Size = new Size(targetColorBoxWidth, targetColorBoxHeight);
                target5ColorPictureBox.Size = new Size(targetColorBoxWidth, targetColorBoxHeight);

                // Fixed legend colours, set independently of TargetColorDraw, so a SetTargetColor
                // call does not change the legend.
                target1ColorPictureBox.BackColor = Color.Red;
                target2ColorPictureBox.BackColor = Color.Orange;
                target3ColorPictureBox.BackColor = Color.FromArgb(102, 255, 255);
                target4ColorPictureBox.BackColor = Color.Lime;
                target5ColorPictureBox.BackColor = Color.FromArgb(239, 148, 237);



                // Legend captions use the same group-based numbering as the info labels.
                target1ColorLabel.Text = "目标" + (StaticGroupNum * TargetCount + 1).ToString();
                target2ColorLabel.Text = "目标" + (StaticGroupNum * TargetCount + 2).ToString();
                target3ColorLabel.Text = "目标" + (StaticGroupNum * TargetCount + 3).ToString();
                target4ColorLabel.Text = "目标" + (StaticGroupNum * TargetCount + 4).ToString();
                target5ColorLabel.Text = "目标" + (StaticGroupNum * TargetCount + 5).ToString();

                // Target 5 is placed first at the right edge, because every other legend position
                // is computed from the item to its right.
                target5ColorPictureBox.Location = new Point(Target5ColorlabelX, Target5ColorlabelY);
                target5ColorLabel.Location = new Point(target5ColorPictureBox.Left - target5ColorLabel.Width,
                    toppadding);
                target4ColorPictureBox.Location = new Point(target5ColorLabel.Left - target4ColorPictureBox.Width,
                    Target5ColorlabelY);
                target4ColorLabel.Location = new Point(target4ColorPictureBox.Left - target4ColorLabel.Width,
                    toppadding);
                target3ColorPictureBox.Location = new Point(target4ColorLabel.Left - target3ColorPictureBox.Width,
                    Target5ColorlabelY);
                target3ColorLabel.Location = new Point(target3ColorPictureBox.Left - target3ColorLabel.Width,
                    toppadding);
                target2ColorPictureBox.Location = new Point(target3ColorLabel.Left - target2ColorPictureBox.Width,
                    Target5ColorlabelY);
                target2ColorLabel.Location = new Point(target2ColorPictureBox.Left - target2ColorLabel.Width,
                    toppadding);
                target1ColorPictureBox.Location = new Point(target2ColorLabel.Left - target1ColorPictureBox.Width,
                    Target5ColorlabelY);
                target1ColorLabel.Location = new Point(target1ColorPictureBox.Left - target1ColorLabel.Width,
                    toppadding);
            }
        }

        #region 绘图

        /// <summary>
        /// Repaints the whole control. It fills the background, draws the CircleMode rings or the
        /// RectMode grid and axes, then draws the ship track, array markers, measuring line, preset
        /// and positioning markers, and the target tracks. Finally it fills the info labels and the
        /// raw target points. Any exception ends the frame silently through the outer catch,
        /// leaving whatever was already drawn, and the finally block disposes the scratch bitmap.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Bitmap bm = null;
            Graphics bmg = null;
            try
            {

                int gridIndex;
                double XGrid2; double YGrid2;
                string LabelText;
                SizeF textSize;

                Graphics g = e.Graphics;
                // Antialiasing applies to every shape and image drawn below through g.
                e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                //填充画板背景
                g.FillRectangle(new SolidBrush(colorBg), chartArea);

                //还需要重新做背景画板
                if (IsPrint)
                {
                    // The previous print bitmap and its Graphics are disposed before new ones are
                    // made, so repeated paints do not accumulate GDI objects.
                    if (gPrint != null)
                        gPrint.Dispose();
                    if (BmpToPrint != null)
                        BmpToPrint.Dispose();
                    BmpToPrint = new System.Drawing.Bitmap(ClientRectangle.Width, ClientRectangle.Height, g);
                    gPrint = Graphics.FromImage(BmpToPrint);
                }

                // Scratch bitmap whose dimensions set the RectMode grid and border extents
                // (bm.Width, bm.Height). The Math.Abs keeps a negative W0 or H0 from reaching the
                // constructor. A zero dimension makes the Bitmap constructor throw, which the
                // outer catch absorbs, ending the frame.
                bm = new Bitmap(Math.Abs(W0), Math.Abs(H0));
                bmg = Graphics.FromImage(bm);
                if (PlotterDrawMode == ControlDrawMode.CircleMode)
                {
                    // The distance label is only meaningful with the RectMode measuring tool, so
                    // it is hidden here.
                    MessureRangeLabel.Visible = false;
                    #region 坐标球面模式
                    //坐标球面网格
                    Pen PenGrid = new Pen(colorGrid, 1.0f);
                    Pen PenAxis = new Pen(colorAxis, 1.0f);

                    //计算网格数值
                    if (xLogBase < 2)   //setup linear view
                    {
                        // An early return still runs the finally block, so the scratch bitmap is
                        // disposed.
                        if (xGrid <= 0)
                            return;
                        XGrid2 = (xRectEnd0 - xRectStart0) / xGrid;
                    }
                    else
                    {
                        if (xRectStart0 <= 0)
                            return;
                        // For log views this counts the decades between the bounds: floor(log end)
                        // + 1 - floor(log start), with rounding to 8 digits so exact powers are
                        // not pushed down by float error.
                        XGrid2 = Convert.ToInt32(Math.Floor(Math.Round(Math.Log(xRectEnd0, xLogBase), 8) + 1) - Math.Floor(Math.Round(Math.Log(xRectStart0, xLogBase), 8)));
                    }
                    if (XGrid2.Equals(0.0))
                        XGrid2 = 1.0;

                    if (yLogBase < 2)   //setup linear view
                    {
                        if (yGrid <= 0)
                            return;
                        YGrid2 = (yRectStart0 - yRectEnd0) / yGrid;
                    }
                    else
                    {
                        if (yRectStart0 <= 0)
                            return;
                        YGrid2 = Convert.ToInt32(Math.Floor(Math.Round(Math.Log(yRectStart0, yLogBase), 8) + 1) - Math.Floor(Math.Round(Math.Log(yRectEnd0, yLogBase), 8)));
                    }
                    if (YGrid2.Equals(0.0))
                        YGrid2 = 1.0;

                    if (chartArea.IsEmpty)
                        chartArea = Rectangle.Empty;
                    // Runs before the rings are drawn so chartArea and the normalized radius match
                    // the current size and zoom.
                    ReCalParams();

                    // TickOutside and Line both fall into the default branch and draw solid
                    // 1-pixel rings.
                    switch (xGridDrawMode)
                    {
                        case GridDrawModeType.Dashed:
                            PenGrid.Width = 1.0f;
                            PenGrid.DashStyle = DashStyle.Dash;
                            break;
                        case GridDrawModeType.Dotted:
                            PenGrid.Width = 2.0f;
                            PenGrid.DashStyle = DashStyle.Dot;
                            break;
                        default:
                            PenGrid.Width = 1.0f;
                            PenGrid.DashStyle = DashStyle.Solid;
                            break;
                    }
                    //绘制坐标球面网格
                    int ChartWidth = chartArea.Width / 2;
                    // The compass circle uses half the smaller client dimension, not chartArea, so
                    // it can be larger than the ring area; a 460×321 client gives 160 pixels.
                    int L0 = (this.ClientRectangle.Height / 2 < this.ClientRectangle.Width / 2) ? this.ClientRectangle.Height / 2 : this.ClientRectangle.Width / 2;
                    Point centerPoint = new Point(this.ClientRectangle.Width / 2, this.ClientRectangle.Height / 2);
                    Pen externalCirclePen = new Pen(colorGrid, 5.0f);
                    g.DrawEllipse(externalCirclePen, centerPoint.X - L0, centerPoint.Y - L0, 2 * L0, 2 * L0);

                    SolidBrush WordBrush = new SolidBrush(colorAxis);
                    // The letters are drawn in this bold font but centred using fontAxis
                    // measurements, so their centring is approximate.
                    Font cardinalDirectionFont = new Font("微软雅黑", 11, FontStyle.Bold);
                    int RightDis = 15;
                    LabelText = "W";
                    textSize = g.MeasureString(LabelText, fontAxis);
                    g.DrawString(LabelText, cardinalDirectionFont, WordBrush,
                        centerPoint.X - L0,
                        centerPoint.Y - textSize.Height / 2);

                    LabelText = "E";
                    textSize = g.MeasureString(LabelText, fontAxis);
                    g.DrawString(LabelText, cardinalDirectionFont, WordBrush,
                        centerPoint.X + L0 - RightDis,
                        centerPoint.Y - textSize.Height / 2);

                    LabelText = "N";
                    textSize = g.MeasureString(LabelText, fontAxis);
                    g.DrawString(LabelText, cardinalDirectionFont, WordBrush,
                        centerPoint.X - textSize.Width / 2,
                        centerPoint.Y - L0);

                    LabelText = "S";
                    textSize = g.MeasureString(LabelText, fontAxis);
                    g.DrawString(LabelText, cardinalDirectionFont, WordBrush,
                        centerPoint.X - textSize.Width / 2,
                        centerPoint.Y + L0 - RightDis - textSize.Height / 2);

                    // The disc is 15 pixels smaller than the thick outer circle, leaving a band
                    // where the compass letters stay visible.
                    L0 -= RightDis;
                    g.FillEllipse(new SolidBrush(colorBg), centerPoint.X - L0, centerPoint.Y - L0, 2 * L0, 2 * L0);


                    //绘制直线网格(东西，南北两个方向)
                    g.DrawLine(PenGrid, new Point(centerPoint.X, centerPoint.Y - L0), new Point(centerPoint.X, centerPoint.Y + L0));
                    // The crosshair's vertical line points north-south and its horizontal line
                    // east-west.
                    g.DrawLine(PenGrid, new Point(centerPoint.X - L0, centerPoint.Y), new Point(centerPoint.X + L0, centerPoint.Y));

                    float xTotal = 0.2f;//绘制圆环网格
                    // Draws rings at 1/5 and 2/5 of the radius, then the full radius. Labels are
                    // the truncated distance in metres, e.g. R = 100 gives 20m, 40m and 100m, and
                    // ChartWidth 110 gives radii of 22, 44 and 110 pixels.
                    for (gridIndex = 1; gridIndex <= 2; gridIndex++)
                    {
                        xTotal = gridIndex / 5.0f;
                        g.DrawEllipse(PenGrid, centerPoint.X - ChartWidth * xTotal, centerPoint.Y - ChartWidth * xTotal,
                            2 * ChartWidth * xTotal, 2 * ChartWidth * xTotal);
                        LabelText = ((int)(xRectEnd0 * xTotal)).ToString(xLabelFormat) + "m";
                        textSize = g.MeasureString(LabelText, fontAxis);
                        g.DrawString(LabelText, fontAxis, new SolidBrush(colorGrid),
                            centerPoint.X + xTotal * ChartWidth,
                            centerPoint.Y );
                    }
                    // The loop covered fifths 1 and 2; fifths 3 and 4 are not drawn, and this
                    // draws the outer ring at 5/5.
                    gridIndex = 5;
                    xTotal = gridIndex / 5.0f;
                    g.DrawEllipse(PenGrid, centerPoint.X - ChartWidth * xTotal, centerPoint.Y - ChartWidth * xTotal,
                            2 * ChartWidth * xTotal, 2 * ChartWidth * xTotal);
                    LabelText = ((int)(xRectEnd0 * xTotal)).ToString(xLabelFormat) + "m";
                    textSize = g.MeasureString(LabelText, fontAxis);
                    g.DrawString(LabelText, fontAxis, new SolidBrush(colorGrid),
                        centerPoint.X + xTotal * ChartWidth,
                        centerPoint.Y );

                    #endregion
                }
                else
                {
                    // Shows the measuring distance label again in RectMode.
                    MessureRangeLabel.Visible = true;
                    #region 直角坐标
                    // A very small pen width gives the thinnest line GDI+ draws.
                    Pen PenGrid = new System.Drawing.Pen(System.Drawing.Color.DimGray, 0.001f);
                    PenGrid.DashStyle = DashStyle.Dot;
                    Pen PenBorder = new System.Drawing.Pen(System.Drawing.Color.DimGray, 0.001f);
                    Pen PenAxis = new System.Drawing.Pen(System.Drawing.Color.DimGray, 0.1f);


                    // Refreshes X0 to H0 and chartArea from the current size before any conversion
                    // below uses them.
                    ReCalParams();

                    // Raises the Paint event for external handlers after the background fill, so
                    // their drawing sits under the grid and data drawn next.
                    base.OnPaint(e);



                    // Grid failures are caught here so the ship and target layers below still get
                    // drawn.
                    try
                    {
                        #region 海洋模型
                        // Direction 0 lays the length along east, centred on the origin, with the
                        // width extending south from north 0; direction 1 swaps the roles. The
                        // defaults give east -9.5 to 9.5 and north -9.1 to 0. Screen y is H0 minus
                        // the upward offset plus borderTop, turning upward metres into downward
                        // pixels.
                        if (this.IsDrawPlatForm)
                        {
                            //绘制海洋模型
                            Pen oceanModelLinePen = new Pen(Color.Black, 1.0f);
                            int PlatFormX1, PlatFormY1, PlatFormX2, PlatFormY2, PlatFormX3, PlatFormY3, PlatFormX4, PlatFormY4;
                            if (PlatFormDirection == 0)
                            {
                                PlatFormX1 = (int)(xGeoToScreen(-PlatFormLength / 2)) + borderLeft;
                                PlatFormY1 = (int)(H0 - yGeoToScreen(0)) + borderTop;
                                PlatFormX2 = (int)(xGeoToScreen(PlatFormLength / 2)) + borderLeft;
                                PlatFormY2 = (int)(H0 - yGeoToScreen(0)) + borderTop;
                                PlatFormX3 = (int)(xGeoToScreen(-PlatFormLength / 2)) + borderLeft;
                                PlatFormY3 = (int)(H0 - yGeoToScreen(-PlatFormWidth)) + borderTop;
                                PlatFormX4 = (int)(xGeoToScreen(PlatFormLength / 2)) + borderLeft;
                                PlatFormY4 = (int)(H0 - yGeoToScreen(-PlatFormWidth)) + borderTop;
                            }
                            else
                            {
                                PlatFormX1 = (int)(xGeoToScreen(-PlatFormWidth / 2)) + borderLeft;
                                PlatFormY1 = (int)(H0 - yGeoToScreen(0)) + borderTop;
                                PlatFormX2 = (int)(xGeoToScreen(PlatFormWidth / 2)) + borderLeft;
                                PlatFormY2 = (int)(H0 - yGeoToScreen(0)) + borderTop;
                                PlatFormX3 = (int)(xGeoToScreen(-PlatFormWidth / 2)) + borderLeft;
                                PlatFormY3 = (int)(H0 - yGeoToScreen(-PlatFormLength)) + borderTop;
                                PlatFormX4 = (int)(xGeoToScreen(PlatFormWidth / 2)) + borderLeft;
                                PlatFormY4 = (int)(H0 - yGeoToScreen(-PlatFormLength)) + borderTop;
                            }
                            // The conversions already clamp to the inner area; these checks clamp
                            // once more against X0..X1 and Y0..Y1 after the border offset is
                            // added.
                            if (PlatFormX1 < X0) { PlatFormX1 = X0; }
                            else if (PlatFormX1 > X1) { PlatFormX1 = X1; }
                            if (PlatFormX2 < X0) { PlatFormX2 = X0; }
                            else if (PlatFormX2 > X1) { PlatFormX2 = X1; }
                            if (PlatFormX3 < X0) { PlatFormX3 = X0; }
                            else if (PlatFormX3 > X1) { PlatFormX3 = X1; }
                            if (PlatFormX4 < X0) { PlatFormX4 = X0; }
                            else if (PlatFormX4 > X1) { PlatFormX4 = X1; }
                            if (PlatFormY1 < Y0) { PlatFormY1 = Y0; }
                            else if (PlatFormY1 > Y1) { PlatFormY1 = Y1; }
                            if (PlatFormY2 < Y0) { PlatFormY2 = Y0; }
                            else if (PlatFormY2 > Y1) { PlatFormY2 = Y1; }
                            if (PlatFormY3 < Y0) { PlatFormY3 = Y0; }
                            else if (PlatFormY3 > Y1) { PlatFormY3 = Y1; }
                            if (PlatFormY4 < Y0) { PlatFormY4 = Y0; }
                            else if (PlatFormY4 > Y1) { PlatFormY4 = Y1; }
                            // North 0 lies above north -PlatFormWidth, so PlatFormY3 is below
                            // PlatFormY1 and the height comes out positive.
                            Rectangle PlatFormRect = Rectangle.Empty;
                            PlatFormRect.X = PlatFormX1;
                            PlatFormRect.Y = PlatFormY1;
                            PlatFormRect.Width = PlatFormX2 - PlatFormX1;
                            PlatFormRect.Height = PlatFormY3 - PlatFormY1;
                            g.DrawLine(oceanModelLinePen, PlatFormX1, PlatFormY1, PlatFormX2, PlatFormY2);
                            g.DrawLine(oceanModelLinePen, PlatFormX1, PlatFormY1, PlatFormX3, PlatFormY3);
                            g.DrawLine(oceanModelLinePen, PlatFormX2, PlatFormY2, PlatFormX4, PlatFormY4);
                            g.DrawLine(oceanModelLinePen, PlatFormX3, PlatFormY3, PlatFormX4, PlatFormY4);

                            g.FillRectangle(new SolidBrush(Color.SteelBlue), PlatFormRect);
                        }
                        #endregion

                        // Size of the magnified copy of a hovered info label.
                        int w = 380; //弹出的内方格区域宽度
                        int h = 210; //弹出的内方格区域高度
                        // Shows the hovered label's text in 18-point type just right of the
                        // original, vertically starting at its middle. The ship copy is pushed up
                        // to end at chartArea's bottom; target copies end at the control's bottom.
                        if (zoomFlag == 1)//1为测量船 2为目标1 3为目标2 4为目标3 5为目标4 6为目标5
                        {

                            infoZoomLabel.Visible = true;
                            infoZoomLabel.Text = shipInfoLabelX.Text;
                            infoZoomLabel.Font = new Font("Tahoma", 18.0f);
                            infoZoomLabel.Size = new Size(w, h);
                            int infoX = shipInfoLabelX.Right;
                            int infoY = shipInfoLabelX.Location.Y + shipInfoLabelX.Height / 2;
                            if (infoY + infoZoomLabel.Height > chartArea.Bottom)
                            {
                                infoY = chartArea.Bottom - infoZoomLabel.Height;
                            }
                            infoZoomLabel.Location = new Point(infoX, infoY);
                        }
                        else if (zoomFlag == 2)
                        {
                            infoZoomLabel.Visible = true;
                            infoZoomLabel.Text = target1InfoLabelX.Text;
                            infoZoomLabel.Font = new Font("Tahoma", 18.0f);
                            infoZoomLabel.Size = new Size(w, h);
                            int infoX = target1InfoLabelX.Right;
                            int infoY = target1InfoLabelX.Location.Y + target1InfoLabelX.Height / 2;
                            if (infoY + infoZoomLabel.Height > this.ClientRectangle.Bottom)
                            {
                                infoY = this.ClientRectangle.Bottom - infoZoomLabel.Height;
                            }
                            infoZoomLabel.Location = new Point(infoX, infoY);
                        }
                        else if (zoomFlag == 3)
                        {
                            infoZoomLabel.Visible = true;
                            infoZoomLabel.Text = target2InfoLabelX.Text;
                            infoZoomLabel.Font = new Font("Tahoma", 18.0f);
                            infoZoomLabel.Size = new Size(w, h);
                            int infoX = target2InfoLabelX.Right;
                            int infoY = target2InfoLabelX.Location.Y + target2InfoLabelX.Height / 2;
                            if (infoY + infoZoomLabel.Height > this.ClientRectangle.Bottom)
                            {
                                infoY = this.ClientRectangle.Bottom - infoZoomLabel.Height;
                            }
                            infoZoomLabel.Location = new Point(infoX, infoY);
                        }
                        else if (zoomFlag == 4)
                        {
                            infoZoomLabel.Visible = true;
                            infoZoomLabel.Text = target3InfoLabelX.Text;
                            infoZoomLabel.Font = new Font("Tahoma", 18.0f);
                            infoZoomLabel.Size = new Size(w, h);
                            int infoX = target3InfoLabelX.Right;
                            int infoY = target3InfoLabelX.Location.Y + target3InfoLabelX.Height / 2;
                            if (infoY + infoZoomLabel.Height > this.ClientRectangle.Bottom)
                            {
                                infoY = this.ClientRectangle.Bottom - infoZoomLabel.Height;
                            }
                            infoZoomLabel.Location = new Point(infoX, infoY);
                        }
                        else if (zoomFlag == 5)
                        {
                            infoZoomLabel.Visible = true;
                            infoZoomLabel.Text = target4InfoLabelX.Text;
                            infoZoomLabel.Font = new Font("Tahoma", 18.0f);
                            infoZoomLabel.Size = new Size(w, h);
                            int infoX = target4InfoLabelX.Right;
                            int infoY = target4InfoLabelX.Location.Y + target4InfoLabelX.Height / 2;
                            if (infoY + infoZoomLabel.Height > this.ClientRectangle.Bottom)
                            {
                                infoY = this.ClientRectangle.Bottom - infoZoomLabel.Height;
                            }
                            infoZoomLabel.Location = new Point(infoX, infoY);
                        }
                        else if (zoomFlag == 6)
                        {
                            infoZoomLabel.Visible = true;
                            infoZoomLabel.Text = target5InfoLabelX.Text;
                            infoZoomLabel.Font = new Font("Tahoma", 18.0f);
                            infoZoomLabel.Size = new Size(w, h);
                            int infoX = target5InfoLabelX.Right;
                            int infoY = target5InfoLabelX.Location.Y + target5InfoLabelX.Height / 2;
                            if (infoY + infoZoomLabel.Height > this.ClientRectangle.Bottom)
                            {
                                infoY = this.ClientRectangle.Bottom - infoZoomLabel.Height;
                            }
                            infoZoomLabel.Location = new Point(infoX, infoY);
                        }
                        else//归0，隐藏放大框
                        {
                            // Any zoomFlag other than 1 to 6 hides the magnified copy.
                            infoZoomLabel.Visible = false;
                        }

                        // Resets the zoom anchor to the view midpoint on each paint. That is why
                        // menu and external zooms centre on the view; the wheel overwrites the
                        // anchor with the cursor position first.
                        xCenter = (xRectEnd + xRectStart) / 2;
                        yCenter = (yRectEnd + yRectStart) / 2;

                        xFormat = "F" + xPrecisionIndex.ToString();
                        yFormat = "F" + yPrecisionIndex.ToString();

                        //绘制北东方向竖直线以及东西方向水平线，绘制网格
                        if (!xRectStart.Equals(xRectEnd))
                        {
                            double XScreenStart = xGeoToScreen(xRectStart) + borderLeft;
                            double XScreenEnd = xGeoToScreen(xRectEnd) + borderLeft;
                            double XPixel = (float)(XScreenEnd - XScreenStart) / GridScale;
                            double XStep = xRectStart;
                            double XCoord = xGeoToScreen(XStep) + borderLeft;
                            for (gridIndex = 0; gridIndex <= GridScale; ++gridIndex)
                            {
                                g.DrawLine(PenGrid, (float)XCoord, borderTop, (float)XCoord, bm.Height + borderTop);//绘制竖直网格
                                LabelText = XStep.ToString(xFormat); //得到竖直网格上注释XStep信息
                                textSize = g.MeasureString(LabelText, this.Font);
                                double XLabelPos = XCoord - textSize.Width / 2.0f;
                                double YStep = Y1;
                                g.DrawString(LabelText, this.Font, Brushes.DimGray, new PointF((int)XLabelPos, (int)YStep));//绘制竖直网格注释信息
                                if (IsPrint)//是否打印,用于记录绘图信息,实时显示时不需要时可设置flag//
                                {
                                    // Print copies of the labels are drawn in white.
                                    gPrint.DrawString(LabelText, this.Font, Brushes.White, new PointF((int)XLabelPos, (int)YStep));
                                }
                                XCoord += XPixel;
                                XStep = xScreenToGeo(XCoord);
                            }
                        }
                        else
                        {
                            // Degenerate x span: W0 / GridScale is integer division (370 / 20
                            // gives 18). Every label reads xRectStart, because xScreenToGeo
                            // multiplies by a zero span.
                            double XPixel = W0 / GridScale;
                            double XStep = xRectStart;
                            double XCoord = xGeoToScreen(XStep) + borderLeft;
                            for (gridIndex = 0; gridIndex <= GridScale; ++gridIndex)
                            {
                                g.DrawLine(PenGrid, (float)XCoord, borderTop, (float)XCoord, bm.Height + borderTop);
                                LabelText = XStep.ToString(xFormat);
                                textSize = g.MeasureString(LabelText, this.Font);
                                double XLabelPos = XCoord - textSize.Width / 2.0f;
                                double YStep = Y1;
                                g.DrawString(LabelText, this.Font, System.Drawing.Brushes.DimGray, new PointF((int)XLabelPos, (int)YStep));
                                if (IsPrint)
                                {
                                    gPrint.DrawString(LabelText, this.Font, System.Drawing.Brushes.White, new PointF((int)XLabelPos, (int)YStep));

                                }
                                XCoord += XPixel;
                                XStep = xScreenToGeo(XCoord);
                            }
                        }
                        // YPixel is negative here, so lines are drawn bottom to top from Y1.
                        // Example: view -100..100 with H0 221 gives a -11.05 pixel step and labels
                        // -100, -90, ..., 100, drawn from X1 in the right margin.
                        if (!yRectStart.Equals(yRectEnd))
                        {
                            double YScreenStart = Y1 - yGeoToScreen(yRectStart);
                            double YScreenEnd = Y1 - yGeoToScreen(yRectEnd);
                            double YPixel = (float)(YScreenEnd - YScreenStart) / GridScale;
                            double YStep = yRectStart;
                            double YCoord = Y1 - yGeoToScreen(YStep);
                            for (gridIndex = 0; gridIndex <= GridScale; ++gridIndex)
                            {
                                g.DrawLine(PenGrid, borderLeft, (float)YCoord, bm.Width + borderLeft, (float)YCoord);//绘制水平网格
                                LabelText = YStep.ToString(yFormat);//得到水平网格上注释YStep信息
                                textSize = g.MeasureString(LabelText, this.Font);
                                double XStep = X1;
                                double YLabelPos = YCoord - textSize.Height / 2.0f;
                                g.DrawString(LabelText, this.Font, System.Drawing.Brushes.DimGray, new PointF((int)XStep, (int)YLabelPos));//绘制水平网格注释信息
                                if (IsPrint)//是否打印,用于记录绘图信息,实时显示时不需要
                                {
                                    gPrint.DrawString(LabelText, this.Font, System.Drawing.Brushes.White, new PointF((int)XStep, (int)YLabelPos));
                                }
                                YCoord += YPixel;
                                YStep = yScreenToGeo(YCoord);
                            }
                        }
                        else
                        {
                            // Degenerate y span: yGeoToScreen returns H0, so drawing starts at the
                            // top edge and steps down by a positive H0/20; every label reads
                            // yRectStart.
                            double YPixel = ((float)H0 / (float)GridScale);
                            double YStep = yRectStart;
                            double YCoord = Y1 - yGeoToScreen(YStep);
                            for (gridIndex = 0; gridIndex <= GridScale; ++gridIndex)
                            {

                                g.DrawLine(PenGrid, borderLeft, (float)YCoord, bm.Width + borderLeft, (float)YCoord);
                                LabelText = YStep.ToString(yFormat);
                                textSize = g.MeasureString(LabelText, this.Font);
                                double XStep = X1;
                                double YLabelPos = YCoord - textSize.Height / 2.0f;
                                g.DrawString(LabelText, this.Font, System.Drawing.Brushes.DimGray, new PointF((int)XStep, (int)YLabelPos));
                                if (IsPrint)//是否打印,用于记录绘图信息,实时显示时不需要
                                {
                                    gPrint.DrawString(LabelText, this.Font, System.Drawing.Brushes.White, new PointF((int)XStep, (int)YLabelPos));
                                }
                                YCoord += YPixel;
                                YStep = yScreenToGeo(YCoord);
                            }
                        }
                        // The frame uses the scratch bitmap's size, i.e. |W0| by |H0|, offset by
                        // the borders.
                        g.DrawLine(PenBorder, borderLeft, borderTop, borderLeft, bm.Height + borderTop);//左边缘竖线绘制 
                        g.DrawLine(PenBorder, borderLeft + bm.Width, borderTop, borderLeft + bm.Width, bm.Height + borderTop);//右边缘竖线绘制
                        g.DrawLine(PenBorder, borderLeft, borderTop, borderLeft + bm.Width, borderTop);//上边缘横线绘制
                        g.DrawLine(PenBorder, borderLeft, bm.Height + borderTop, borderLeft + bm.Width, bm.Height + borderTop);//下边缘横线绘制
                        Font cardinalDirectionFont = new Font("微软雅黑", 10, FontStyle.Bold);
                        LabelText = "N";
                        textSize = g.MeasureString(LabelText, cardinalDirectionFont);
                        // N sits at the top above east 0, and E at the right edge level with north
                        // 0. Both positions go through the clamped conversions, so they stay on
                        // the frame edge when 0 is out of view.
                        g.DrawString(LabelText, cardinalDirectionFont, System.Drawing.Brushes.DimGray, (int)xGeoToScreen(0) + X0 - (textSize.Width / 2), Y0);

                        LabelText = "E";
                        textSize = g.MeasureString(LabelText, cardinalDirectionFont);
                        g.DrawString(LabelText, cardinalDirectionFont, System.Drawing.Brushes.DimGray, X1 - textSize.Width, (float)(H0 - yGeoToScreen(0) + Y0 - textSize.Height / 2));

                        // A filled 5×5 arrow cap marks the positive end of both axes.
                        System.Drawing.Drawing2D.AdjustableArrowCap ArrowCap = new System.Drawing.Drawing2D.AdjustableArrowCap(5, 5, true);
                        PenAxis.CustomEndCap = ArrowCap;
                        //绘制竖直轴
                        float PenArrowX1 = (float)xGeoToScreen(0) + borderLeft;
                        float PenArrowY1 = bm.Height + borderTop;
                        float PenArrowX2 = (float)xGeoToScreen(0) + borderLeft;
                        // textSize still holds the measurement of "E", so the north arrow stops
                        // that height below the top border.
                        float PenArrowY2 = borderTop + textSize.Height;
                        g.DrawLine(PenAxis, PenArrowX1, PenArrowY1, PenArrowX2, PenArrowY2);

                        //绘制水平轴
                        float PenArrowX11 = borderLeft;
                        float PenArrowY11 = (float)(H0 - yGeoToScreen(0)) + borderTop;
                        // The east arrow stops one label width short of the right edge so it does
                        // not run into the E.
                        float PenArrowX21 = bm.Width + borderLeft - textSize.Width;
                        float PenArrowY21 = (float)(H0 - yGeoToScreen(0)) + borderTop;
                        g.DrawLine(PenAxis, PenArrowX11, PenArrowY11, PenArrowX21, PenArrowY21);
                    }
                    catch (Exception em)
                    {
                        // Exceptions are discarded; drawing continues with the layers below.
                        Exception a = em;
                    }
                    #endregion
                }
                if (PlotterDrawMode == ControlDrawMode.CircleMode)
                {
                    #region 绘制测量船航迹,以画圆点方式显示.
                    // Ship track in ring coordinates. A point farther than R from the origin is
                    // pulled onto the outer ring along its bearing. Example: R = 100 with north
                    // 300, east 400 gives a bearing of 53.13°, so the point becomes east 80, north
                    // 60.
                    if (IsDrawShipCurve)
                    {
                        Brush ShipPointBrush = new System.Drawing.SolidBrush(ShipColorDraw);
                        Brush ShipBeginPointBrush = new System.Drawing.SolidBrush(Color.Black);
                        Common.Position item_buf;
                        int i = 0;
                        // 4-pixel dots; the newest point gets an extra 2-pixel black centre.
                        int PointWidth = 2;
                        Point shipPoint;
                        shipPoint = new Point();
                        //船相对输入的中心点距离过远超出时，始终显示为半径的方向
                        double ishipx, ishipy;
                        if (ShipPosCurve != null && ShipPosCurve.Count > 0)
                        {
                            for (i = 0; i < ShipPosCurve.Count; i++)
                            {
                                item_buf = (Common.Position)ShipPosCurve[i];
                                //将单节点转换到画图

                                if ((Math.Pow(item_buf.PosData.y, 2) + Math.Pow(item_buf.PosData.x, 2)) > (Math.Pow(xRectEnd0, 2)))
                                {
                                    double hu = CalBearing(item_buf) / 180 * Math.PI;
                                    ishipx = xRectEnd0 * Math.Sin(hu);
                                    ishipy = xRectEnd0 * Math.Cos(hu);
                                }
                                else
                                {
                                    ishipx = item_buf.PosData.y;
                                    ishipy = item_buf.PosData.x;
                                }

                                // Centre of chartArea plus the offset scaled by half its size;
                                // dividing by yRectEnd0 (negative) puts north upward. Example: a
                                // 221-pixel square at X 119, Y 50 with east 80, north 60 and R 100
                                // gives (317, 94).
                                shipPoint.X = (int)(chartArea.X + ChartArea.Width / 2 + (ishipx + DisPos.PosData.x) / xRectEnd0 * (ChartArea.Width / 2));
                                shipPoint.Y = (int)(chartArea.Top + ChartArea.Height / 2 + (ishipy + DisPos.PosData.y) / yRectEnd0 * (ChartArea.Height / 2));

                                // Clamping keeps rounding errors and DisPos offsets from placing a
                                // dot outside chartArea.
                                if (shipPoint.X > chartArea.X + ChartArea.Width)
                                {
                                    shipPoint.X = chartArea.X + ChartArea.Width;
                                }
                                else if (shipPoint.X < chartArea.X)
                                {
                                    shipPoint.X = chartArea.X;
                                }

                                if (shipPoint.Y > chartArea.Y + ChartArea.Height)
                                {
                                    shipPoint.Y = chartArea.Y + ChartArea.Height;
                                }
                                else if (shipPoint.Y < chartArea.Y)
                                {
                                    shipPoint.Y = chartArea.Y;
                                }

                                //以画圆点方式显示
                                g.FillEllipse(ShipPointBrush, shipPoint.X - PointWidth, shipPoint.Y - PointWidth, PointWidth * 2, PointWidth * 2);

                                if (i == ShipPosCurve.Count - 1)
                                {
                                    PointWidth = 1;
                                    g.FillEllipse(ShipBeginPointBrush, shipPoint.X - PointWidth, shipPoint.Y - PointWidth, PointWidth * 2, PointWidth * 2);
                                }
                            }
                            //绘制最后的船位置图片
                            if (IsDrawShipImage)
                            {
                                // Repeats the ring projection for the newest point to centre the
                                // 50×50 ship image on it.
                                item_buf = (Common.Position)ShipPosCurve[ShipPosCurve.Count - 1];
                                //船相对输入的中心点距离过远超出时，始终显示为半径的方向
                                if ((Math.Pow(item_buf.PosData.y, 2) + Math.Pow(item_buf.PosData.x, 2)) > (Math.Pow(xRectEnd0, 2)))
                                {
                                    double hu = CalBearing(item_buf) / 180 * Math.PI;
                                    ishipx = xRectEnd0 * Math.Sin(hu);
                                    ishipy = xRectEnd0 * Math.Cos(hu);
                                }
                                else
                                {
                                    ishipx = item_buf.PosData.y;
                                    ishipy = item_buf.PosData.x;
                                }

                                shipPoint.X = (int)(chartArea.X + ChartArea.Width / 2 + (ishipx + DisPos.PosData.x) / xRectEnd0 * (ChartArea.Width / 2));
                                shipPoint.Y = (int)(chartArea.Top + ChartArea.Height / 2 + (ishipy + DisPos.PosData.y) / yRectEnd0 * (ChartArea.Height / 2));

                                if (shipPoint.X > chartArea.X + ChartArea.Width)
                                {
                                    shipPoint.X = chartArea.X + ChartArea.Width;
                                }
                                else if (shipPoint.X < chartArea.X)
                                {
                                    shipPoint.X = chartArea.X;
                                }

                                if (shipPoint.Y > chartArea.Y + ChartArea.Height)
                                {
                                    shipPoint.Y = chartArea.Y + ChartArea.Height;
                                }
                                else if (shipPoint.Y < chartArea.Y)
                                {
                                    shipPoint.Y = chartArea.Y;
                                }

                                Rectangle BackGroundRect = new Rectangle((int)(shipPoint.X - ShipWidth), (int)(shipPoint.Y - ShipHeight), (int)ShipWidth * 2, (int)ShipHeight * 2);//测量船
                                g.DrawImage(ShipImage, BackGroundRect);
                            }
                        }
                    }
                    #endregion 绘制测量船航迹,以画圆点方式显示.
                }
                else
                {

                    #region 绘制测量船航迹,以画圆点方式显示.

                    // RectMode ship track: 6-pixel dots in the track colour and a 4-pixel black
                    // centre on the newest point. Points outside the view are pinned to the frame
                    // edge by the clamped conversions.
                    if (IsDrawShipCurve)
                    {
                        System.Drawing.Brush ShipPointBrush =
                    new System.Drawing.SolidBrush(ShipColorDraw);

                        System.Drawing.Brush ShipBeginPointBrush =
                           new System.Drawing.SolidBrush(Color.Black);


                        Common.Position item_buf;
                        int i = 0;

                        int PointWidth = 3;
                        if (ShipPosCurve != null && ShipPosCurve.Count > 0)
                        {
                            for (i = 0; i < ShipPosCurve.Count; i++)
                            {
                                item_buf = (Common.Position)ShipPosCurve[i];

                                //以画点方式显示
                                g.FillEllipse(ShipPointBrush, (float)xGeoToScreen(item_buf.PosData.y) + borderLeft - PointWidth, (float)(H0 - yGeoToScreen(item_buf.PosData.x)) + borderTop - PointWidth, PointWidth * 2, PointWidth * 2);
                                if (i == ShipPosCurve.Count - 1)
                                {
                                    PointWidth = 2;
                                    g.FillEllipse(ShipBeginPointBrush, (float)xGeoToScreen(item_buf.PosData.y) + borderLeft - PointWidth, (float)(H0 - yGeoToScreen(item_buf.PosData.x)) + borderTop - PointWidth, PointWidth * 2, PointWidth * 2);
                                }
                            }
                            //绘制最后的船位置图片
                            if (IsDrawShipImage)
                            {
                                // The ship image is centred on the newest position.
                                item_buf = (Common.Position)ShipPosCurve[ShipPosCurve.Count - 1];
                                int X = (int)xGeoToScreen(item_buf.PosData.y) + borderLeft;
                                int Y = (int)(H0 - yGeoToScreen(item_buf.PosData.x)) + borderTop;
                                Rectangle BackGroundRect = new Rectangle((int)(X - ShipWidth), (int)(Y - ShipHeight), (int)ShipWidth * 2, (int)ShipHeight * 2);//测量船
                                g.DrawImage(ShipImage, BackGroundRect);
                            }
                        }
                    }
                    #endregion 绘制测量船航迹,以画圆点方式显示.
                }
                #region 绘制水听器图片
                // Uses the RectMode conversions even when CircleMode is active. Only slots with
                // flag 1 are drawn, each captioned with its one-based number above the marker.
                // Unlike the other layers, this one plots the stored x coordinate horizontally and
                // y vertically.
                if (IsDrawArrayImage)
                {
                    for (int i0 = 0; i0 < ArrayCount; i0++)
                    {
                        if (IsArrayPosFlag[i0] == 1)
                        {
                            int X = (int)xGeoToScreen(ArrayCoorX[i0]) + borderLeft;
                            int Y = (int)(H0 - yGeoToScreen(ArrayCoorY[i0])) + borderTop;
                            Rectangle BackGroundRect = new Rectangle((int)(X - ArrayWidth), (int)(Y - ArrayHeight), (int)ArrayWidth * 2, (int)ArrayHeight * 2);//阵位置图片

                            //在这里把水听器序号直接写上去
                            g.DrawImage(ArrayImage, BackGroundRect);
                            Font WordFont = new System.Drawing.Font("微软雅黑", 10, FontStyle.Bold);
                            LabelText = (i0 + 1).ToString();
                            textSize = g.MeasureString(LabelText, WordFont);
                            g.DrawString(LabelText, WordFont, System.Drawing.Brushes.Black,
                                (int)(X - ArrayWidth / 2), (int)(Y - ArrayHeight / 2 - textSize.Height));
                        }
                    }
                }
                #endregion

                #region 画测距轨迹线
                // Vertices are stored in geo units and converted here on every paint, so the
                // polyline follows pans and zooms. The rubber-band segment ends at the raw cursor
                // pixel.
                if (IsMeasureRange)
                {
                    if (PlotterDrawMode == ControlDrawMode.RectMode)
                    {
                        Pen MeasureRangePen = new Pen(System.Drawing.Color.DarkGray, 2);

                        if (MeasureRangeList.Count > 1)
                        {
                            PointF[] MeasPoints = new PointF[MeasureRangeList.Count];

                            for (int i1 = 0; i1 < MeasureRangeList.Count; i1++)
                            {
                                MeasPoints[i1] = PointGeoToScreen((PointF)MeasureRangeList[i1]);
                            }
                            //画轨迹线
                            g.DrawLines(MeasureRangePen, MeasPoints);
                        }
                        if (MeasureRangeList.Count > 0 && IsDrawing)
                        {
                            //画第一个端点到当前点之间的距离
                            g.DrawLine(MeasureRangePen, PointGeoToScreen((PointF)MeasureRangeList[MeasureRangeList.Count - 1]), (PointF)CurrentPoint);
                        }
                        MeasureRangePen.Dispose();
                        // The label shows the accumulated length in metres with one decimal.
                        MessureRangeLabel.Text = "距离:"+TotalRange.ToString("F1")+"m";
                    }
                }
                #endregion
                #region targetLabelXY

                // Draws the five preset markers at their stored positions, each with a numbered
                // caption just above its 20×42 image. Only RectMode draws them.
                if (IsDrawPreTargetPos)//是否被选中
                {
                    if (PlotterDrawMode == ControlDrawMode.RectMode)
                    {
                        Font PreTargetFont = new System.Drawing.Font("Tahoma", 9.0f, FontStyle.Regular);

                        //显示预设目标1的四类鼠标
                        int X = (int)xGeoToScreen(PreTarget1Pos.PosData.y) + borderLeft;
                        int Y = (int)(H0 - yGeoToScreen(PreTarget1Pos.PosData.x)) + borderTop;
                        Rectangle BackGroundRect = new Rectangle((int)(X - PreTargetWidth), (int)(Y - PreTargetHeight), (int)PreTargetWidth * 2, (int)PreTargetHeight * 2);//预设目标1
                        g.DrawImage(PreTargetImage[0], BackGroundRect);
                        LabelText = "1#标记点";
                        textSize = g.MeasureString(LabelText, PreTargetFont);
                        g.DrawString(LabelText, PreTargetFont, System.Drawing.Brushes.DimGray,
                            (int)(X - PreTargetWidth), (int)(Y - PreTargetHeight - textSize.Height));

                        //显示预设目标2的四类鼠标
                        X = (int)xGeoToScreen(PreTarget2Pos.PosData.y) + borderLeft;
                        Y = (int)(H0 - yGeoToScreen(PreTarget2Pos.PosData.x)) + borderTop;
                        BackGroundRect = new Rectangle((int)(X - PreTargetWidth), (int)(Y - PreTargetHeight), (int)PreTargetWidth * 2, (int)PreTargetHeight * 2);//预设目标1
                        g.DrawImage(PreTargetImage[1], BackGroundRect);
                        LabelText = "2#标记点";
                        textSize = g.MeasureString(LabelText, PreTargetFont);
                        g.DrawString(LabelText, PreTargetFont, System.Drawing.Brushes.DimGray,
                            (int)(X - PreTargetWidth), (int)(Y - PreTargetHeight - textSize.Height));

                        //显示预设目标3的四类鼠标
                        X = (int)xGeoToScreen(PreTarget3Pos.PosData.y) + borderLeft;
                        Y = (int)(H0 - yGeoToScreen(PreTarget3Pos.PosData.x)) + borderTop;
                        BackGroundRect = new Rectangle((int)(X - PreTargetWidth), (int)(Y - PreTargetHeight), (int)PreTargetWidth * 2, (int)PreTargetHeight * 2);//预设目标1
                        g.DrawImage(PreTargetImage[2], BackGroundRect);
                        LabelText = "3#标记点";
                        textSize = g.MeasureString(LabelText, PreTargetFont);
                        g.DrawString(LabelText, PreTargetFont, System.Drawing.Brushes.DimGray,
                            (int)(X - PreTargetWidth), (int)(Y - PreTargetHeight - textSize.Height));
                        //显示预设目标4的四类鼠标
                        X = (int)xGeoToScreen(PreTarget4Pos.PosData.y) + borderLeft;
                        Y = (int)(H0 - yGeoToScreen(PreTarget4Pos.PosData.x)) + borderTop;
                        BackGroundRect = new Rectangle((int)(X - PreTargetWidth), (int)(Y - PreTargetHeight), (int)PreTargetWidth * 2, (int)PreTargetHeight * 2);//预设目标1
                        g.DrawImage(PreTargetImage[3], BackGroundRect);
                        LabelText = "4#标记点";
                        textSize = g.MeasureString(LabelText, PreTargetFont);
                        g.DrawString(LabelText, PreTargetFont, System.Drawing.Brushes.DimGray,
                            (int)(X - PreTargetWidth), (int)(Y - PreTargetHeight - textSize.Height));
                        //显示预设目标5的四类鼠标
                        X = (int)xGeoToScreen(PreTarget5Pos.PosData.y) + borderLeft;
                        Y = (int)(H0 - yGeoToScreen(PreTarget5Pos.PosData.x)) + borderTop;
                        BackGroundRect = new Rectangle((int)(X - PreTargetWidth), (int)(Y - PreTargetHeight), (int)PreTargetWidth * 2, (int)PreTargetHeight * 2);//预设目标1
                        g.DrawImage(PreTargetImage[4], BackGroundRect);
                        LabelText = "5#标记点";
                        textSize = g.MeasureString(LabelText, PreTargetFont);
                        g.DrawString(LabelText, PreTargetFont, System.Drawing.Brushes.DimGray,
                            (int)(X - PreTargetWidth), (int)(Y - PreTargetHeight - textSize.Height));

                    }
                }

                // Draws DingWeiPointNumber markers from DingWeiPointPos, each captioned with its
                // one-based number. Only RectMode draws them.
                if (IsDrawDingWeiPointPos)//界面上的定位判断
                {
                    if (PlotterDrawMode == ControlDrawMode.RectMode)
                    {
                        Common.Position DingWeiPoint;
                        Font dingWeiPointFont = new System.Drawing.Font("Tahoma", 9.0f, FontStyle.Regular);
                        for (int i1 = 0; i1 < DingWeiPointNumber; i1++)
                        {
                            DingWeiPoint = DingWeiPointPos[i1];
                            int X = (int)xGeoToScreen(DingWeiPoint.PosData.y) + borderLeft;
                            int Y = (int)(H0 - yGeoToScreen(DingWeiPoint.PosData.x)) + borderTop;
                            Rectangle BackGroundRect = new Rectangle((int)(X - DingWeiPointWidth), (int)(Y - DingWeiPointHeight), (int)DingWeiPointWidth * 2, (int)DingWeiPointHeight * 2);//预设目标1
                            g.DrawImage(DingWeiPointImage, BackGroundRect);
                            LabelText = "定位点" + (i1 + 1).ToString();
                            textSize = g.MeasureString(LabelText, dingWeiPointFont);
                            g.DrawString(LabelText, dingWeiPointFont, System.Drawing.Brushes.DimGray,
                                (int)(X - DingWeiPointWidth), (int)(Y - DingWeiPointHeight - textSize.Height));
                        }
                    }
                }
                #endregion
                #region 坐标球面模式
                if (PlotterDrawMode == ControlDrawMode.CircleMode)
                {
                    #region 绘制目标位置
                    // CircleMode targets: every target below TargetCount is drawn with all its
                    // points, regardless of ValidTargetNum and PlotGjNum. Indices 5 and above get
                    // dots but no image.
                    for (int i1 = 0; i1 < TargetCount; i1++)
                    {
                        //绘制目标鱼雷航迹方法一:以画圆点方式显示.

                        Brush TargetPointBrush = new System.Drawing.SolidBrush(TargetColorDraw[i1]);
                        Brush TargetBeginPointBrush = new System.Drawing.SolidBrush(Color.Black);

                        Common.Position item_buf;
                        Point targetPoint;
                        targetPoint = new Point();

                        int i = 0;

                        int PointWidth = 3;

                        if (TargetPosCurve[i1] != null && TargetPosCurve[i1].Count > 0 && TargetIsShowList[i1])
                        {
                            for (i = 0; i < TargetPosCurve[i1].Count; i++)
                            {
                                item_buf = (Common.Position)TargetPosCurve[i1][i];

                                double ItargetxToParam, ItargetyToParam;

                                // Same outer-ring projection as for the ship, so distant targets
                                // sit on the ring in their true direction.
                                if ((Math.Pow(item_buf.PosData.y, 2) + Math.Pow(item_buf.PosData.x, 2)) > (Math.Pow(xRectEnd0, 2)))
                                {
                                    double hu = CalBearing(item_buf) / 180 * Math.PI;
                                    ItargetxToParam = xRectEnd0 * Math.Sin(hu);
                                    ItargetyToParam = xRectEnd0 * Math.Cos(hu);
                                }
                                else
                                {

                                    ItargetxToParam = item_buf.PosData.y;
                                    ItargetyToParam = item_buf.PosData.x;
                                }

                                targetPoint.X = (int)(chartArea.X + ChartArea.Width / 2 + (ItargetxToParam + DisPos.PosData.x) / xRectEnd0 * (ChartArea.Width / 2));
                                targetPoint.Y = (int)(chartArea.Top + ChartArea.Height / 2 + (ItargetyToParam + DisPos.PosData.y) / yRectEnd0 * (ChartArea.Height / 2));

                                if (targetPoint.X > chartArea.X + ChartArea.Width)
                                {
                                    targetPoint.X = chartArea.X + ChartArea.Width;
                                }
                                else if (targetPoint.X < chartArea.X)
                                {
                                    targetPoint.X = chartArea.X;
                                }

                                if (targetPoint.Y > chartArea.Y + ChartArea.Height)
                                {
                                    targetPoint.Y = chartArea.Y + ChartArea.Height;
                                }
                                else if (targetPoint.Y < chartArea.Y)
                                {
                                    targetPoint.Y = chartArea.Y;
                                }

                                //以画点方式显示
                                g.FillEllipse(TargetPointBrush, targetPoint.X - PointWidth, targetPoint.Y - PointWidth, PointWidth * 2, PointWidth * 2);
                            }
                            //绘制目标位置图片
                            if (IsDrawTargetImage)
                            {

                                // The image marks the newest point; the five target images are
                                // chosen by index.
                                item_buf = (Common.Position)TargetPosCurve[i1][TargetPosCurve[i1].Count - 1];

                                double ItargetxToParam, ItargetyToParam;

                                if ((Math.Pow(item_buf.PosData.y, 2) + Math.Pow(item_buf.PosData.x, 2)) > (Math.Pow(xRectEnd0, 2)))
                                {
                                    double hu = CalBearing(item_buf) / 180 * Math.PI;
                                    ItargetxToParam = xRectEnd0 * Math.Sin(hu);
                                    ItargetyToParam = xRectEnd0 * Math.Cos(hu);
                                }
                                else
                                {
                                    ItargetxToParam = item_buf.PosData.y;
                                    ItargetyToParam = item_buf.PosData.x;
                                }

                                targetPoint.X = (int)(chartArea.X + ChartArea.Width / 2 + (ItargetxToParam + DisPos.PosData.x) / xRectEnd0 * (ChartArea.Width / 2));
                                targetPoint.Y = (int)(chartArea.Top + ChartArea.Height / 2 + (ItargetyToParam + DisPos.PosData.y) / yRectEnd0 * (ChartArea.Height / 2));

                                if (targetPoint.X > chartArea.X + ChartArea.Width)
                                {
                                    targetPoint.X = chartArea.X + ChartArea.Width;
                                }
                                else if (targetPoint.X < chartArea.X)
                                {
                                    targetPoint.X = chartArea.X;
                                }

                                if (targetPoint.Y > chartArea.Y + ChartArea.Height)
                                {
                                    targetPoint.Y = chartArea.Y + ChartArea.Height;
                                }
                                else if (targetPoint.Y < chartArea.Y)
                                {
                                    targetPoint.Y = chartArea.Y;
                                }

                                Rectangle BackGroundRect = new Rectangle((int)(targetPoint.X - TargetWidth), (int)(targetPoint.Y - TargetHeight), (int)TargetWidth * 2, (int)TargetHeight * 2);//目标图片
                                if (i1 == 0)
                                {
                                    g.DrawImage(TargetImage1, BackGroundRect);
                                }
                                else if (i1 == 1)
                                {
                                    g.DrawImage(TargetImage2, BackGroundRect);
                                }
                                else if (i1 == 2)
                                {
                                    g.DrawImage(TargetImage3, BackGroundRect);
                                }
                                else if (i1 == 3)
                                {
                                    g.DrawImage(TargetImage4, BackGroundRect);
                                }
                                else if (i1 == 4)
                                {
                                    g.DrawImage(TargetImage5, BackGroundRect);
                                }
                            }

                        }

                        // Brushes are created per target and disposed at the end of each pass.
                        TargetPointBrush.Dispose();
                        TargetBeginPointBrush.Dispose();
                    }
                    #endregion 绘制目标位置

                }
                #endregion

                #region 直角坐标
                else
                {
                    #region 绘制目标位置
                    for (int i1 = 0; i1 < TargetCount; i1++)
                    {
                        //绘制目标鱼雷航迹方法一:以画圆点方式显示.

                        Brush TargetPointBrush =
                        new System.Drawing.SolidBrush(TargetColorDraw[i1]);
                        Brush TargetBeginPointBrush =
                           new System.Drawing.SolidBrush(Color.Black);

                        Common.Position item_buf;
                        int i = 0;

                        int PointWidth = 3;
                        // PlotGjNum 0 draws every stored point.
                        if (PlotGjNum == 0)  //不显示历史航迹
                        {
                            if (TargetPosCurve[i1] != null && TargetPosCurve[i1].Count > 0 && TargetIsShowList[i1])
                            {
                                for (i = 0; i < TargetPosCurve[i1].Count; i++)
                                {
                                    item_buf = (Common.Position)TargetPosCurve[i1][i];
                                    //以画点方式显示
                                    g.FillEllipse(TargetPointBrush, (float)xGeoToScreen(item_buf.PosData.y) + borderLeft - PointWidth, (float)(H0 - yGeoToScreen(item_buf.PosData.x)) + borderTop - PointWidth, PointWidth * 2, PointWidth * 2);
                                }
                                //绘制目标位置图片
                                if (IsDrawTargetImage)
                                {
                                    item_buf = (Common.Position)TargetPosCurve[i1][TargetPosCurve[i1].Count - 1];
                                    int X = (int)xGeoToScreen(item_buf.PosData.y) + borderLeft;
                                    int Y = (int)(H0 - yGeoToScreen(item_buf.PosData.x)) + borderTop;
                                    Rectangle BackGroundRect = new Rectangle((int)(X - TargetWidth), (int)(Y - TargetHeight), (int)TargetWidth * 2, (int)TargetHeight * 2);//目标图片
                                    if (i1 == 0)
                                    {
                                        g.DrawImage(TargetImage1, BackGroundRect);
                                    }
                                    else if (i1 == 1)
                                    {
                                        g.DrawImage(TargetImage2, BackGroundRect);
                                    }
                                    else if (i1 == 2)
                                    {
                                        g.DrawImage(TargetImage3, BackGroundRect);
                                    }
                                    else if (i1 == 3)
                                    {
                                        g.DrawImage(TargetImage4, BackGroundRect);
                                    }
                                    else if (i1 == 4)
                                    {
                                        g.DrawImage(TargetImage5, BackGroundRect);
                                    }
                                }
                            }
                        }
                        else//历史航迹显示
                        {
                            // Index of the first point in the window of the newest PlotGjNum
                            // points; a negative value means fewer points are stored than the
                            // window, so all are drawn.
                            int i_range = TargetPosCurve[i1].Count - PlotGjNum;
                            if (i_range >= 0)//显示的航迹大于已有航迹个数
                            {
                                if (TargetPosCurve[i1] != null && TargetPosCurve[i1].Count > 0 && TargetIsShowList[i1])
                                {
                                    for (i = i_range; i < TargetPosCurve[i1].Count; i++)
                                    {
                                        item_buf = (Common.Position)TargetPosCurve[i1][i];
                                        //以画点方式显示
                                        g.FillEllipse(TargetPointBrush, (float)xGeoToScreen(item_buf.PosData.y) + borderLeft - PointWidth, (float)(H0 - yGeoToScreen(item_buf.PosData.x)) + borderTop - PointWidth, PointWidth * 2, PointWidth * 2);
                                    }

                                    //绘制目标位置图片
                                    if (IsDrawTargetImage)
                                    {
                                        item_buf = (Common.Position)TargetPosCurve[i1][TargetPosCurve[i1].Count - 1];
                                        int X = (int)xGeoToScreen(item_buf.PosData.y) + borderLeft;
                                        int Y = (int)(H0 - yGeoToScreen(item_buf.PosData.x)) + borderTop;
                                        Rectangle BackGroundRect = new Rectangle((int)(X - TargetWidth), (int)(Y - TargetHeight), (int)TargetWidth * 2, (int)TargetHeight * 2);//目标图片
                                        if (i1 == 0)
                                        {
                                            g.DrawImage(TargetImage1, BackGroundRect);
                                        }
                                        else if (i1 == 1)
                                        {
                                            g.DrawImage(TargetImage2, BackGroundRect);
                                        }
                                        else if (i1 == 2)
                                        {
                                            g.DrawImage(TargetImage3, BackGroundRect);
                                        }
                                        else if (i1 == 3)
                                        {
                                            g.DrawImage(TargetImage4, BackGroundRect);
                                        }
                                        else if (i1 == 4)
                                        {
                                            g.DrawImage(TargetImage5, BackGroundRect);
                                        }
                                    }
                                }
                            }
                            else//显示的航迹小于已有航迹个数
                            {
                                // This branch draws every point, since the list is shorter than
                                // the window.
                                if (TargetPosCurve[i1].Count > 0 && TargetIsShowList[i1])
                                {
                                    for (i = 0; i < TargetPosCurve[i1].Count; i++)
                                    {
                                        item_buf = (Common.Position)TargetPosCurve[i1][i];
                                        //以画点方式显示
                                        g.FillEllipse(TargetPointBrush, (float)xGeoToScreen(item_buf.PosData.y) + borderLeft - PointWidth, (float)(H0 - yGeoToScreen(item_buf.PosData.x)) + borderTop - PointWidth, PointWidth * 2, PointWidth * 2);
                                    }

                                    //绘制目标位置图片
                                    if (IsDrawTargetImage)
                                    {
                                        item_buf = (Common.Position)TargetPosCurve[i1][TargetPosCurve[i1].Count - 1];
                                        int X = (int)xGeoToScreen(item_buf.PosData.y) + borderLeft;
                                        int Y = (int)(H0 - yGeoToScreen(item_buf.PosData.x)) + borderTop;
                                        Rectangle BackGroundRect = new Rectangle((int)(X - TargetWidth), (int)(Y - TargetHeight), (int)TargetWidth * 2, (int)TargetHeight * 2);//目标图片
                                        if (i1 == 0)
                                        {
                                            g.DrawImage(TargetImage1, BackGroundRect);
                                        }
                                        else if (i1 == 1)
                                        {
                                            g.DrawImage(TargetImage2, BackGroundRect);
                                        }
                                        else if (i1 == 2)
                                        {
                                            g.DrawImage(TargetImage3, BackGroundRect);
                                        }
                                        else if (i1 == 3)
                                        {
                                            g.DrawImage(TargetImage4, BackGroundRect);
                                        }
                                        else if (i1 == 4)
                                        {
                                            g.DrawImage(TargetImage5, BackGroundRect);
                                        }
                                    }
                                }
                            }
                        }
               
                        // Stops after target ValidTargetNum - 1; with 0 this never matches, so all
                        // TargetCount targets are drawn.
                        if (ValidTargetNum - 1 == i1) break;
                    }
                    #endregion 绘制目标位置
                }
                #endregion

                #region 绘制质量监控信息.


                // Needs a non-empty ShipPosCurve and a non-empty list for each of the first
                // ValidTargetNum targets. An empty list makes index Count - 1 throw, and the outer
                // catch ends the frame.
                if (IsDrawTargetBox)
                {
                    // Only the first ValidTargetNum slots are filled, matching the loop below that
                    // stops at the same index.
                    Common.Position[] Targetpos = new Common.Position[TargetCount];
                    Common.Position Shippos = (Common.Position)ShipPosCurve[ShipPosCurve.Count - 1];

                    string MessageStr;

                    for (int i = 0; i < ValidTargetNum; i++)
                    {

                        Targetpos[i] = (Common.Position)TargetPosCurve[i][TargetPosCurve[i].Count - 1];

                    }
                    MessageStr = ""; //利用给定格式控制输出格式信息.

                    // The header shows either the local clock or the ship time set by
                    // SetTimeStruct.
                    if (TimeShowType == 0)
                    {
                        DateTime dt = DateTime.Now;
                        MessageStr = string.Format("{0: yyyy/MM/dd  HH:mm:ss}", dt);
                    }
                    else//按船探实时数据时钟;
                    {
                        MessageStr = Common.Position.TimeStructToString(timeStruct);
                    }

                    // Decimal degrees are split into whole degrees and decimal minutes, e.g. 30.5
                    // prints 30° 30.000000'; the hemisphere letters are always N and E.
                    int ShipLatitudeDegree = (int)(Shippos.PosData.latitude);
                    double ShipLatitudeMinute = (Shippos.PosData.latitude - ShipLatitudeDegree) * 60;


                    int ShipLongitudeDegree = (int)(Shippos.PosData.longitude);
                    double ShipLongitudeMinute = (Shippos.PosData.longitude - ShipLongitudeDegree) * 60;

                    string vbCrLf = "\r\n";
                    shipInfoLabelX.Text = "      " + MessageStr + vbCrLf;
                    shipInfoLabelX.Text = shipInfoLabelX.Text + "___________________________" + vbCrLf;

                    shipInfoLabelX.Text = shipInfoLabelX.Text + "  测量船北: " + Shippos.PosData.x.ToString("F2") + "m" + vbCrLf;
                    shipInfoLabelX.Text = shipInfoLabelX.Text + "  测量船东: " + Shippos.PosData.y.ToString("F2") + "m" + vbCrLf;
                    shipInfoLabelX.Text = shipInfoLabelX.Text + "  测量船纬度: " + ShipLatitudeDegree.ToString() + "°" + ShipLatitudeMinute.ToString("F6") + "'N" + vbCrLf;
                    shipInfoLabelX.Text = shipInfoLabelX.Text + "  测量船经度: " + ShipLongitudeDegree.ToString() + "°" + ShipLongitudeMinute.ToString("F6") + "'E" + vbCrLf;

                    // All five target labels are cleared and stacked directly under the ship label
                    // each paint, so their layout follows the ship label's position.
                    target1InfoLabelX.Text = "";
                    target2InfoLabelX.Text = "";
                    target3InfoLabelX.Text = "";
                    target4InfoLabelX.Text = "";
                    target5InfoLabelX.Text = "";
                    target1InfoLabelX.Location = new Point(shipInfoLabelX.Left, shipInfoLabelX.Bottom);
                    target2InfoLabelX.Location = new Point(target1InfoLabelX.Left, target1InfoLabelX.Bottom);
                    target3InfoLabelX.Location = new Point(target2InfoLabelX.Left, target2InfoLabelX.Bottom);
                    target4InfoLabelX.Location = new Point(target3InfoLabelX.Left, target3InfoLabelX.Bottom);
                    target5InfoLabelX.Location = new Point(target4InfoLabelX.Left, target4InfoLabelX.Bottom);
                    target1InfoLabelX.BackColor = Color.White;
                    target2InfoLabelX.BackColor = Color.White;
                    target3InfoLabelX.BackColor = Color.White;
                    target4InfoLabelX.BackColor = Color.White;
                    target5InfoLabelX.BackColor = Color.White;
                    // Rebuilds each visible target's text from its newest position and highlights
                    // the hovered one.
                    for (int i = 0; i < TargetCount; i++)
                    {
                        //显示目标位置经纬度

                        int TargetlatitudeDegree = (int)(Targetpos[i].PosData.latitude);
                        double TargetlatitudeMinute = (Targetpos[i].PosData.latitude - TargetlatitudeDegree) * 60;


                        int TargetlongitudeDegree = (int)(Targetpos[i].PosData.longitude);
                        double TargetlongitudeMinute = (Targetpos[i].PosData.longitude - TargetlongitudeDegree) * 60;




                        #region 目标位置置顶
                        // With a single valid target, label 1 gets unnumbered text and the loop
                        // ends, so hover highlighting is skipped.
                        if (ValidTargetNum == 1)
                        {
                            target1InfoLabelX.Text = target1InfoLabelX.Text + "___________________________" + vbCrLf;
                            //显示目标一米制坐标
                            target1InfoLabelX.Text = target1InfoLabelX.Text + "  目标北: " + Targetpos[i].PosData.x.ToString("F2") + "m" + vbCrLf;
                            target1InfoLabelX.Text = target1InfoLabelX.Text + "  目标东: " + Targetpos[i].PosData.y.ToString("F2") + "m" + vbCrLf;
                            target1InfoLabelX.Text = target1InfoLabelX.Text + "  目标纬度: " + TargetlatitudeDegree.ToString() + "°" + TargetlatitudeMinute.ToString("F6") + "'N" + vbCrLf;
                            target1InfoLabelX.Text = target1InfoLabelX.Text + "  目标经度: " + TargetlongitudeDegree.ToString() + "°" + TargetlongitudeMinute.ToString("F6") + "'E" + vbCrLf;
                            target1InfoLabelX.Text = target1InfoLabelX.Text + "  目标斜距: " + Targetpos[i].PosData.r.ToString("F2") + "m" + vbCrLf;

                            break;
                        }

                        // Numbering example: group 1, five targets, index 2 prints as target 8.
                        if (i == 0)
                        {
                            // Only the hovered target's label turns light gray; the others reset
                            // to white.
                            if (HoverTargetFlag == i)
                            {
                                target1InfoLabelX.BackColor = Color.LightGray;
                                target2InfoLabelX.BackColor = Color.White;
                                target3InfoLabelX.BackColor = Color.White;
                                target4InfoLabelX.BackColor = Color.White;
                                target5InfoLabelX.BackColor = Color.White;
                            }
                            //显示目标一米制坐标
                            target1InfoLabelX.Text = target1InfoLabelX.Text + "___________________________" + vbCrLf;

                            target1InfoLabelX.Text = target1InfoLabelX.Text + "  目标" + (StaticGroupNum * TargetCount + i + 1).ToString() + "北: " + Targetpos[i].PosData.x.ToString("F2") + "m" + vbCrLf;
                            target1InfoLabelX.Text = target1InfoLabelX.Text + "  目标" + (StaticGroupNum * TargetCount + i + 1).ToString() + "东: " + Targetpos[i].PosData.y.ToString("F2") + "m" + vbCrLf;
                            target1InfoLabelX.Text = target1InfoLabelX.Text + "  目标" + (StaticGroupNum * TargetCount + i + 1).ToString() + "纬度: " + TargetlatitudeDegree.ToString() + "°" + TargetlatitudeMinute.ToString("F6") + "'N" + vbCrLf;
                            target1InfoLabelX.Text = target1InfoLabelX.Text + "  目标" + (StaticGroupNum * TargetCount + i + 1).ToString() + "经度: " + TargetlongitudeDegree.ToString() + "°" + TargetlongitudeMinute.ToString("F6") + "'E" + vbCrLf;
                            target1InfoLabelX.Text = target1InfoLabelX.Text + "  目标" + (StaticGroupNum * TargetCount + i + 1).ToString() + "斜距: " + Targetpos[i].PosData.r.ToString("F2") + "m" + vbCrLf;
                        }
                        else if (i == 1)
                        {
                            if (HoverTargetFlag == i)
                            {
                                target1InfoLabelX.BackColor = Color.White;
                                target2InfoLabelX.BackColor = Color.LightGray;
                                target3InfoLabelX.BackColor = Color.White;
                                target4InfoLabelX.BackColor = Color.White;
                                target5InfoLabelX.BackColor = Color.White;
                            }
                            //显示目标二米制坐标
                            target2InfoLabelX.Text = target2InfoLabelX.Text + "___________________________" + vbCrLf;

                            target2InfoLabelX.Text = target2InfoLabelX.Text + "  目标" + (StaticGroupNum * TargetCount + i + 1).ToString() + "北: " + Targetpos[i].PosData.x.ToString("F2") + "m" + vbCrLf;
                            target2InfoLabelX.Text = target2InfoLabelX.Text + "  目标" + (StaticGroupNum * TargetCount + i + 1).ToString() + "东: " + Targetpos[i].PosData.y.ToString("F2") + "m" + vbCrLf;
                            target2InfoLabelX.Text = target2InfoLabelX.Text + "  目标" + (StaticGroupNum * TargetCount + i + 1).ToString() + "纬度: " + TargetlatitudeDegree.ToString() + "°" + TargetlatitudeMinute.ToString("F6") + "'N" + vbCrLf;
                            target2InfoLabelX.Text = target2InfoLabelX.Text + "  目标" + (StaticGroupNum * TargetCount + i + 1).ToString() + "经度: " + TargetlongitudeDegree.ToString() + "°" + TargetlongitudeMinute.ToString("F6") + "'E" + vbCrLf;
                            target2InfoLabelX.Text = target2InfoLabelX.Text + "  目标" + (StaticGroupNum * TargetCount + i + 1).ToString() + "斜距: " + Targetpos[i].PosData.r.ToString("F2") + "m" + vbCrLf;
                        }
                        else if (i == 2)
                        {
                            if (HoverTargetFlag == i)
                            {
                                target1InfoLabelX.BackColor = Color.White;
                                target2InfoLabelX.BackColor = Color.White;
                                target3InfoLabelX.BackColor = Color.LightGray;
                                target4InfoLabelX.BackColor = Color.White;
                                target5InfoLabelX.BackColor = Color.White;
                            }
                            //显示目标三米制坐标
                            target3InfoLabelX.Text = target3InfoLabelX.Text + "___________________________" + vbCrLf;

                            target3InfoLabelX.Text = target3InfoLabelX.Text + "  目标" + (StaticGroupNum * TargetCount + i + 1).ToString() + "北: " + Targetpos[i].PosData.x.ToString("F2") + "m" + vbCrLf;
                            target3InfoLabelX.Text = target3InfoLabelX.Text + "  目标" + (StaticGroupNum * TargetCount + i + 1).ToString() + "东: " + Targetpos[i].PosData.y.ToString("F2") + "m" + vbCrLf;
                            target3InfoLabelX.Text = target3InfoLabelX.Text + "  目标" + (StaticGroupNum * TargetCount + i + 1).ToString() + "纬度: " + TargetlatitudeDegree.ToString() + "°" + TargetlatitudeMinute.ToString("F6") + "'N" + vbCrLf;
                            target3InfoLabelX.Text = target3InfoLabelX.Text + "  目标" + (StaticGroupNum * TargetCount + i + 1).ToString() + "经度: " + TargetlongitudeDegree.ToString() + "°" + TargetlongitudeMinute.ToString("F6") + "'E" + vbCrLf;
                            target3InfoLabelX.Text = target3InfoLabelX.Text + "  目标" + (StaticGroupNum * TargetCount + i + 1).ToString() + "斜距: " + Targetpos[i].PosData.r.ToString("F2") + "m" + vbCrLf;
                        }
                        else if (i == 3)
                        {
                            if (HoverTargetFlag == i)
                            {
                                target1InfoLabelX.BackColor = Color.White;
                                target2InfoLabelX.BackColor = Color.White;
                                target3InfoLabelX.BackColor = Color.White;
                                target4InfoLabelX.BackColor = Color.LightGray;
                                target5InfoLabelX.BackColor = Color.White;
                            }
                            //显示目标四米制坐标
                            target4InfoLabelX.Text = target4InfoLabelX.Text + "___________________________" + vbCrLf;

                            target4InfoLabelX.Text = target4InfoLabelX.Text + "  目标" + (StaticGroupNum * TargetCount + i + 1).ToString() + "北: " + Targetpos[i].PosData.x.ToString("F2") + "m" + vbCrLf;
                            target4InfoLabelX.Text = target4InfoLabelX.Text + "  目标" + (StaticGroupNum * TargetCount + i + 1).ToString() + "东: " + Targetpos[i].PosData.y.ToString("F2") + "m" + vbCrLf;
                            target4InfoLabelX.Text = target4InfoLabelX.Text + "  目标" + (StaticGroupNum * TargetCount + i + 1).ToString() + "纬度: " + TargetlatitudeDegree.ToString() + "°" + TargetlatitudeMinute.ToString("F6") + "'N" + vbCrLf;
                            target4InfoLabelX.Text = target4InfoLabelX.Text + "  目标" + (StaticGroupNum * TargetCount + i + 1).ToString() + "经度: " + TargetlongitudeDegree.ToString() + "°" + TargetlongitudeMinute.ToString("F6") + "'E" + vbCrLf;
                            target4InfoLabelX.Text = target4InfoLabelX.Text + "  目标" + (StaticGroupNum * TargetCount + i + 1).ToString() + "斜距: " + Targetpos[i].PosData.r.ToString("F2") + "m" + vbCrLf;
                        }
                        else if (i == 4)
                        {
                            if (HoverTargetFlag == i)
                            {
                                target1InfoLabelX.BackColor = Color.White;
                                target2InfoLabelX.BackColor = Color.White;
                                target3InfoLabelX.BackColor = Color.White;
                                target4InfoLabelX.BackColor = Color.White;
                                target5InfoLabelX.BackColor = Color.LightGray;
                            }
                            //显示目标五米制坐标
                            target5InfoLabelX.Text = target5InfoLabelX.Text + "___________________________" + vbCrLf;

                            target5InfoLabelX.Text = target5InfoLabelX.Text + "  目标" + (StaticGroupNum * TargetCount + i + 1).ToString() + "北: " + Targetpos[i].PosData.x.ToString("F2") + "m" + vbCrLf;
                            target5InfoLabelX.Text = target5InfoLabelX.Text + "  目标" + (StaticGroupNum * TargetCount + i + 1).ToString() + "东: " + Targetpos[i].PosData.y.ToString("F2") + "m" + vbCrLf;
                            target5InfoLabelX.Text = target5InfoLabelX.Text + "  目标" + (StaticGroupNum * TargetCount + i + 1).ToString() + "纬度: " + TargetlatitudeDegree.ToString() + "°" + TargetlatitudeMinute.ToString("F6") + "'N" + vbCrLf;
                            target5InfoLabelX.Text = target5InfoLabelX.Text + "  目标" + (StaticGroupNum * TargetCount + i + 1).ToString() + "经度: " + TargetlongitudeDegree.ToString() + "°" + TargetlongitudeMinute.ToString("F6") + "'E" + vbCrLf;
                            target5InfoLabelX.Text = target5InfoLabelX.Text + "  目标" + (StaticGroupNum * TargetCount + i + 1).ToString() + "斜距: " + Targetpos[i].PosData.r.ToString("F2") + "m" + vbCrLf;
                        }
                        #endregion 目标位置置顶

                        // Stops after the last valid target, so the fill loop and this loop cover
                        // the same indices.
                        if (ValidTargetNum - 1 == i) break;
                    }
                }
                #endregion 绘制质量监控信息.

                #region 绘制目标原始定位点位置
                // Raw target points: red 6-pixel dots with a black 4-pixel centre on the newest
                // point, using the RectMode mapping and the same PlotGjNum window as the filtered
                // track.
                if (IsDrawOriPos)
                {
                    //绘制目标鱼雷航迹方法一:以画圆点方式显示.

                    Brush TargetOriPointBrush =
                    new System.Drawing.SolidBrush(Color.Red);
                    Brush TargetBeginPointBrush =
                       new System.Drawing.SolidBrush(Color.Black);

                    Common.Position item_buf;
                    int i = 0;


                    int PointWidth = 3;
                    for (int k = 0; k < TargetCount; k++)
                    {
                        if (PlotGjNum == 0)  //不显示历史航迹
                        {
                            if (TargetPosCurve2[k] != null && TargetPosCurve2[k].Count > 0 && TargetIsShowList[k])
                            {
                                for (i = 0; i < TargetPosCurve2[k].Count; i++)
                                {
                                    item_buf = (Common.Position)TargetPosCurve2[k][i];

                                    //以画点方式显示
                                    g.FillEllipse(TargetOriPointBrush, (float)xGeoToScreen(item_buf.PosData.y) + borderLeft - PointWidth, (float)(H0 - yGeoToScreen(item_buf.PosData.x)) + borderTop - PointWidth, PointWidth * 2, PointWidth * 2);
                                    if (i == TargetPosCurve2[k].Count - 1)
                                    {
                                        int BeginPointWidth = 2;
                                        g.FillEllipse(TargetBeginPointBrush, (float)xGeoToScreen(item_buf.PosData.y) + borderLeft - BeginPointWidth, (float)(H0 - yGeoToScreen(item_buf.PosData.x)) + borderTop - BeginPointWidth, BeginPointWidth * 2, BeginPointWidth * 2);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Same window rule as the filtered track, e.g. 30 stored points and a
                            // window of 20 start at index 10.
                            int i_range = TargetPosCurve2[k].Count - PlotGjNum;
                            if (i_range >= 0)//显示的航迹大于已有航迹个数
                            {
                                if (TargetPosCurve2[k] != null && TargetPosCurve2[k].Count > 0 && TargetIsShowList[k])
                                {
                                    for (i = i_range; i < TargetPosCurve2[k].Count; i++)
                                    {
                                        item_buf = (Common.Position)TargetPosCurve2[k][i];

                                        //以画点方式显示
                                        g.FillEllipse(TargetOriPointBrush, (float)xGeoToScreen(item_buf.PosData.y) + borderLeft - PointWidth, (float)(H0 - yGeoToScreen(item_buf.PosData.x)) + borderTop - PointWidth, PointWidth * 2, PointWidth * 2);
                                        if (i == TargetPosCurve2[k].Count - 1)
                                        {
                                            int BeginPointWidth = 2;
                                            g.FillEllipse(TargetBeginPointBrush, (float)xGeoToScreen(item_buf.PosData.y) + borderLeft - BeginPointWidth, (float)(H0 - yGeoToScreen(item_buf.PosData.x)) + borderTop - BeginPointWidth, BeginPointWidth * 2, BeginPointWidth * 2);
                                        }
                                    }
                                }
                            }
                            else
                            {

                                if (TargetPosCurve2[k].Count > 0 && TargetIsShowList[k])
                                {
                                    for (i = 0; i < TargetPosCurve2[k].Count; i++)
                                    {
                                        item_buf = (Common.Position)TargetPosCurve2[k][i];

                                        //以画点方式显示
                                        g.FillEllipse(TargetOriPointBrush, (float)xGeoToScreen(item_buf.PosData.y) + borderLeft - PointWidth, (float)(H0 - yGeoToScreen(item_buf.PosData.x)) + borderTop - PointWidth, PointWidth * 2, PointWidth * 2);
                                        if (i == TargetPosCurve2[k].Count - 1)
                                        {
                                            int BeginPointWidth = 2;
                                            g.FillEllipse(TargetBeginPointBrush, (float)xGeoToScreen(item_buf.PosData.y) + borderLeft - BeginPointWidth, (float)(H0 - yGeoToScreen(item_buf.PosData.x)) + borderTop - BeginPointWidth, BeginPointWidth * 2, BeginPointWidth * 2);
                                        }
                                    }
                                }
                            }
                        }

                    }
                }
                #endregion
            }
            catch (System.Exception ex)
            {
                // Any exception ends the frame; the partly drawn image stays on screen.
                Exception a = ex;
            }
            finally
            {
                // Runs even after early returns, so the scratch bitmap is always released.
                if (bmg != null)
                    bmg.Dispose();
                if (bm != null)
                    bm.Dispose();
            }
        }

        #endregion

        #region 属性
        /// <summary>
        /// 设置需要显示的目标个数.
        /// 主要是为了控制目标信息显示时的使用.
        /// </summary>
        /// <param name="targetCount"></param>
        public void SetTargetCount(int targetCount)
        {
            // Replaces every per-target array, discarding existing tracks and colours. Colours
            // fall back to the default Color until SetTargetColor sets them. Every other
            // per-target method indexes these arrays, so this must run first.
            TargetCount = targetCount;

            TargetPosCurve = new ArrayList[TargetCount];
            TargetPosCurve2 = new ArrayList[TargetCount];
            TargetColorDraw = new Color[TargetCount];
            TargetIsShowList = new bool[TargetCount];

            for (int i = 0; i < TargetCount; i++)
            {
                TargetIsShowList[i] = true;

                TargetPosCurve[i] = new ArrayList();
                TargetPosCurve2[i] = new ArrayList();
            }

            Invalidate();
        }

        /// <summary>
        /// 设置显示的航迹点数
        /// </summary>
        /// <param name="plotGjNum"></param>
        public void SetPlotGjNum(int plotGjNum)
        {
            // Sets the size of the RectMode track window; 0 shows all points.
            PlotGjNum = plotGjNum;
            Invalidate();
        }
        /// <summary>
        /// 水听器阵个数序号
        /// </summary>
        /// <param name="arrayCount"></param>
        public void SetArrayCount(int arrayCount)
        {
            // Must not exceed the lengths of the array coordinate and flag arrays, because OnPaint
            // indexes them up to ArrayCount - 1.
            ArrayCount = arrayCount;
            Invalidate();
        }

        /// <summary>
        /// 设置水听器位置坐标
        /// </summary>
        /// <param name="arrayCoor"></param>
        /// <param name="arrayNum"></param>
        public void SetArrayCoor(Common.Position arrayCoor, int arrayNum)
        {
            // arrayNum must be 0 to 3, the size of the coordinate arrays.
            ArrayCoorX[arrayNum] = arrayCoor.PosData.x;
            ArrayCoorY[arrayNum] = arrayCoor.PosData.y;
            Invalidate();
        }

        public void SetIsArrayPosFlag(int[] isArrayPosFlag)
        {
            // Stores the caller's array itself, so later changes the caller makes to it show up at
            // the next paint.
            IsArrayPosFlag = isArrayPosFlag;
            Invalidate();
        }

        /// <summary>
        /// 设置测量船位置.
        /// 内部对船位置信息进行叠加处理,以画航迹图.
        /// </summary>
        /// <param name="shipPos"></param>
        public void SetShipPos(Common.Position shipPos)
        {
            // Appends to the ship track; there is no length limit.
            ShipPosCurve.Add(shipPos);
            Invalidate();
        }

        /// <summary>
        /// 清除测量船位置坐标列表.
        /// </summary>
        public void ClearShipPos()
        {
            // Empties the ship track; with an empty track the info-label block throws and the
            // outer catch ends that frame.
            ShipPosCurve.Clear();
            Invalidate();
        }

        /// <summary>
        /// 设置测量船航迹显示颜色.
        /// </summary>
        /// <param name="tempColor"></param>
        public void SetShipColor(Color tempColor)
        {
            ShipColorDraw = tempColor;
            Invalidate();
        }

        /// <summary>
        /// 设置是否显示测量船航迹信息.
        /// </summary>
        /// <param name="visible"></param>
        public void SetIsDrawShipPos(bool visible)
        {
            // Toggles the ship track and the ship image together, since both sit inside this
            // switch.
            IsDrawShipCurve = visible;
            Invalidate();
        }

        public void SetOriPos(Common.Position oriPos)
        {
            Invalidate();
        }

        /// <summary>
        /// 设置目标位置.
        /// 内部对目标位置信息进行叠加处理，以画航迹图.
        /// </summary>
        /// <param name="targetNum">目标的编号(0~2)</param>
        /// <param name="targetPos"></param>
        public void SetTargetPos(int targetNum, Common.Position targetPos, Common.Position targetPos2)
        {
            // targetNum must be below TargetCount. Both lists grow together so the filtered and
            // raw layers always have the same length.
            TargetPosCurve[targetNum].Add(targetPos);
            TargetPosCurve2[targetNum].Add(targetPos2);
            Invalidate();
        }

        /// <summary>
        /// 清除目标位置坐标列表
        /// （比如测试过程中需要清除）
        /// </summary>
        /// <param name="targetNum">目标的编号(0~2)</param>
        public void ClearTargetPos(int targetNum)
        {
            // Clears both lists for one target so they stay the same length.
            TargetPosCurve[targetNum].Clear();
            TargetPosCurve2[targetNum].Clear();
            Invalidate();
        }

        /// <summary>
        /// 设置目标的是否在界面上显示
        /// </summary>
        /// <param name="targetNum">目标的编号(0~2)</param>
        /// <param name="visible">目标是否可见</param>
        public void SetTargetIsShow(int targetNum, bool visible)
        {
            // Hidden targets are skipped in every drawing layer.
            TargetIsShowList[targetNum] = visible;
            Invalidate();
        }

        /// <summary>
        /// 设置目标航迹显示颜色.
        /// </summary>
        /// <param name="targetNum">目标的编号(0~2)</param>
        /// <param name="tempColor"></param>
        public void SetTargetColor(int targetNum, Color tempColor)
        {
            TargetColorDraw[targetNum] = tempColor;
            Invalidate();
        }


        public void SetHoverTargetFlag(int hoverTargetFlag)
        {
            // No repaint is requested; the highlight changes at the next paint.
            HoverTargetFlag = hoverTargetFlag;
        }

        /// <summary>
        /// 设置海洋平台示意图尺寸
        /// </summary>
        /// <param name="platFormLength"></param>
        /// <param name="platFormWidth"></param>
        public void SetPlatFormSize(double platFormLength, double platFormWidth)
        {
            // Sizes are in metres, converted by the current view at paint time.
            PlatFormLength = platFormLength;
            PlatFormWidth = platFormWidth;
            Invalidate();
        }

        /// <summary>
        /// 设置海洋平台示意图方向
        /// </summary>
        /// <param name="platFormDirection">0：船首向和X轴平行方向 1：船首向和Y轴平行方向</param>
        public void SetPlatFormDirection(int platFormDirection)
        {
            // 0 lays the length along east; any other value lays it along north.
            PlatFormDirection = platFormDirection;
            Invalidate();
        }

        /// <summary>
        /// 设置噪声点标志
        /// </summary>
        /// <param name="noiseList"></param>
        public void SetNoiseList(int[] noiseList)
        {
            // Replaces the array shared by all instances, because the field is static.
            NoiseList = noiseList;
            Invalidate();
        }

        public void SetTimeStruct(Common.TimeStruct time)
        {
            // Switches the header permanently to the supplied ship time; no repaint is requested.
            TimeShowType = 1;
            timeStruct = time;
        }

        public void SetIsDrawOriPos(bool isDrawOriPos)
        {
            // No repaint is requested; the layer appears at the next paint.
            IsDrawOriPos = isDrawOriPos;
        }

        public void SetValidTargetNum(int validTargetNum)
        {
            // Limits the RectMode target layer and the info labels to the first validTargetNum
            // targets.
            ValidTargetNum = validTargetNum;
            Invalidate();
        }
        /**
       * 静态目标显示组号
       */
        public void SetStaticGroupNum(int staticGroupNum)
        {
            // Changes the numbering in the legend and the info labels.
            StaticGroupNum = staticGroupNum;
            Invalidate();
        }

        public void SetDingWeiPointNumber(int dingWeiPointNumber)
        {
            // Must not exceed the length of the array set by SetDingweiPointPos.
            DingWeiPointNumber = dingWeiPointNumber;
            Invalidate();
        }

        public void SetDingweiPointPos(Common.Position[] dingWeiPointPos)
        {
            // Stores the caller's array itself, so later changes to it appear at the next paint.
            DingWeiPointPos = dingWeiPointPos;
            Invalidate();
        }

        public void SetIsDrawDingWeiPointPos(bool isDrawDingWeiPointPos)
        {
            // No repaint is requested; the markers appear at the next paint.
            IsDrawDingWeiPointPos = isDrawDingWeiPointPos;
        }
        #region 方位角计算
        /// <summary>
        /// 计算方位角
        /// </summary>
        /// <param name="pos">目标与坐标原点的坐标距离</param>
        /// <returns>方位角</returns>
        private double CalBearing(Common.Position pos)
        {
            // Bearing in degrees clockwise from north, with x as north and y as east. Example:
            // north 300, east 400 gives 53.13°; north -300, east 400 gives 126.87°. At the origin
            // the ratio is NaN, no branch matches and 0 is returned.
            double initialAngle = Math.Atan((Math.Abs(pos.PosData.y)) /
                (Math.Abs(pos.PosData.x)));
            double bearing = 0;
            //第一象限 0-90°
            if (pos.PosData.y > 0 && pos.PosData.x > 0)
            {
                bearing = initialAngle / Math.PI * 180;
            }
            //第二象限 90-180°
            else if (pos.PosData.y > 0 && pos.PosData.x < 0)
            {
                bearing = 180 - initialAngle / Math.PI * 180;
            }
            // 第三象限 180-270°
            else if (pos.PosData.y < 0 && pos.PosData.x < 0)
            {
                bearing = 180 + initialAngle / Math.PI * 180;
            }
            //第四象限 270-360°
            else if (pos.PosData.y < 0 && pos.PosData.x > 0)
            {
                bearing = 360 - initialAngle / Math.PI * 180;
            }
            //0°
            else if (pos.PosData.y.Equals(0) && pos.PosData.x > 0)
            {
                bearing = 0;
            }
            //180°
            else if (pos.PosData.y.Equals(0) && pos.PosData.x < 0)
            {
                bearing = 180;
            }
            //90°
            else if (pos.PosData.y > 0 && pos.PosData.x.Equals(0))
            {
                bearing = 90;
            }
            //270°
            else if (pos.PosData.y < 0 && pos.PosData.x.Equals(0))
            {
                bearing = 270;
            }
            return bearing;
        }

        /// <summary>
        /// 计算斜距
        /// </summary>
        /// <param name="pos1"></param>
        /// <param name="pos2"></param>
        /// <returns></returns>
        private double CalSlantRange(Common.Position pos1, Common.Position pos2)
        {
            // Horizontal distance from x and y only; any height is ignored.
            return Math.Sqrt((pos1.PosData.x - pos2.PosData.x) * (pos1.PosData.x - pos2.PosData.x) +
                (pos1.PosData.y - pos2.PosData.y) * (pos1.PosData.y - pos2.PosData.y));
        }
        #endregion
        /// <summary>
        /// 设置罗盘姿态显示.
        /// </summary>
        /// <param name="heading"></param>
        /// <param name="pitch"></param>
        /// <param name="roll"></param>
        public void SetCompassShow(float heading, float pitch, float roll)
        {
            // Shows heading, pitch and roll with one decimal, separated by four spaces, at the
            // designer position.
            string vbInLine = "    ";
            CompassShowLabel.Visible = true;
            CompassShowLabel.Text = "";
            CompassShowLabel.Text = CompassShowLabel.Text + "航向:" + heading.ToString("F1") + "°" + vbInLine;
            CompassShowLabel.Text = CompassShowLabel.Text + "俯仰:" + pitch.ToString("F1") + "°" + vbInLine;
            CompassShowLabel.Text = CompassShowLabel.Text + "横滚:" + roll.ToString("F1") + "°";
        }

        public void SetIsDrawPreTargetPos(bool visible)
        {
            // Preset markers are drawn only in RectMode.
            IsDrawPreTargetPos = visible;
            Invalidate();
        }

        public void SetPreTargetPos(Common.Position targetPos, int targetType)
        {
            // targetType 0 to 4 selects a preset; any other value only requests a repaint.
            if (targetType == 0)
            {
                PreTarget1Pos = targetPos;
            }
            else if (targetType == 1)
            {
                PreTarget2Pos = targetPos;
            }
            else if (targetType == 2)
            {
                PreTarget3Pos = targetPos;
            }
            else if (targetType == 3)
            {
                PreTarget4Pos = targetPos;
            }
            else if (targetType == 4)
            {
                PreTarget5Pos = targetPos;
            }
            Invalidate();
        }


        public void SetTargetPosToPrePos(int targetNum, Common.Position targetPos, Common.Position preTargetPos)
        {
            // Updates one stored distance and then rewrites the text for all five. The label is
            // not made visible here and no repaint is requested.
            if (targetNum == 0)
            {
                Target1ToPreRange = CalSlantRange(targetPos, preTargetPos);
            }
            else if (targetNum == 1)
            {
                Target2ToPreRange = CalSlantRange(targetPos, preTargetPos);
            }
            else if (targetNum == 2)
            {
                Target3ToPreRange = CalSlantRange(targetPos, preTargetPos);
            }
            else if (targetNum == 3)
            {
                Target4ToPreRange = CalSlantRange(targetPos, preTargetPos);
            }
            else if (targetNum == 4)
            {
                Target5ToPreRange = CalSlantRange(targetPos, preTargetPos);
            }
            string vbCrLf = "\r\n";
            targetToPrePosLabelX.Text = "";
            targetToPrePosLabelX.Text = targetToPrePosLabelX.Text + "___________________________" + vbCrLf;

            targetToPrePosLabelX.Text = targetToPrePosLabelX.Text + "  目标1与预设距离" + Target1ToPreRange.ToString("F2") + "m" + vbCrLf;
            targetToPrePosLabelX.Text = targetToPrePosLabelX.Text + "  目标2与预设距离" + Target2ToPreRange.ToString("F2") + "m" + vbCrLf;
            targetToPrePosLabelX.Text = targetToPrePosLabelX.Text + "  目标3与预设距离" + Target3ToPreRange.ToString("F2") + "m" + vbCrLf;
            targetToPrePosLabelX.Text = targetToPrePosLabelX.Text + "  目标4与预设距离" + Target4ToPreRange.ToString("F2") + "m" + vbCrLf;
            targetToPrePosLabelX.Text = targetToPrePosLabelX.Text + "  目标5与预设距离" + Target5ToPreRange.ToString("F2") + "m" + vbCrLf;

        }
        #endregion
        void Plotter_MouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            #region 放大缩小

            // CircleMode zoom halves (wheel forward) or doubles the radius. The next paint snaps
            // it up to a multiple of 5, e.g. 25 halves to 12.5 and is shown as 15.
            if (PlotterDrawMode == ControlDrawMode.CircleMode)   //球坐标
            {
                if (e.Delta > 0)
                {
                    xRectEnd0 *= 0.5;
                    xRectStart0 *= 0.5;
                    yRectEnd0 *= 0.5;
                    yRectStart0 *= 0.5;
                }
                else
                {
                    xRectEnd0 *= 2;
                    xRectStart0 *= 2;
                    yRectEnd0 *= 2;
                    yRectStart0 *= 2;
                }

                //放大倍数有限制
                if (xRectEnd0 >= 5000)
                {
                    xRectEnd0 = 5000;
                    xRectStart0 = -5000;
                    yRectStart0 = 5000;
                    yRectEnd0 = -5000;
                }
                // Lower limit on the radius before the multiple-of-5 snap is applied at paint
                // time.
                if (xRectEnd0 <= 0.05)
                {
                    xRectEnd0 = 0.05;
                    xRectStart0 = -0.05;
                    yRectStart0 = 0.05;
                    yRectEnd0 = -0.05;
                }
            }
            else   //直角坐标
            {
                if (e.Delta > 0)
                {
                    // The geo point under the cursor becomes the anchor, so it stays fixed on
                    // screen while the view scales around it.
                    xCenter = xScreenToGeo(e.X);
                    yCenter = yScreenToGeo(e.Y);

                    Bigger();
                }
                else
                {
                    xCenter = xScreenToGeo(e.X);
                    yCenter = yScreenToGeo(e.Y);

                    Smaller();
                }
            }

            #endregion

            // Repaints even when Bigger or Smaller declined to zoom because the anchor was outside
            // the view.
            Invalidate(); //重新画图
        }

        /// <summary>
        /// 提供外部放缩设置
        /// </summary>
        /// <param name="zoomValue">1代表放大 0代表缩小</param>
        public void SetZoom(int zoomValue)
        {


            #region 放大缩小

            if (PlotterDrawMode == ControlDrawMode.CircleMode)   //球坐标
            {
                // Any non-zero value zooms in, like the wheel moving forward.
                if (zoomValue != 0)
                {
                    xRectEnd0 *= 0.5;
                    xRectStart0 *= 0.5;
                    yRectEnd0 *= 0.5;
                    yRectStart0 *= 0.5;
                }
                else
                {
                    xRectEnd0 *= 2;
                    xRectStart0 *= 2;
                    yRectEnd0 *= 2;
                    yRectStart0 *= 2;
                }

                //放大倍数有限制
                if (xRectEnd0 >= 5000)
                {
                    xRectEnd0 = 5000;
                    xRectStart0 = -5000;
                    yRectStart0 = 5000;
                    yRectEnd0 = -5000;
                }
                if (xRectEnd0 <= 0.05)
                {
                    xRectEnd0 = 0.05;
                    xRectStart0 = -0.05;
                    yRectStart0 = 0.05;
                    yRectEnd0 = -0.05;
                }
            }
            else   //直角坐标
            {
                // The anchor is the view midpoint set by the last paint, so menu and external
                // zooms centre on the view.
                if (zoomValue == 0)
                {
                    Smaller();
                }
                else
                {
                    Bigger();
                }
            }

            #endregion

            Invalidate(); //重新画图
        }

        public void Bigger()
        {
            // Zooms only when the anchor lies inside the current view.
            if (xCenter >= xRectStart && xCenter <= xRectEnd
                && yCenter >= yRectStart && yCenter <= yRectEnd)
            {
                double chartAreaRate = (double)chartArea.Width / chartArea.Height; //判断是否更宽

                if (!yRectEnd.Equals(yRectStart))  //非数据为0的情况
                {
                    // Picks the y factor so the new y span equals the new x span divided by the
                    // chart's width/height ratio, giving equal pixels per metre. Example: both
                    // spans 200 and a 360×221 area (ratio 1.629) give 0.491, so the spans become
                    // 160 and 98.2.
                    yRangeRate = ((xRectEnd - xRectStart) * xRangeRate) / chartAreaRate / (yRectEnd - yRectStart);
                    // Stops zooming in once either span reaches 0.1 metres.
                    if (xRectEnd - xRectStart > 0.1 && yRectEnd - yRectStart > 0.1)
                    {
                        xRectStart = xCenter - (xCenter - xRectStart) * xRangeRate;
                        xRectEnd = xCenter + (xRectEnd - xCenter) * xRangeRate;
                        yRectStart = yCenter - (yCenter - yRectStart) * yRangeRate;
                        yRectEnd = yCenter + (yRectEnd - yCenter) * yRangeRate;
                    }

                }
                else//数据为0的情况
                {
                    yRectEnd = yRectEnd;
                }

                // Repaints, and also rebuilds the print copy at that paint.
                IsPrint = true;
                Invalidate();
            }

        }

        public void Smaller()
        {
            if (xCenter >= xRectStart && xCenter <= xRectEnd
                && yCenter >= yRectStart && yCenter <= yRectEnd)
            {
                double chartAreaRate = (double)chartArea.Width / chartArea.Height; //判断是否更宽

                if (!yRectEnd.Equals(yRectStart))  //非数据为0的情况
                {
                    // Same aspect rule as Bigger but dividing. Once the aspect already matches,
                    // the factor is 0.8 and both spans grow by 1.25, e.g. 160 by 98.2 becomes 200
                    // by 122.75.
                    yRangeRate = ((xRectEnd - xRectStart) * xRangeRate) / chartAreaRate / (yRectEnd - yRectStart);
                    // Stops zooming out once either span reaches 5000 metres.
                    if (xRectEnd - xRectStart < 5000 && yRectEnd - yRectStart < 5000)
                    {
                        xRectStart = xCenter - (xCenter - xRectStart) / xRangeRate;
                        xRectEnd = xCenter + (xRectEnd - xCenter) / xRangeRate;
                        yRectStart = yCenter - (yCenter - yRectStart) / yRangeRate;
                        yRectEnd = yCenter + (yRectEnd - yCenter) / yRangeRate;
                    }
                }
                else//数据为0的情况
                {
                    yRectEnd = yRectEnd;
                }

                IsPrint = true;
                Invalidate();
            }

        }

        #region 测距
        /// <summary>
        /// 鼠标单击--测距处理坐标
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void DataPlotter_MouseClick(object sender, MouseEventArgs e)
        {
            // All click handling is RectMode only.
            if (this.PlotterDrawMode == ControlDrawMode.RectMode)
            {

                //屏幕物理坐标系和图形坐标系中Y方向正负相反

                double xF = xScreenToGeo(e.X);
                double yF = yScreenToGeo(e.Y);
                // Outside measuring, a right click shows the menu with the clicked point's north
                // and east values.
                if (ButtonOn != ShortCutsType.Measure && e.Button == MouseButtons.Right)
                {
                    MousePos.SetXY(xF, yF, 0);
                    CoordinateToolStripMenuItem.Text = "坐标(北:" + yF.ToString("F2") + ",东:" + xF.ToString("F2") + ")";
                    rightKeyContextMenuStrip.Show(PointToScreen(e.Location));
                }
                #region 测距
                //单击多次可选择起始和终止端
                if ((ButtonOn == ShortCutsType.Measure) && (e.Button == MouseButtons.Left))
                {
                    MeasureGeoStart.X = (float)xScreenToGeo(e.X);//起始端经
                    MeasureGeoStart.Y = (float)yScreenToGeo(e.Y);//起始端纬度
                    MeasureRangeList.Add(MeasureGeoStart);
                    if (MeasureRangeList.Count > 1)
                        TotalRange += CalTwoPointsRange(MeasureGeoStart, MeasureGeoEnd);
                    // Remembers this vertex as the start of the next segment.
                    MeasureGeoEnd = MeasureGeoStart;
                }
                else if ((ButtonOn == ShortCutsType.Measure) && (e.Button == MouseButtons.Right))
                {
                    // A right click ends measuring and restores panning; the vertex list is kept
                    // but no longer drawn.
                    IsMeasureRange = false; //取消测距
                    ButtonOn = ShortCutsType.Arrow; //恢复光标形状
                    this.Cursor = Cursors.Arrow;
                    IsMovingPic = true;
                    IsDrawing = false;
                }
                #endregion
            }
        }

        /// <summary>
        /// 坐标计算两点之间的距离
        /// </summary>
        /// <param name="startPoint"></param>
        /// <param name="endPoint"></param>
        /// <returns></returns>
        private double CalTwoPointsRange(PointF startPoint, PointF endPoint)
        {
            // Straight-line distance in geo units, e.g. from (0,0) to (30,40) it is 50.
            return Math.Sqrt(Math.Pow(endPoint.X - startPoint.X, 2) + Math.Pow(endPoint.Y - startPoint.Y, 2));
        }
        #endregion
        void DataPlotter_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Recorded for every press, so a pan starts from the press position.
            MouseDownLocation.X = e.X;
            MouseDownLocation.Y = e.Y;//记录鼠标当前位置,用于找到此处对应区域的数据.
            if (PlotterDrawMode == ControlDrawMode.RectMode)
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Left)
                {
                    // A left press either starts panning (the Right value) or, while measuring, is
                    // recorded as Left without panning.
                    if (IsMovingPic == true)
                    {
                        //固定显示
                        MouseButtonDown = Mousedn.Right;
                        Cursor = System.Windows.Forms.Cursors.SizeAll;
                    }
                    else
                    {
                        //光标显示
                        MouseButtonDown = Mousedn.Left;
                        if (ButtonOn == ShortCutsType.Bigger) Cursor = System.Windows.Forms.Cursors.SizeAll;
                    }

                }
            }
        }

        void DataPlotter_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (PlotterDrawMode == ControlDrawMode.RectMode)
            {
                // Ends any pan and restores the cursor for the active tool.
                MouseButtonDown = Mousedn.None;

                if (ButtonOn == ShortCutsType.Bigger || ButtonOn == ShortCutsType.Measure) Cursor = System.Windows.Forms.Cursors.Cross;
                else Cursor = System.Windows.Forms.Cursors.Arrow;
            }

            // Repaints on every release in either mode; this is where a drag's final view appears.
            Invalidate();
        }
        void DataPlotter_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (PlotterDrawMode == ControlDrawMode.RectMode)
            {
                // Stored in pixels for the rubber-band segment.
                CurrentPoint.X = e.X;//获得当前点坐标值
                CurrentPoint.Y = e.Y;



                //固定显示时鼠标拖动绘图
                if (MouseButtonDown == Mousedn.Right)
                {
                    double xcor_min = xRectStart - (e.X - MouseDownLocation.X) * (xRectEnd - xRectStart) / W0;
                    double ycor_max = yRectStart + (e.Y - MouseDownLocation.Y) * (yRectEnd - yRectStart) / H0;
                    double xcor_max = xRectEnd - (e.X - MouseDownLocation.X) * (xRectEnd - xRectStart) / W0;
                    double ycor_min = yRectEnd + (e.Y - MouseDownLocation.Y) * (yRectEnd - yRectStart) / H0;

                    xRectStart = xcor_min;
                    xRectEnd = xcor_max;
                    yRectStart = ycor_max;
                    yRectEnd = ycor_min;

                    //更新下一次作为一开始鼠标经过的点
                    MouseDownLocation.X = e.X;
                    MouseDownLocation.Y = e.Y;
                }

                //非直接鼠标拖动绘图
                else
                {
                    // Repaints on each move only while the rubber-band segment is active.
                    if (IsDrawing) Invalidate();//重画测距参考线

                    double xF = xScreenToGeo(e.X);
                    double yF = yScreenToGeo(e.Y);
                    MousePos.SetXY(xF, yF, 0);
                    // Shows the cursor position with east first and north second, one decimal
                    // each.
                    MousePosLabel.Text = "坐标:(" + MousePos.X.ToString("F1") + "m, " + MousePos.Y.ToString("F1") + "m)";
                }



            }
            IsPrint = true;
        }
            /// <summary>
        /// 双击进入测距
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void DataPlotter_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Entering measuring clears old vertices and the total, switches to the cross cursor
            // and disables panning.
            if (this.PlotterDrawMode == ControlDrawMode.RectMode)
            {

                IsMeasureRange = true; //进入测距
                ButtonOn = ShortCutsType.Measure;
                this.Cursor = Cursors.Cross;
                IsMovingPic = false;
                IsDrawing = true;
                MeasureRangeList.Clear(); //清空测量端点记录
                TotalRange = 0.0;

                #region 测距
                //单击多次可选择起始和终止端
                if ((ButtonOn == ShortCutsType.Measure) && (e.Button == MouseButtons.Left))
                {
                    MeasureGeoStart.X = (float)xScreenToGeo(e.X);//起始端经
                    MeasureGeoStart.Y = (float)yScreenToGeo(e.Y);//起始端纬度
                    MeasureRangeList.Add(MeasureGeoStart);
                    IsDrawing = true;
                    if (MeasureRangeList.Count > 1)
                        TotalRange += CalTwoPointsRange(MeasureGeoStart, MeasureGeoEnd);
                    MeasureGeoEnd = MeasureGeoStart;
                }
                #endregion
            }
            Invalidate();
        }
        #region 调用RectOcean里的方法

        /// <summary>
        /// 鼠标右键菜单
        /// </summary>
        private void ResetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Plotter_Reset();
        }

        private void ZoomOnToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetZoom(1);
        }


        private void ZoomOffToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetZoom(0);
        }
        /// <summary>
        /// CircleMode restores the configured ranges, which are snapped again at the next paint.
        /// RectMode restores the live view. Both reset precision, any pan and the tool, without
        /// leaving measuring.
        /// </summary>
        private void Plotter_Reset()
        {
            if (PlotterDrawMode == ControlDrawMode.CircleMode)
            {
                xRectStart0 = xRangeStart;
                xRectEnd0 = xRangeEnd;
                yRectStart0 = yRangeStart;
                yRectEnd0 = yRangeEnd;
            }
            else
            {
                xRectStart = xRangeStart;
                xRectEnd = xRangeEnd;
                yRectStart = yRangeStart;
                yRectEnd = yRangeEnd;
            }

            xPrecisionIndex = 1;
            yPrecisionIndex = 1;

            MouseButtonDown = Mousedn.None;

            ButtonOn = ShortCutsType.Arrow;

            // Moves the ship info label to the top-right; the next RectMode paint puts it back at
            // the top-left through ReCalParams.
            shipInfoLabelX.Location = new Point(ClientRectangle.Width - shipInfoLabelX.Width, 0);
            IsPrint = true;

            Invalidate();
        }

        #endregion
        #region RectParamUnit
        /// <summary>
        /// 几何坐标系转换为屏幕坐标系
        /// </summary>
        /// <param name="geoPoint"></param>
        /// <returns></returns>
        private PointF PointGeoToScreen(PointF geoPoint)
        {
            // Y1 - y equals H0 - y + borderTop, because Y1 is borderTop + H0, so this matches the
            // form used elsewhere in OnPaint.
            return new PointF((float)xGeoToScreen(geoPoint.X) + borderLeft, Y1 - (float)yGeoToScreen(geoPoint.Y));
        }
        /// <summary>
        /// x方向距离转换为屏幕坐标
        /// </summary>
        /// <param name="x_value">X轴离X0的横坐标距离</param>
        /// <returns></returns>
        private double xGeoToScreen(double x_value)
        {
            // Returns the pixel offset from the inner area's left edge, without borderLeft,
            // clamped to 0..W0. Example: view -100..100 with W0 360 maps 25 to 225 and 150 to 360.
            // A zero or negative span maps everything to 0.
            double k = 0;

            if (xRectEnd - xRectStart > 0)
            {
                if ((x_value <= xRectEnd) && (xRectStart <= x_value))
                {
                    k = W0 * (x_value - xRectStart) / (xRectEnd - xRectStart);
                }
                else if (x_value > xRectEnd)
                {
                    x_value = xRectEnd;
                    k = W0;
                }
                else
                {
                    x_value = xRectStart;
                    k = 0;
                }
            }
            else
            {
                x_value = xRectStart;
                k = 0;
            }

            return k;
        }

        /// <summary>
        /// y方向距离转换为屏幕坐标
        /// </summary>
        /// <param name="y_value">Y轴离X0的横坐标距离</param>
        /// <returns></returns>
        private double yGeoToScreen(double y_value)
        {
            // Returns the pixel offset upward from the bottom edge, clamped to 0..H0. A zero or
            // negative span maps everything to H0, the top.
            double k = 0;

            if (yRectEnd - yRectStart > 0)
            {
                if ((y_value <= yRectEnd) && (yRectStart <= y_value))
                {
                    k = H0 * (y_value - yRectStart) / (yRectEnd - yRectStart);//H0=内方格高度
                }
                else if (y_value > yRectEnd)
                {
                    y_value = yRectEnd;
                    k = H0;
                }
                else
                {
                    y_value = yRectStart;
                    k = 0;
                }
            }
            else
            {
                y_value = yRectEnd;
                k = H0;
            }

            return k;
        }

        /// <summary>
        /// X值的屏幕坐标转换为几何坐标系
        /// </summary>
        /// <param name="x_value">屏幕上X值</param>
        /// <returns>几何坐标系的X值</returns>
        public double xScreenToGeo(double x_value)
        {
            // Unclamped inverse of xGeoToScreen taking control pixels. Example: pixel 275 with X0
            // 50, span 200 and W0 360 gives 25. With W0 0 the double division gives an infinite or
            // NaN result rather than an exception.
            return (x_value - X0) * (xRectEnd - xRectStart) / W0 + xRectStart;
        }

        /// <summary>
        /// Y值的屏幕坐标转换为几何坐标系
        /// </summary>
        /// <param name="y_value">屏幕上Y值</param>
        /// <returns>几何坐标系的y值</returns>
        public double yScreenToGeo(double y_value)
        {
            // Measures upward from Y1, so pixel Y1 gives yRectStart and Y1 - H0 gives yRectEnd.
            return (Y1 - y_value) * (yRectEnd - yRectStart) / H0 + yRectStart;
        }
        /// <summary>
        /// X值的屏幕坐标转换为几何坐标系
        /// </summary>
        /// <param name="x_value">屏幕上X值</param>
        /// <returns>几何坐标系的X值</returns>
        public double xScreenToGeo2(double x_value)
        {
            // CircleMode inverse: pixel offset from chartArea's centre times R over half the
            // width, minus the DisPos offset.
            return (x_value - chartArea.X - ChartArea.Width / 2)
                * xRectEnd0 / (ChartArea.Width / 2) - DisPos.PosData.x;
        }

        /// <summary>
        /// Y值的屏幕坐标转换为几何坐标系
        /// </summary>
        /// <param name="y_value">屏幕上Y值</param>
        /// <returns>几何坐标系的y值</returns>
        public double yScreenToGeo2(double y_value)
        {
            // Because yRectEnd0 is negative, pixels below the centre give negative north values.
            return (y_value - chartArea.Top - ChartArea.Height / 2) * yRectEnd0 / (ChartArea.Height / 2)
                - DisPos.PosData.y;
        }

        #endregion


        private void shipInfoLabelX_MouseMove(object sender, MouseEventArgs e)
        {
            // Selects the ship label for magnifying. The flag lets only the first of many
            // MouseMove events repaint.
            zoomFlag = 1;
            if (invalidateFlag == 0)
            {
                invalidateFlag = 1;
                this.Invalidate();
            }
        }

        private void shipInfoLabelX_MouseLeave(object sender, EventArgs e)
        {
            // Hides the magnified copy and allows the next hover to repaint again.
            zoomFlag = 0;
            invalidateFlag = 0;
            this.Invalidate();
        }

        private void target1InfoLabelX_MouseMove(object sender, MouseEventArgs e)
        {
            // Selects target label 1; the same one-repaint rule applies.
            zoomFlag = 2;
            if (invalidateFlag == 0)
            {
                invalidateFlag = 1;
                this.Invalidate();
            }
        }

        private void target1InfoLabelX_MouseLeave(object sender, EventArgs e)
        {
            // Hides the magnified copy and clears the repaint guard.
            zoomFlag = 0;
            invalidateFlag = 0;
            this.Invalidate();
        }

        private void target2InfoLabelX_MouseMove(object sender, MouseEventArgs e)
        {
            // Selects target label 2.
            zoomFlag = 3;
            if (invalidateFlag == 0)
            {
                invalidateFlag = 1;
                this.Invalidate();
            }
        }

        private void target2InfoLabelX_MouseLeave(object sender, EventArgs e)
        {
            // Hides the magnified copy and clears the repaint guard.
            zoomFlag = 0;
            invalidateFlag = 0;
            this.Invalidate();
        }

        private void target3InfoLabelX_MouseMove(object sender, MouseEventArgs e)
        {
            // Selects target label 3.
            zoomFlag = 4;
            if (invalidateFlag == 0)
            {
                invalidateFlag = 1;
                this.Invalidate();
            }
        }

        private void target3InfoLabelX_MouseLeave(object sender, EventArgs e)
        {
            // Hides the magnified copy and clears the repaint guard.
            zoomFlag = 0;
            invalidateFlag = 0;
            this.Invalidate();
        }

        private void target4InfoLabelX_MouseMove(object sender, MouseEventArgs e)
        {
            // Selects target label 4.
            zoomFlag = 5;
            if (invalidateFlag == 0)
            {
                invalidateFlag = 1;
                this.Invalidate();
            }
        }

        private void target4InfoLabelX_MouseLeave(object sender, EventArgs e)
        {
            // Hides the magnified copy and clears the repaint guard.
            zoomFlag = 0;
            invalidateFlag = 0;
            this.Invalidate();
        }

        private void target5InfoLabelX_MouseMove(object sender, MouseEventArgs e)
        {
            // Selects target label 5.
            zoomFlag = 6;
            if (invalidateFlag == 0)
            {
                invalidateFlag = 1;
                this.Invalidate();
            }
        }

        private void target5InfoLabelX_MouseLeave(object sender, EventArgs e)
        {
            // Hides the magnified copy and clears the repaint guard.
            zoomFlag = 0;
            invalidateFlag = 0;
            this.Invalidate();
        }

        /// <summary>
        /// 鼠标移动状态的监听
        /// </summary>
        private enum ShortCutsType { Arrow, Smaller, Bigger, Reset, Measure, Clear, SetMeasPnt };
        /// <summary>
        /// 鼠标的左右键监听
        /// </summary>
        private enum Mousedn { None, Left, Right };

        #region MousePosition

        //当前位置信息
        private class PositionMB
        {
            /// <summary>
            /// Only X and Y are read in this control; SetXY always receives Z as 0, and the
            /// geographic fields stay 0.
            /// </summary>
            public double Latitude;
            public double Longitude;
            public double Height;
            public double X;
            public double Y;
            public double Z;

            /// <summary>
            /// 构造线
            /// </summary>
            public PositionMB()
            {
                X = 0.0;
                Y = 0.0;
                Z = 0.0;
                Latitude = 0.0;
                Longitude = 0.0;
                Height = 0.0;
            }

            /// <summary>
            /// 设置Position类中X,Y,Z的值
            /// </summary>
            /// <param name="sx"></param>
            /// <param name="sy"></param>
            /// <param name="sz"></param>
            public void SetXY(double sx, double sy, double sz)
            {
                // X receives the east value and Y the north value from the mouse conversion.
                X = sx;
                Y = sy;
                Z = sz;
            }

            #region 函数?

            /// <summary>
            /// 成员赋值为0进行初始化
            /// </summary>
            public void clear()
            {
                // Returns every member to 0, the same state as after construction.
                X = 0.0;
                Y = 0.0;
                Z = 0.0;
                Latitude = 0.0;
                Longitude = 0.0;
                Height = 0.0;
            }


            #endregion
        }
        #endregion
        #region ControlAttribute

        /// <summary>
        /// 控制DataPlotter是球坐标方式显示还是直接坐标方式显示
        /// </summary>
        public enum ControlDrawMode
        {
            /// <summary>
            /// 坐标球面模式
            /// </summary>
            CircleMode,
            /// <summary>
            /// 直角坐标模式
            /// </summary>
            RectMode
        };


        /// <summary>
        /// Draw mode for data points. Does not apply for chart types that require special treatment.
        /// </summary>
        public enum DrawModeType
        {
            /// <summary>
            /// The data points are connected by a straight line.
            /// </summary>
            Line = 1,
            /// <summary>
            /// The data points are joined using a smoothed curve.
            /// </summary>
            Dot = 2,
            /// <summary>
            /// A vertical line from baseline to the data point.
            /// </summary>
            Bar = 3,
            /// <summary>
            /// A curve is calculated for the data points. If more than 3 data points are given, the function of 
            /// the third degree is calculated. The resulting function has the second derivative 0 for xMin and xMax. 
            /// The result is a nice smooth curve. Cubic splines smoothing of the data will be performed.
            /// </summary>
            Curve = 4
        }
        /// <summary>
        /// Draw mode for the grid.
        /// </summary>
        public enum GridDrawModeType
        {
            /// <summary>
            /// The grid is drawn using solid lines. The system will try to mimic differences in line widths. The
            /// base line will be thicker.
            /// </summary>
            Line = 1,
            /// <summary>
            /// The grid is drawn using dashed lines.
            /// </summary>
            Dashed = 2,
            /// <summary>
            /// The grid is drawn using dotted lines. Line width will be 2.
            /// </summary>
            Dotted = 3,
            /// <summary>
            /// The graph displays tickmarks on the edges of the chart only. This will improve readability of the
            /// grid.
            /// </summary>
            TickOutside = 4
        }
        #endregion
    }
}
