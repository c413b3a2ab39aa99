// Stand-in for the chart elements of the third-party chart control Dundas.Charting.WinControl:
// chart areas and axes, legends, titles, series and data points, and their collections. They
// only keep what they are given; Chart draws them.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Dundas.Charting.WinControl
{
    /// <summary>A chart's list of areas, legends, titles, series or points; a change repaints the chart.</summary>
    public class ElementCollection<T> : Collection<T>
    {
        internal Control Owner;
        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); Changed(item); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Changed(default(T)); }
        protected override void ClearItems() { base.ClearItems(); Changed(default(T)); }
        protected virtual void Changed(T item) { if (Owner != null) Owner.Invalidate(); }
    }

    public class SeriesCollection : ElementCollection<Series>
    {
        public Series Add(string name) { Series s = new Series(); s.Name = name; Add(s); return s; }
        protected override void Changed(Series item) { if (item != null) item.Points.Owner = Owner; base.Changed(item); }
    }

    public class DataPointCollection : ElementCollection<DataPoint>
    {
        /// <summary>One point per X value, labelled with it; the Y lists give each point's Y values.</summary>
        public void DataBindXY(IEnumerable xValues, params IEnumerable[] yValues)
        {
            object[][] ys = yValues.Select(y => y.Cast<object>().ToArray()).ToArray();
            Clear();
            int i = 0;
            foreach (object x in xValues)
            {
                DataPoint p = new DataPoint(i + 1, 0);
                p.AxisLabel = Convert.ToString(x);
                p.YValues = ys.Select(y => i < y.Length ? Convert.ToDouble(y[i]) : 0).ToArray();
                Add(p);
                i++;
            }
        }
    }

    public class DataPointAttributes
    {
        public string AxisLabel = "", LegendToolTip, CustomAttributes, LabelFormat, ToolTip;
        public Color BackGradientEndColor, BackImageTranspColor, BorderColor, Color, MarkerColor;
        public GradientType BackGradientType;
        public ChartDashStyle BorderStyle;
        public int BorderWidth = 1, FontAngle, MarkerSize;
        public Font Font;
        public MarkerStyle MarkerStyle;
        bool showLabelAsValue;
        public bool ShowLabelAsValue { get { return showLabelAsValue; } set { showLabelAsValue = value; Changed(); } }
        /// <summary>A series repaints its chart when what it draws changes.</summary>
        internal virtual void Changed() { }
    }

    public class DataPoint : DataPointAttributes
    {
        public double[] YValues;
        /// <summary>
        /// The x argument is ignored in this stub, and a point keeps no X value. The Dundas
        /// DataPoint constructor stores it as the point's X value.
        /// </summary>
        public DataPoint(double x, double y) { YValues = new[] { y }; }
        public void SetValueY(params object[] y) { YValues = y.Select(Convert.ToDouble).ToArray(); }
    }

    public class Series : DataPointAttributes
    {
        public string Name = "";
        SeriesChartType type;
        public SeriesChartType Type { get { return type; } set { type = value; Changed(); } }
        public bool Enabled = true;
        public readonly DataPointCollection Points = new DataPointCollection();
        public Color ShadowColor;
        public int ShadowOffset;
        public ChartValueTypes XValueType, YValueType;
        public Series() { Font = new Font("Microsoft Sans Serif", 8f); }
        internal override void Changed() { if (Points.Owner != null) Points.Owner.Invalidate(); }
        /// <summary>The chart type by name, as Type.ToString() gives it.</summary>
        public string ChartType
        {
            get { return Type.ToString(); }
            set { Type = (SeriesChartType)Enum.Parse(typeof(SeriesChartType), value); }
        }
    }

    public class Title
    {
        public ContentAlignment Alignment = ContentAlignment.TopCenter;
        public Color Color = Color.Black;
        public Font Font = new Font("Microsoft Sans Serif", 8f);
        public string Text = "";
    }

    public class Legend
    {
        public string Name;
        public bool Enabled = true, AutoFitText, DockInsideChartArea;
        public StringAlignment Alignment;
        public Color BackColor, BorderColor, ShadowColor, FontColor = Color.Black;
        public ChartDashStyle BorderStyle;
        public LegendDocking Docking;
        public LegendStyle LegendStyle;
        public int ShadowOffset;
        public Font Font = new Font("Microsoft Sans Serif", 8f);
    }

    public class ChartArea
    {
        public string Name;
        public AreaAlignOrientation AlignOrientation;
        public Color BackColor, BackGradientEndColor, BorderColor;
        public GradientType BackGradientType;
        public readonly AreaCursor CursorX = new AreaCursor();
        public readonly Area3DStyle Area3DStyle = new Area3DStyle();
        public readonly ElementPosition InnerPlotPosition = new ElementPosition(), Position = new ElementPosition();
        public readonly Axis AxisX = new Axis(), AxisX2 = new Axis(), AxisY = new Axis(), AxisY2 = new Axis();
        /// <summary>The scales are worked out at each drawing, so there is nothing to do here.</summary>
        public void ReCalc() { }
    }

    public class AreaCursor { public bool UserSelection; }
    public class Area3DStyle { public LightStyle Light; public bool RightAngleAxes; public int WallWidth, XAngle, YAngle; }
    public class ElementPosition { public bool Auto = true; public float X, Y, Width, Height; }

    /// <summary>An axis; Minimum and Maximum are NaN while the scale follows the data.</summary>
    public class Axis
    {
        public double Crossing, Interval, Minimum = double.NaN, Maximum = double.NaN;
        public bool LabelsAutoFit, Margin;
        public ChartDashStyle LineStyle;
        public int LineWidth;
        public string Title = "";
        public StringAlignment TitleAlignment = StringAlignment.Center;
        public readonly LabelStyle LabelStyle = new LabelStyle();
        public readonly Grid MajorGrid = new Grid();
        public readonly TickMark MajorTickMark = new TickMark();
        public readonly AxisScrollBar ScrollBar = new AxisScrollBar();
        public readonly AxisView View = new AxisView();
    }

    public class Grid
    {
        public double Interval, IntervalOffset;
        public DateTimeIntervalType IntervalOffsetType, IntervalType;
        public Color LineColor;
    }

    public class TickMark : Grid { public bool Enabled = true; public ChartDashStyle LineStyle; }

    public class LabelStyle
    {
        public Font Font = new Font("Microsoft Sans Serif", 8f);
        public double Interval, IntervalOffset;
        public DateTimeIntervalType IntervalOffsetType, IntervalType;
        public bool ShowEndLabels = true;
    }

    public class AxisScrollBar
    {
        public ScrollBarButtonStyle Buttons;
        public double Size;
        public bool PositionInside;
        public Color BackColor, ButtonColor, LineColor;
    }

    public class AxisView { public double Size = double.NaN; public bool Zoomable = true; }
}
