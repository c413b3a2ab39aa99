// Stand-in for the enums, delegates and event arguments of the third-party chart control
// Dundas.Charting.WinControl: only the names that DrabeTo uses.
using System;

namespace Dundas.Charting.WinControl
{
    public enum SeriesChartType { Line, StackedColumn, StackedColumn100, Pie }
    public enum ChartValueTypes { Auto, Double }
    public enum ChartDashStyle { NotSet, Solid, Dash, DashDot }
    public enum LightStyle { Realistic }
    public enum DateTimeIntervalType { Auto }
    public enum ScrollBarButtonStyle { SmallScroll }
    public enum ChartColorPalette { Pastel, SemiTransparent }
    public enum GradientType { TopBottom, VerticalCenter }
    public enum AreaAlignOrientation { All }
    public enum LegendDocking { Top }
    public enum LegendStyle { Table }
    public enum MarkerStyle { None, Circle, Cross }
    public enum ChartImageFormat { Bmp, Jpeg, Emf, Gif, Png, Tiff }

    public class ToolTipEventArgs : EventArgs { }
    public class ViewEventArgs : EventArgs { }
    public delegate void ViewEventHandler(object sender, ViewEventArgs e);
}
