// Stands in for the System.Windows.Forms.DataVisualization chart control, which Mono does not
// implement (it throws NotImplementedException once a ChartArea or Series is added).
// Paints plainly: white background, thin border, column series as columns and polar series as
// lines from the centre. No axis labels, legend, tooltips or designer support.

using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>The chart control.</summary>
    public class Chart : Control, ISupportInitialize
    {
        // First colour of the real control's default palette, used when a series has no Color.
        private static readonly Color DefaultSeriesColor = Color.FromArgb(65, 140, 240);

        private ChartDashStyle borderlineDashStyle;
        private Color backSecondaryColor = Color.Empty;

        public Chart()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
            BackColor = Color.White;
            Series = new ChartNamedElementCollection<Series>(s => s.Name, s => { s.Owner = this; Invalidate(); });
            ChartAreas = new ChartNamedElementCollection<ChartArea>(a => a.Name, a => { a.Owner = this; Invalidate(); });
            Legends = new ChartNamedElementCollection<Legend>(l => l.Name, l => { });
        }

        public ChartNamedElementCollection<Series> Series { get; }

        public ChartNamedElementCollection<ChartArea> ChartAreas { get; }

        public ChartNamedElementCollection<Legend> Legends { get; }

        /// <summary>Stored only; a thin solid border is always drawn.</summary>
        public ChartDashStyle BorderlineDashStyle
        {
            get { return borderlineDashStyle; }
            set { borderlineDashStyle = value; Invalidate(); }
        }

        /// <summary>Stored only; no gradient is drawn.</summary>
        public Color BackSecondaryColor
        {
            get { return backSecondaryColor; }
            set { backSecondaryColor = value; Invalidate(); }
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            Rectangle client = ClientRectangle;
            g.Clear(BackColor);

            double polarMax = 0;
            foreach (Series s in Series.Items)
            {
                if (s.ChartType == SeriesChartType.Polar)
                {
                    foreach (DataPoint p in s.Points.Items)
                    {
                        polarMax = Math.Max(polarMax, p.YValues[0]);
                    }
                }
            }

            foreach (Series s in Series.Items)
            {
                ChartArea area = FindArea(s.ChartArea);
                RectangleF plot = PlotRectangle(area, client);
                Color color = s.Color.IsEmpty ? DefaultSeriesColor : s.Color;
                if (s.ChartType == SeriesChartType.Polar)
                {
                    PaintPolar(g, s, plot, color, polarMax > 0 ? polarMax : 1);
                }
                else
                {
                    PaintColumns(g, s, plot, color, area == null ? double.NaN : area.AxisY.Maximum);
                }
            }

            using (Pen border = new Pen(Color.Gray))
            {
                g.SmoothingMode = SmoothingMode.None;
                g.DrawRectangle(border, 0, 0, client.Width - 1, client.Height - 1);
            }
        }

        private ChartArea FindArea(string name)
        {
            List<ChartArea> areas = ChartAreas.Items;
            ChartArea named = areas.Find(a => a.Name == name);
            return named ?? (areas.Count > 0 ? areas[0] : null);
        }

        private static RectangleF PlotRectangle(ChartArea area, Rectangle client)
        {
            // InnerPlotPosition is read here as percentages of the whole control, unlike the real
            // chart, which takes it as percentages of the chart area; a ChartArea's own Position
            // is never used.
            if (area != null && !area.InnerPlotPosition.Auto)
            {
                ElementPosition pos = area.InnerPlotPosition;
                return new RectangleF(client.Width * pos.X / 100f, client.Height * pos.Y / 100f,
                    client.Width * pos.Width / 100f, client.Height * pos.Height / 100f);
            }
            return RectangleF.Inflate(client, -10, -10);
        }

        private static void PaintColumns(Graphics g, Series s, RectangleF plot, Color color, double axisMax)
        {
            List<DataPoint> points = s.Points.Items;
            double max = axisMax;
            if (double.IsNaN(max) || max <= 0)
            {
                max = 0;
                foreach (DataPoint p in points)
                {
                    max = Math.Max(max, p.YValues[0]);
                }
                if (max <= 0)
                {
                    max = 1;
                }
            }

            using (Pen axis = new Pen(Color.Gray))
            {
                g.DrawLine(axis, plot.Left, plot.Bottom, plot.Right, plot.Bottom);
            }
            if (points.Count == 0)
            {
                return;
            }

            float slot = plot.Width / points.Count;
            using (Brush brush = new SolidBrush(color))
            {
                for (int i = 0; i < points.Count; i++)
                {
                    // Negative values are clamped to an empty column here, unlike the real chart,
                    // which draws negative columns below the zero line. Values above the maximum
                    // are cut off at the top.
                    double fraction = Math.Min(Math.Max(points[i].YValues[0] / max, 0), 1);
                    float height = (float)(fraction * plot.Height);
                    g.FillRectangle(brush, plot.Left + i * slot + slot * 0.1f, plot.Bottom - height, slot * 0.8f, height);
                }
            }
        }

        private void PaintPolar(Graphics g, Series s, RectangleF plot, Color color, double max)
        {
            PointF centre = new PointF(plot.Left + plot.Width / 2, plot.Top + plot.Height / 2);
            float radius = Math.Max(Math.Min(plot.Width, plot.Height) / 2 - Font.Height - 4, 1);
            using (Pen circle = new Pen(Color.LightGray))
            using (Pen pen = new Pen(color, Math.Max(s.BorderWidth, 1)))
            using (Brush text = new SolidBrush(ForeColor))
            {
                g.DrawEllipse(circle, centre.X - radius, centre.Y - radius, 2 * radius, 2 * radius);
                pen.StartCap = pen.EndCap = LineCap.Round;
                foreach (DataPoint p in s.Points.Items)
                {
                    double angle = p.XValue * Math.PI / 180;
                    double length = Math.Max(p.YValues[0], 0) / max * radius;
                    PointF end = new PointF((float)(centre.X + Math.Sin(angle) * length), (float)(centre.Y - Math.Cos(angle) * length));
                    if (length > 0)
                    {
                        g.DrawLine(pen, centre, end);
                    }
                    if (!string.IsNullOrEmpty(p.Label))
                    {
                        SizeF size = g.MeasureString(p.Label, Font);
                        float lx = (float)(end.X + Math.Sin(angle) * size.Width / 2 - size.Width / 2);
                        float ly = (float)(end.Y - Math.Cos(angle) * size.Height / 2 - size.Height / 2);
                        g.DrawString(p.Label, Font, text, lx, ly);
                    }
                }
            }
        }
    }

    /// <summary>Series, chart areas or legends of a chart, looked up by Name.</summary>
    public class ChartNamedElementCollection<T>
    {
        private readonly Func<T, string> nameOf;
        private readonly Action<T> added;
        internal readonly List<T> Items = new List<T>();

        internal ChartNamedElementCollection(Func<T, string> nameOf, Action<T> added)
        {
            this.nameOf = nameOf;
            this.added = added;
        }

        public T this[string name]
        {
            get
            {
                int index = Items.FindIndex(item => nameOf(item) == name);
                if (index < 0)
                {
                    throw new ArgumentException("No chart element named '" + name + "'.", nameof(name));
                }
                return Items[index];
            }
        }

        /// <summary>
        /// Unlike the real collection, which throws ArgumentException when an element with the same
        /// name is already present, this stub adds duplicates freely; the indexer then returns only
        /// the first match.
        /// </summary>
        public void Add(T item)
        {
            Items.Add(item);
            added(item);
        }
    }
}
