// Stands in for the System.Windows.Forms.DataVisualization chart control, which Mono does not
// implement (it throws NotImplementedException once a ChartArea or Series is added).
// Only the enum values the main window uses, plus the defaults they replace.

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>How a series is drawn; Column is the default, as in the real control.</summary>
    public enum SeriesChartType
    {
        Column,
        Polar
    }

    /// <summary>Which axis a series is plotted against. Stored only.</summary>
    public enum AxisType
    {
        Primary,
        Secondary
    }

    /// <summary>Chart border style. Stored only; the stand-in always draws a thin border.</summary>
    public enum ChartDashStyle
    {
        NotSet,
        Solid
    }
}
