// Stand-in for the .NET Framework chart control (System.Windows.Forms.DataVisualization), whose Mono
// copy throws at Chart.BeginInit. It holds only what Charge Display's main window uses and draws it
// plainly: the plot area, both Y axes, the series as lines, the strip lines and a legend.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum AxisType { Primary, Secondary }
    public enum ChartDashStyle { NotSet }
    public enum IntervalAutoMode { FixedCount, VariableCount }
    public enum SeriesChartType { Line }

    public class Chart : Control, ISupportInitialize
    {
        public readonly Collection<ChartArea> ChartAreas = new Collection<ChartArea>();
        public readonly Collection<Legend> Legends = new Collection<Legend>();
        public readonly Collection<Series> Series = new Collection<Series>();

        public Chart()
        {
            BackColor = Color.White;
            DoubleBuffered = true;
        }

        public void BeginInit()
        {
        }

        /// <summary>
        /// Hooks the points and strip lines to this chart, so that changing them redraws it
        /// </summary>
        public void EndInit()
        {
            // Points and strip lines invalidate the chart only once this has hooked them, so
            // changes made before EndInit do not redraw; the library chart redraws on any change
            // to its points.
            foreach (Series series in Series)
                series.Points.Chart = this;
            foreach (ChartArea area in ChartAreas)
                foreach (Axis axis in new Axis[] { area.AxisX, area.AxisY, area.AxisY2 })
                    foreach (StripLine line in axis.StripLines)
                        line.Chart = this;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (ChartAreas.Count == 0)
                return;
            Graphics g = e.Graphics;
            ChartArea area = ChartAreas[0];
            float legendWidth = 0;
            foreach (Series series in Series)
                legendWidth = Math.Max(legendWidth, g.MeasureString(series.Name, Font).Width);
            // The plot box is laid out at fixed pixel margins and the legend is drawn to its
            // right; the library chart also draws major grid lines and tick marks when
            // MajorGrid.Enabled and MajorTickMark.Enabled are true, flags this stub never reads.
            Rectangle plot = new Rectangle(60, 10, Width - 170 - (int)legendWidth, Height - 55);
            if (plot.Width <= 0 || plot.Height <= 0)
                return;
            g.DrawRectangle(Pens.Black, plot);

            Axis[] axes = { area.AxisX, area.AxisY, area.AxisY2 };
            double[] min = new double[3], max = new double[3];
            for (int a = 0; a < 3; a++)
            {
                Range(a, axes[a], out min[a], out max[a]);
                // With no Interval set, this stub always makes five equal steps and ignores
                // IntervalAutoMode.
                double step = axes[a].Interval > 0 ? axes[a].Interval : (max[a] - min[a]) / 5;
                for (double v = min[a]; v <= max[a] + step / 1000; v += step)
                {
                    string label = v.ToString("0.##");
                    if (a == 0)
                        g.DrawString(label, Font, Brushes.Black, Scale(v, min[0], max[0], plot.Left, plot.Right) - 8, plot.Bottom + 2);
                    else
                        g.DrawString(label, Font, Brushes.Black, a == 1 ? plot.Left - 35 : plot.Right + 3,
                            Scale(v, min[a], max[a], plot.Bottom, plot.Top) - 7);
                }
            }
            g.DrawString(area.AxisX.Title, Font, Brushes.Black, plot.Left + plot.Width / 2 - 20, plot.Bottom + 20);
            DrawTitle(g, area.AxisY.Title, 5, plot.Top + plot.Height / 2, -90);
            DrawTitle(g, area.AxisY2.Title, plot.Right + 65, plot.Top + plot.Height / 2, 90);

            g.SetClip(plot);
            for (int a = 1; a < 3; a++)
            {
                foreach (StripLine line in axes[a].StripLines)
                {
                    float y = Scale(line.IntervalOffset, min[a], max[a], plot.Bottom, plot.Top);
                    float h = line.Font.GetHeight(g);
                    // The strip line and its text are both drawn in BackColor, and StripWidth,
                    // BorderColor and BorderDashStyle are never read; in the library chart a strip
                    // with StripWidth 0 is drawn as a line in BorderColor with BorderDashStyle.
                    using (Pen pen = new Pen(line.BackColor))
                        g.DrawLine(pen, plot.Left, y, plot.Right, y);
                    using (Brush brush = new SolidBrush(line.BackColor))
                    using (StringFormat format = new StringFormat())
                    {
                        format.Alignment = line.TextAlignment;
                        RectangleF box = new RectangleF(plot.Left, line.TextLineAlignment == StringAlignment.Far ? y - h : y, plot.Width, h);
                        g.DrawString(line.Text, line.Font, brush, box, format);
                    }
                }
            }
            foreach (Series series in Series)
            {
                int a = AxisOf(series);
                if (series.Points.Count < 2)
                    continue;
                PointF[] points = new PointF[series.Points.Count];
                for (int i = 0; i < points.Length; i++)
                    points[i] = new PointF(Scale(series.Points[i].XValue, min[0], max[0], plot.Left, plot.Right),
                                           Scale(series.Points[i].YValues[0], min[a], max[a], plot.Bottom, plot.Top));
                using (Pen pen = new Pen(series.Color, series.BorderWidth))
                    g.DrawLines(pen, points);
            }
            g.ResetClip();

            // Legend
            for (int i = 0; i < Series.Count; i++)
            {
                int y = plot.Top + 10 + i * 20;
                using (Brush brush = new SolidBrush(Series[i].Color))
                    g.FillRectangle(brush, plot.Right + 75, y + 4, 20, 6);
                g.DrawString(Series[i].Name, Font, Brushes.Black, plot.Right + 100, y);
            }
        }

        /// <summary>
        /// A Y axis title, turned to run along the axis
        /// </summary>
        void DrawTitle(Graphics g, string title, float x, float y, float angle)
        {
            GraphicsState state = g.Save();
            g.TranslateTransform(x, y);
            g.RotateTransform(angle);
            using (StringFormat format = new StringFormat())
            {
                format.Alignment = StringAlignment.Center;
                g.DrawString(title, Font, Brushes.Black, 0, 0, format);
            }
            g.Restore(state);
        }

        /// <summary>
        /// An axis spans its Minimum to its Maximum; where they are not set, the range of its points
        /// </summary>
        void Range(int a, Axis axis, out double min, out double max)
        {
            min = double.MaxValue;
            max = double.MinValue;
            foreach (Series series in Series)
            {
                if (a == 0 || a == AxisOf(series))
                {
                    foreach (DataPoint point in series.Points)
                    {
                        double v = a == 0 ? point.XValue : point.YValues[0];
                        min = Math.Min(min, v);
                        max = Math.Max(max, v);
                    }
                }
            }
            if (!double.IsNaN(axis.Minimum))
                min = axis.Minimum;
            if (!double.IsNaN(axis.Maximum))
                max = axis.Maximum;
            if (min > max)
                min = max = 0;
            if (max == min)
                max = min + 1;
        }

        /// <summary>
        /// Index of a series' Y axis in OnPaint's axes: 1 for AxisY, 2 for AxisY2
        /// </summary>
        static int AxisOf(Series series)
        {
            return series.YAxisType == AxisType.Secondary ? 2 : 1;
        }

        static float Scale(double v, double min, double max, float from, float to)
        {
            return (float)(from + (v - min) / (max - min) * (to - from));
        }
    }

    public class ChartArea
    {
        public string Name;
        public readonly Axis AxisX = new Axis();
        public readonly Axis AxisY = new Axis();
        public readonly Axis AxisY2 = new Axis();
    }

    public class Axis
    {
        public string Title;
        public double Minimum = double.NaN;
        public double Maximum = double.NaN;
        public double Interval;
        public IntervalAutoMode IntervalAutoMode;
        public readonly Grid MajorGrid = new Grid();
        public readonly TickMark MajorTickMark = new TickMark();
        public readonly Collection<StripLine> StripLines = new Collection<StripLine>();
    }

    public class Grid
    {
        public bool Enabled = true;
    }

    public class TickMark
    {
        public bool Enabled = true;
    }

    public class StripLine
    {
        internal Chart Chart;
        double m_intervalOffset;
        string m_text;

        public Color BackColor;
        public Color BorderColor;
        public ChartDashStyle BorderDashStyle;
        public Font Font = SystemFonts.DefaultFont;
        public double StripWidth;
        public StringAlignment TextAlignment = StringAlignment.Far;
        public StringAlignment TextLineAlignment = StringAlignment.Near;

        public double IntervalOffset
        {
            get { return m_intervalOffset; }
            set { m_intervalOffset = value; Redraw(); }
        }

        public string Text
        {
            get { return m_text; }
            set { m_text = value; Redraw(); }
        }

        void Redraw()
        {
            if (Chart != null)
                Chart.Invalidate();
        }
    }

    public class Legend
    {
        public string Name;
    }

    public class Series
    {
        public string Name;
        public string ChartArea;
        public string Legend;
        public SeriesChartType ChartType;
        public Color Color;
        public int BorderWidth = 1;
        public AxisType YAxisType;
        public readonly DataPointCollection Points = new DataPointCollection();
    }

    public class DataPoint
    {
        public double XValue;
        public double[] YValues;

        public DataPoint(double xValue, double yValue)
        {
            XValue = xValue;
            YValues = new double[] { yValue };
        }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        internal Chart Chart;

        public void AddXY(double xValue, double yValue)
        {
            Add(new DataPoint(xValue, yValue));
        }

        protected override void InsertItem(int index, DataPoint item)
        {
            base.InsertItem(index, item);
            if (Chart != null)
                Chart.Invalidate();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            if (Chart != null)
                Chart.Invalidate();
        }
    }
}
