// Stands in for the System.Windows.Forms.DataVisualization chart control, which Mono does not
// implement (it throws NotImplementedException once a ChartArea or Series is added).
// Chart areas, their axes and legends keep what they are given; only AxisY.Maximum and
// InnerPlotPosition affect painting.

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>A plotting area, looked up by Name from Chart.ChartAreas and Series.ChartArea.</summary>
    public class ChartArea
    {
        internal Chart Owner;

        public ChartArea()
        {
            AxisX = new Axis(this);
            AxisY = new Axis(this);
            InnerPlotPosition = new ElementPosition(this);
        }

        public string Name { get; set; } = "";

        public Axis AxisX { get; }

        public Axis AxisY { get; }

        /// <summary>Plot rectangle in percent of the chart, used when Auto is false.</summary>
        public ElementPosition InnerPlotPosition { get; }

        internal void Changed()
        {
            Owner?.Invalidate();
        }
    }

    /// <summary>An axis. Maximum (NaN = automatic) scales columns when it is AxisY.</summary>
    public class Axis
    {
        private readonly ChartArea area;
        private double maximum = double.NaN;

        internal Axis(ChartArea area)
        {
            this.area = area;
        }

        public double Maximum
        {
            get { return maximum; }
            set { maximum = value; area.Changed(); }
        }

        public double Interval { get; set; }

        public double IntervalOffset { get; set; }

        public bool IsLabelAutoFit { get; set; } = true;

        public LabelStyle LabelStyle { get; } = new LabelStyle();
    }

    /// <summary>Axis label settings. Stored only; the stand-in draws no axis labels.</summary>
    public class LabelStyle
    {
        public bool IsStaggered { get; set; }
    }

    /// <summary>A position in percent of the chart (0..100).</summary>
    public class ElementPosition
    {
        private readonly ChartArea area;
        private bool auto = true;
        private float x, y, width, height;

        internal ElementPosition(ChartArea area)
        {
            this.area = area;
        }

        public bool Auto
        {
            get { return auto; }
            set { auto = value; area.Changed(); }
        }

        public float X
        {
            get { return x; }
            set { x = value; area.Changed(); }
        }

        public float Y
        {
            get { return y; }
            set { y = value; area.Changed(); }
        }

        public float Width
        {
            get { return width; }
            set { width = value; area.Changed(); }
        }

        public float Height
        {
            get { return height; }
            set { height = value; area.Changed(); }
        }
    }

    /// <summary>A legend. Stored only; the stand-in draws no legend.</summary>
    public class Legend
    {
        public string Name { get; set; } = "";
    }
}
