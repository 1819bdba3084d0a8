// Stands in for System.Windows.Forms.DataVisualization.Charting, which Mono lacks (its copy is hollow): annotations.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// Only Solid and Dash exist in this stub, and Solid is the zero value; the real ChartDashStyle
    /// starts at NotSet and also has DashDot, DashDotDot and Dot.
    /// </summary>
    public enum ChartDashStyle { Solid, Dash }

    public class AnnotationCollection : ChartNamedElementCollection<Annotation> { internal AnnotationCollection() : base("Annotation") { } }

    /// <summary>An annotation sits at data coordinates: X/Y once set, else the anchor point's values.
    /// Width/Height are percentages of the chart's size; NaN sizes it to its content.</summary>
    public abstract class Annotation : ChartElement
    {
        double x = double.NaN, y = double.NaN, width = double.NaN, height = double.NaN;
        DataPoint anchor;
        Color lineColor = Color.Black, foreColor = Color.Black, backColor = Color.Empty;
        int lineWidth = 1;
        ChartDashStyle lineDashStyle = ChartDashStyle.Solid;
        bool visible = true;
        public double X { get { return x; } set { Set(ref x, value); } }
        public double Y { get { return y; } set { Set(ref y, value); } }
        public double Width { get { return width; } set { Set(ref width, value); } }
        public double Height { get { return height; } set { Set(ref height, value); } }
        public DataPoint AnchorDataPoint { get { return anchor; } set { Set(ref anchor, value); } }
        public void SetAnchor(DataPoint dataPoint) { AnchorDataPoint = dataPoint; }
        public Axis AxisX { get; set; }
        public Axis AxisY { get; set; }
        public string ClipToChartArea { get; set; } = "NotSet";
        public Color LineColor { get { return lineColor; } set { Set(ref lineColor, value); } }
        public int LineWidth { get { return lineWidth; } set { Set(ref lineWidth, value); } }
        public ChartDashStyle LineDashStyle { get { return lineDashStyle; } set { Set(ref lineDashStyle, value); } }
        public Color ForeColor { get { return foreColor; } set { Set(ref foreColor, value); } }
        public Color BackColor { get { return backColor; } set { Set(ref backColor, value); } }
        public Font Font { get; set; } = Control.DefaultFont;
        public ContentAlignment Alignment { get; set; } = ContentAlignment.MiddleCenter;
        public string ToolTip { get; set; } = "";
        public bool AllowMoving { get; set; }
        public bool AllowSelecting { get; set; }
        public bool AllowResizing { get; set; }
        public bool Visible { get { return visible; } set { Set(ref visible, value); } }
        internal bool IsSelected;

        internal Axis XAxis(ChartArea area) { return AxisX ?? area.AxisX; }
        internal Axis YAxis(ChartArea area)
        {
            if (AxisY != null) return AxisY;
            return anchor != null && anchor.series != null && anchor.series.YAxisType == AxisType.Secondary ? area.AxisY2 : area.AxisY;
        }
        internal double PosX { get { return !double.IsNaN(x) || anchor == null ? x : anchor.XValue; } }
        internal double PosY { get { return !double.IsNaN(y) || anchor == null ? y : anchor.YValues[0]; } }

        /// <summary>Size in pixels of the content when Width/Height are not set.</summary>
        internal virtual SizeF ContentSize(Graphics g, Chart chart) { return new SizeF(20, 20); }

        /// <summary>The box in pixels: its bottom centre on the position point. Null when not placed
        /// or when the point lies outside the axes' range (hidden).</summary>
        internal virtual RectangleF? Bounds(Graphics g, Chart chart, ChartArea area, Size size)
        {
            Axis ax = XAxis(area), ay = YAxis(area);
            double px = PosX, py = PosY;
            if (double.IsNaN(px) || double.IsNaN(py) || px < ax.lo || px > ax.hi || py < ay.lo || py > ay.hi) return null;
            SizeF c = double.IsNaN(width) || double.IsNaN(height) ? ContentSize(g, chart) : SizeF.Empty;
            float w = double.IsNaN(width) ? c.Width : (float)(width * size.Width / 100);
            float h = double.IsNaN(height) ? c.Height : (float)(height * size.Height / 100);
            float cx = (float)ax.ValueToPixelPosition(px), by = (float)ay.ValueToPixelPosition(py);
            return new RectangleF(cx - w / 2, by - h, w, h);
        }

        internal abstract void Paint(Graphics g, Chart chart, RectangleF r, RectangleF plot);

        /// <summary>Drags the annotation so its box's bottom centre lands on pixel p.</summary>
        internal virtual void MoveTo(ChartArea area, PointF p, ref double newX, ref double newY)
        {
            newX = XAxis(area).PixelPositionToValue(p.X);
            newY = YAxis(area).PixelPositionToValue(p.Y);
        }

        internal static Pen MakePen(Color c, int width, ChartDashStyle dash)
        {
            Pen pen = new Pen(c, width);
            if (dash == ChartDashStyle.Dash) pen.DashStyle = DashStyle.Dash;
            return pen;
        }
        internal static bool Shows(Color c) { return !c.IsEmpty && c.A > 0; }
    }

    public class RectangleAnnotation : Annotation
    {
        string text = "";
        public string Text { get { return text; } set { Set(ref text, value); } }

        internal override SizeF ContentSize(Graphics g, Chart chart)
        {
            SizeF s = g.MeasureString(text.Length == 0 ? " " : text, Font);
            return new SizeF(s.Width + 6, s.Height + 4);
        }

        internal override void Paint(Graphics g, Chart chart, RectangleF r, RectangleF plot)
        {
            if (Shows(BackColor)) using (Brush b = new SolidBrush(BackColor)) g.FillRectangle(b, r);
            if (Shows(LineColor) && LineWidth > 0) using (Pen p = MakePen(LineColor, LineWidth, LineDashStyle)) g.DrawRectangle(p, r.X, r.Y, r.Width, r.Height);
            int a = (int)Alignment;
            using (StringFormat f = new StringFormat())
            using (Brush b = new SolidBrush(ForeColor))
            {
                f.Alignment = (a & 0x111) != 0 ? StringAlignment.Near : (a & 0x222) != 0 ? StringAlignment.Center : StringAlignment.Far;
                f.LineAlignment = a < 0x10 ? StringAlignment.Near : a < 0x100 ? StringAlignment.Center : StringAlignment.Far;
                g.DrawString(text, Font, b, r, f);
            }
        }
    }

    /// <summary>Draws the chart's NamedImage of the given name.</summary>
    public class ImageAnnotation : Annotation
    {
        string image = "";
        public string Image { get { return image; } set { Set(ref image, value); } }
        /// <summary>
        /// Only names in chart.Images are looked up in this stub, and any other name draws nothing;
        /// the real ImageAnnotation.Image can also be an image file path.
        /// </summary>
        Image Picture(Chart chart) { NamedImage n = chart.Images.FindByName(image); return n == null ? null : n.Image; }

        internal override SizeF ContentSize(Graphics g, Chart chart)
        {
            Image i = Picture(chart);
            return i == null ? new SizeF(20, 20) : new SizeF(i.Width, i.Height);
        }

        internal override void Paint(Graphics g, Chart chart, RectangleF r, RectangleF plot)
        {
            if (Shows(BackColor)) using (Brush b = new SolidBrush(BackColor)) g.FillRectangle(b, r);
            Image i = Picture(chart);
            if (i != null) g.DrawImage(i, r);
        }
    }

    public abstract class LineAnnotation : Annotation
    {
        bool isInfinitive;
        /// <summary>Infinitive lines run across the whole plot area.</summary>
        public bool IsInfinitive { get { return isInfinitive; } set { Set(ref isInfinitive, value); } }
        internal abstract bool IsVertical { get; }

        internal override RectangleF? Bounds(Graphics g, Chart chart, ChartArea area, Size size)
        {
            Axis ax = XAxis(area), ay = YAxis(area);
            double v = IsVertical ? PosX : PosY;
            Axis a = IsVertical ? ax : ay;
            if (double.IsNaN(v) || v < a.lo || v > a.hi) return null;
            float pos = (float)a.ValueToPixelPosition(v);
            RectangleF plot = chart.plotArea;
            double len = IsVertical ? Height : Width;
            if (IsVertical)
            {
                if (IsInfinitive || double.IsNaN(len) || double.IsNaN(PosY)) return new RectangleF(pos, plot.Top, 0, plot.Height);
                float h = (float)(len * size.Height / 100), y0 = (float)ay.ValueToPixelPosition(PosY);
                return new RectangleF(pos, Math.Min(y0, y0 - h), 0, Math.Abs(h));
            }
            if (IsInfinitive || double.IsNaN(len) || double.IsNaN(PosX)) return new RectangleF(plot.Left, pos, plot.Width, 0);
            float w = (float)(len * size.Width / 100), x0 = (float)ax.ValueToPixelPosition(PosX);
            return new RectangleF(Math.Min(x0, x0 + w), pos, Math.Abs(w), 0);
        }

        internal override void Paint(Graphics g, Chart chart, RectangleF r, RectangleF plot)
        {
            if (!Shows(LineColor) || LineWidth <= 0) return;
            using (Pen p = MakePen(LineColor, LineWidth, LineDashStyle)) g.DrawLine(p, r.Left, r.Top, r.Right, r.Bottom);
        }

        internal override void MoveTo(ChartArea area, PointF p, ref double newX, ref double newY)
        {
            if (IsVertical) newX = XAxis(area).PixelPositionToValue(p.X);
            else newY = YAxis(area).PixelPositionToValue(p.Y);
        }
    }

    public class VerticalLineAnnotation : LineAnnotation { internal override bool IsVertical { get { return true; } } }
    public class HorizontalLineAnnotation : LineAnnotation { internal override bool IsVertical { get { return false; } } }
}
