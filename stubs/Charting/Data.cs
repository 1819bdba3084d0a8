// Stands in for System.Windows.Forms.DataVisualization.Charting, which Mono lacks (its copy is hollow): series, points, areas, axes.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum AxisType { Primary, Secondary }
    public enum MarkerStyle { None, Circle, Triangle, Cross }
    /// <summary>
    /// Line is the only chart type in this stub; the real SeriesChartType has many more, such as
    /// Column, Bar, Area and Pie.
    /// </summary>
    public enum SeriesChartType { Line }
    public enum ChartValueType { DateTime }

    /// <summary>Every setter that changes the picture calls Chart.Touch, so the charts repaint.</summary>
    public abstract class ChartElement
    {
        public string Name { get { return name; } set { Set(ref name, value); } }
        string name = "";
        protected void Set<T>(ref T field, T value) { field = value; Chart.Touch(); }
    }

    /// <summary>A list indexable by position and by name; an unnamed item gets the first free name prefix+N.</summary>
    public class ChartNamedElementCollection<T> : Collection<T> where T : ChartElement
    {
        readonly string prefix;
        internal ChartNamedElementCollection(string prefix) { this.prefix = prefix; }
        public T this[string name]
        {
            get { T t = FindByName(name); if (t == null) throw new ArgumentException("No element named '" + name + "'."); return t; }
        }
        internal T FindByName(string name) { return this.FirstOrDefault(e => e.Name == name); }
        protected override void InsertItem(int index, T item)
        {
            if (string.IsNullOrEmpty(item.Name))
            {
                int n = 1;
                while (FindByName(prefix + n) != null) n++;
                item.Name = prefix + n;
            }
            else if (FindByName(item.Name) != null)
                throw new ArgumentException("An element named '" + item.Name + "' already exists.");
            base.InsertItem(index, item);
            Chart.Touch();
        }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Chart.Touch(); }
        protected override void ClearItems() { base.ClearItems(); Chart.Touch(); }
    }

    public class SeriesCollection : ChartNamedElementCollection<Series> { internal SeriesCollection() : base("Series") { } }

    public class ChartAreaCollection : ChartNamedElementCollection<ChartArea>
    {
        readonly Chart chart;
        internal ChartAreaCollection(Chart chart) : base("ChartArea") { this.chart = chart; }
        protected override void InsertItem(int index, ChartArea item) { item.chart = chart; base.InsertItem(index, item); }
    }

    public class Series : ChartElement
    {
        public Series() { Points = new DataPointCollection(this); }
        public DataPointCollection Points { get; private set; }
        public Color Color { get { return color; } set { Set(ref color, value); } }
        public MarkerStyle MarkerStyle { get { return markerStyle; } set { Set(ref markerStyle, value); } }
        public AxisType YAxisType { get { return yAxisType; } set { Set(ref yAxisType, value); } }
        public SeriesChartType ChartType { get { return chartType; } set { Set(ref chartType, value); } }
        public ChartValueType XValueType { get; set; }
        /// <summary>
        /// Stored but never read in this stub; the real Series applies the properties listed in
        /// this string when it draws.
        /// </summary>
        public string CustomProperties { get; set; } = "";
        Color color = Color.Empty;
        MarkerStyle markerStyle;
        AxisType yAxisType;
        SeriesChartType chartType;
    }

    public class DataPoint
    {
        public DataPoint() { }
        public DataPoint(double xValue, double yValue) { XValue = xValue; YValues[0] = yValue; }
        internal Series series;
        public double XValue { get { return x; } set { x = value; Chart.Touch(); } }
        double x;
        public double[] YValues { get { return y; } }
        double[] y = new double[1];
        // An unset marker style follows the series the point belongs to; an unset colour draws in the series colour.
        public MarkerStyle MarkerStyle { get { return markerStyle ?? (series != null ? series.MarkerStyle : MarkerStyle.None); } set { markerStyle = value; Chart.Touch(); } }
        public int MarkerSize { get { return markerSize; } set { markerSize = value; Chart.Touch(); } }
        public Color MarkerColor { get { return markerColor; } set { markerColor = value; Chart.Touch(); } }
        MarkerStyle? markerStyle; int markerSize = 5; Color markerColor = Color.Empty;
        /// <summary>
        /// Only double values are taken here, and the given array itself becomes YValues; the real
        /// SetValueXY takes objects, such as DateTime values, and converts them.
        /// </summary>
        public void SetValueXY(double xValue, params double[] yValue) { x = xValue; y = yValue; Chart.Touch(); }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        readonly Series series;
        internal DataPointCollection(Series series) { this.series = series; }
        public DataPoint FindMaxByValue() { return Find((a, b) => a > b); }
        public DataPoint FindMinByValue() { return Find((a, b) => a < b); }
        DataPoint Find(Func<double, double, bool> better)
        {
            DataPoint found = null;
            foreach (DataPoint p in this)
                if (found == null || better(p.YValues[0], found.YValues[0])) found = p;
            return found;
        }
        protected override void InsertItem(int index, DataPoint item) { item.series = series; base.InsertItem(index, item); Chart.Touch(); }
        protected override void SetItem(int index, DataPoint item) { item.series = series; base.SetItem(index, item); Chart.Touch(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Chart.Touch(); }
        protected override void ClearItems() { base.ClearItems(); Chart.Touch(); }
    }

    public class ChartArea : ChartElement
    {
        internal Chart chart;
        public ChartArea() { AxisX = new Axis(true); AxisY = new Axis(false); AxisY2 = new Axis(false); }
        public Axis AxisX { get; private set; }
        public Axis AxisY { get; private set; }
        public Axis AxisY2 { get; private set; }

        /// <summary>Axes left on auto (NaN) take their limits from the data: X from all series, Y from the
        /// primary series, Y2 from the secondary ones.</summary>
        public void RecalculateAxesScale()
        {
            double[] r = { double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN };
            if (chart != null)
                foreach (Series s in chart.Series)
                    foreach (DataPoint p in s.Points)
                    {
                        if (double.IsNaN(p.XValue) || double.IsNaN(p.YValues[0])) continue;
                        Widen(r, 0, p.XValue);
                        Widen(r, s.YAxisType == AxisType.Secondary ? 4 : 2, p.YValues[0]);
                    }
            AxisX.Fit(r[0], r[1]);
            AxisY.Fit(r[2], r[3]);
            AxisY2.Fit(r[4], r[5]);
        }
        static void Widen(double[] r, int i, double v)
        {
            if (!(v >= r[i])) r[i] = v;
            if (!(v <= r[i + 1])) r[i + 1] = v;
        }
    }

    public class LabelStyle { public string Format { get { return format; } set { format = value; Chart.Touch(); } } string format = ""; }
    public class AxisScrollBar { public bool Enabled { get; set; } = true; }

    public class Grid
    {
        internal Grid(bool enabled) { this.enabled = enabled; }
        bool enabled; double interval; int lineWidth = 1;
        public bool Enabled { get { return enabled; } set { enabled = value; Chart.Touch(); } }
        public double Interval { get { return interval; } set { interval = value; Chart.Touch(); } }
        public int LineWidth { get { return lineWidth; } set { lineWidth = value; Chart.Touch(); } }
    }

    public class TickMark : Grid
    {
        internal TickMark(bool enabled, float size) : base(enabled) { this.size = size; }
        float size;
        /// <summary>Length of the tick outside the plot area, in pixels.</summary>
        public float Size { get { return size; } set { size = value; Chart.Touch(); } }
    }

    public class Axis
    {
        internal Axis(bool isX) { this.isX = isX; }
        internal readonly bool isX;
        double min = double.NaN, max = double.NaN, interval;
        double autoMin = double.NaN, autoMax = double.NaN;
        string title = "";
        // The scale of the last layout: value lo..hi drawn from pixel p0 to p1.
        internal double lo = 0, hi = 1, p0 = 0, p1 = 1;

        /// <summary>NaN means automatic; reading it then gives the limit last taken from the data.</summary>
        public double Minimum { get { return double.IsNaN(min) ? autoMin : min; } set { min = value; Chart.Touch(); } }
        public double Maximum { get { return double.IsNaN(max) ? autoMax : max; } set { max = value; Chart.Touch(); } }
        /// <summary>0 means automatic.</summary>
        public double Interval { get { return interval; } set { interval = value; Chart.Touch(); } }
        public string Title { get { return title; } set { title = value; Chart.Touch(); } }
        public LabelStyle LabelStyle { get; } = new LabelStyle();
        public Grid MajorGrid { get; } = new Grid(true);
        /// <summary>
        /// The tick length here is 5 pixels; the real TickMark.Size is a percentage of the chart
        /// area, with a default of 1.
        /// </summary>
        public TickMark MajorTickMark { get; } = new TickMark(true, 5);
        public TickMark MinorTickMark { get; } = new TickMark(false, 3);
        public AxisScrollBar ScrollBar { get; } = new AxisScrollBar();

        internal double ValueToPixelPosition(double value) { return p0 + (value - lo) / (hi - lo) * (p1 - p0); }
        internal double PixelPositionToValue(double position) { return lo + (position - p0) / (p1 - p0) * (hi - lo); }

        internal void Fit(double dataMin, double dataMax)
        {
            double a = double.IsNaN(min) ? dataMin : min, b = double.IsNaN(max) ? dataMax : max;
            if (double.IsNaN(a)) a = double.IsNaN(b) ? 0 : b - 1;
            if (double.IsNaN(b)) b = a + 1;
            if (!(b > a))
            {
                if (double.IsNaN(min) && double.IsNaN(max)) { a -= 1; b += 1; }
                else if (double.IsNaN(min)) a = b - 1;
                else b = a + 1;
            }
            lo = autoMin = a;
            hi = autoMax = b;
        }

        static readonly double[] seconds = { 1, 2, 5, 10, 15, 30, 60, 120, 300, 600, 900, 1800, 3600, 7200, 10800, 21600, 43200, 86400 };

        /// <summary>Label step: the set Interval, else a round step giving about 'count' labels
        /// (round times of day on the X axis, whose values are OLE Automation dates).</summary>
        internal double LabelStep(int count)
        {
            if (interval > 0) return interval;
            double raw = (hi - lo) / Math.Max(count, 2);
            if (isX)
                foreach (double s in seconds)
                    if (s / 86400 >= raw) return s / 86400;
            double mag = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            foreach (double f in new[] { 1.0, 2, 5, 10 })
                if (f * mag >= raw) return f * mag;
            return 10 * mag;
        }

        /// <summary>Positions lo..hi at the given step: from Minimum when the Interval is set,
        /// else at whole multiples of the step.</summary>
        internal List<double> Marks(double step)
        {
            List<double> marks = new List<double>();
            if (!(step > 0) || (hi - lo) / step > 2000) return marks;
            double start = interval > 0 ? lo : Math.Ceiling(lo / step - 1e-9) * step;
            for (int i = 0; start + i * step <= hi + step * 1e-9; i++) marks.Add(start + i * step);
            return marks;
        }

        internal string Label(double v)
        {
            if (isX)
            {
                // In this stub the X axis always labels its values as OLE Automation dates, shown
                // as times by default, whatever the series' XValueType; the real Axis formats its
                // labels by that value type.
                if (v < -657434 || v > 2958465) return "";
                return DateTime.FromOADate(v).ToString(string.IsNullOrEmpty(LabelStyle.Format) ? "T" : LabelStyle.Format);
            }
            return Math.Round(v, 9).ToString(LabelStyle.Format);
        }
    }
}
