// Stands in for the System.Windows.Forms.DataVisualization chart control, which Mono does not
// implement (it throws NotImplementedException once a ChartArea or Series is added).
// A series and its points; every change repaints the chart that owns them.

using System.Collections.Generic;
using System.Drawing;
using System.Globalization;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>A named set of points drawn as columns or, for Polar, as lines from the centre.</summary>
    public class Series
    {
        internal Chart Owner;
        private string name = "", chartArea = "", legend = "", toolTip = "", legendText = "";
        private SeriesChartType chartType = SeriesChartType.Column;
        private AxisType xAxisType, yAxisType;
        private bool isVisibleInLegend = true;
        private Color color = Color.Empty, borderColor = Color.Empty;
        private int borderWidth = 1;

        public Series()
        {
            Points = new DataPointCollection(this);
        }

        public string Name { get { return name; } set { Set(ref name, value); } }

        /// <summary>Name of the ChartArea the series is drawn in (empty = the first).</summary>
        public string ChartArea { get { return chartArea; } set { Set(ref chartArea, value); } }

        public string Legend { get { return legend; } set { Set(ref legend, value); } }

        public SeriesChartType ChartType { get { return chartType; } set { Set(ref chartType, value); } }

        public AxisType XAxisType { get { return xAxisType; } set { Set(ref xAxisType, value); } }

        public AxisType YAxisType { get { return yAxisType; } set { Set(ref yAxisType, value); } }

        public string ToolTip { get { return toolTip; } set { Set(ref toolTip, value); } }

        public string LegendText { get { return legendText; } set { Set(ref legendText, value); } }

        public bool IsVisibleInLegend { get { return isVisibleInLegend; } set { Set(ref isVisibleInLegend, value); } }

        /// <summary>Column fill and polar line colour; Empty paints in the real control's first palette colour.</summary>
        public Color Color { get { return color; } set { Set(ref color, value); } }

        /// <summary>Polar line width in pixels.</summary>
        public int BorderWidth { get { return borderWidth; } set { Set(ref borderWidth, value); } }

        public Color BorderColor { get { return borderColor; } set { Set(ref borderColor, value); } }

        public DataPointCollection Points { get; }

        internal void Changed()
        {
            Owner?.Invalidate();
        }

        private void Set<T>(ref T field, T value)
        {
            field = value;
            Changed();
        }
    }

    /// <summary>The points of one series.</summary>
    public class DataPointCollection
    {
        private readonly Series series;
        internal readonly List<DataPoint> Items = new List<DataPoint>();

        internal DataPointCollection(Series series)
        {
            this.series = series;
        }

        public DataPoint this[int index]
        {
            get { return Items[index]; }
        }

        public void Add(DataPoint point)
        {
            point.Owner = series;
            Items.Add(point);
            series.Changed();
        }

        /// <summary>
        /// Adds a point from numbers or numeric strings (parsed in the current culture, as the
        /// main window formats them); anything else counts as 0. Returns the new point's index.
        /// </summary>
        public int AddXY(object xValue, object yValue)
        {
            Add(new DataPoint(ToDouble(xValue), ToDouble(yValue)));
            return Items.Count - 1;
        }

        public void Clear()
        {
            Items.Clear();
            series.Changed();
        }

        private static double ToDouble(object value)
        {
            double result;
            if (value is string)
            {
                return double.TryParse((string)value, NumberStyles.Float, CultureInfo.CurrentCulture, out result) ? result : 0;
            }
            try
            {
                return Convert.ToDouble(value, CultureInfo.CurrentCulture);
            }
            catch (Exception ex) when (ex is InvalidCastException || ex is FormatException || ex is OverflowException)
            {
                return 0;
            }
        }
    }

    /// <summary>
    /// One point. For a polar series XValue is the angle in degrees, clockwise from the top.
    /// Writing YValues[0] directly does not repaint by itself; the next change or paint shows it.
    /// </summary>
    public class DataPoint
    {
        internal Series Owner;
        private double xValue;
        private string label;

        public DataPoint(double xValue, double yValue)
        {
            this.xValue = xValue;
            YValues = new[] { yValue };
        }

        public double XValue
        {
            get { return xValue; }
            set { xValue = value; Owner?.Changed(); }
        }

        public double[] YValues { get; }

        /// <summary>Text drawn at the end of a polar line.</summary>
        public string Label
        {
            get { return label; }
            set { label = value; Owner?.Changed(); }
        }
    }
}
