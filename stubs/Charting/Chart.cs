// Stands in for System.Windows.Forms.DataVisualization.Charting, which Mono lacks (its copy is hollow): the Chart control and its drawing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Threading;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// Only None and All exist in this stub, and any value but None smooths both lines and text;
    /// the real enum also has Text and Graphics, which smooth only one of the two.
    /// </summary>
    public enum AntiAliasingStyles { None = 0, All = 3 }
    /// <summary>
    /// This stub has only MoreThan and LessThan; the real CompareMethod also has Equal, NotEqual,
    /// MoreThanOrEqual and LessThanOrEqual.
    /// </summary>
    public enum CompareMethod { MoreThan, LessThan }
    /// <summary>
    /// This stub has only Nothing and Annotation; the real ChartElementType also names data points,
    /// axes, grid lines, legends, titles and the plot area.
    /// </summary>
    public enum ChartElementType { Nothing, Annotation }

    public class HitTestResult
    {
        public ChartElementType ChartElementType { get; internal set; }
        public object Object { get; internal set; }
    }

    public class NamedImage : ChartElement
    {
        public NamedImage(string name, Image image) { Name = name; Image = image; }
        public Image Image { get; set; }
    }

    public class NamedImagesCollection : ChartNamedElementCollection<NamedImage> { internal NamedImagesCollection() : base("NamedImage") { } }

    public class DataManipulator
    {
        readonly Chart chart;
        internal DataManipulator(Chart chart) { this.chart = chart; }

        /// <summary>Removes the points whose value ("X", or the first Y value) compares true with
        /// compareValue; the remaining points go to the output series (the same one replaces in place).</summary>
        public void Filter(CompareMethod compareMethod, double compareValue, string inputSeriesName, string outputSeriesName, string usingValue)
        {
            Series input = chart.Series[inputSeriesName], output = chart.Series[outputSeriesName];
            List<DataPoint> kept = new List<DataPoint>();
            foreach (DataPoint p in input.Points)
            {
                // Any usingValue other than "X" reads the first Y value in this stub; the real
                // Filter picks the named value, such as "Y2".
                double v = usingValue == "X" ? p.XValue : p.YValues[0];
                bool drop = compareMethod == CompareMethod.MoreThan ? v > compareValue : v < compareValue;
                if (!drop) kept.Add(p);
            }
            output.Points.Clear();
            foreach (DataPoint p in kept) output.Points.Add(p);
        }
    }

    public class Chart : Control
    {
        static int version;
        /// <summary>Called by every change to chart data or settings; each chart repaints on its next timer tick.</summary>
        internal static void Touch() { Interlocked.Increment(ref version); }

        static readonly Color[] palette = { Color.RoyalBlue, Color.DarkOrange, Color.Firebrick, Color.SeaGreen, Color.DarkViolet,
            Color.SaddleBrown, Color.DeepPink, Color.Teal, Color.Olive, Color.SlateGray, Color.Gold, Color.Navy };

        int paintedVersion = -1;
        /// <summary>
        /// Changes made through Touch reach the screen only on the next tick of this 100 ms timer;
        /// the real Chart invalidates itself when one of its properties changes.
        /// </summary>
        readonly Timer repaintTimer = new Timer { Interval = 100 };
        readonly ToolTip toolTip = new ToolTip();
        internal RectangleF plotArea;
        Annotation dragged;
        bool resizing, moved;
        PointF grabOffset, resizeFrom;
        Point downAt;

        public Chart()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            BackColor = Color.White;
            ChartAreas = new ChartAreaCollection(this);
            DataManipulator = new DataManipulator(this);
            repaintTimer.Tick += (s, e) => { if (paintedVersion != version) Invalidate(); };
        }

        public ChartAreaCollection ChartAreas { get; private set; }
        public SeriesCollection Series { get; } = new SeriesCollection();
        public AnnotationCollection Annotations { get; } = new AnnotationCollection();
        public NamedImagesCollection Images { get; } = new NamedImagesCollection();
        public DataManipulator DataManipulator { get; private set; }
        public AntiAliasingStyles AntiAliasing { get; set; } = AntiAliasingStyles.All;

        /// <summary>Raised, with the annotation as sender, when the mouse has moved or resized one.</summary>
        public event EventHandler AnnotationPositionChanged;

        /// <summary>Gives each series without a colour the palette colour of its position.</summary>
        public void ApplyPaletteColors()
        {
            // Colours come from this stub's own fixed list, indexed by series position; the real
            // method uses the colours of the chart's Palette setting.
            for (int i = 0; i < Series.Count; i++)
                if (Series[i].Color.IsEmpty) Series[i].Color = palette[i % palette.Length];
        }

        /// <summary>Writes the same picture as the screen, at the chart's current size.</summary>
        public void SaveImage(Stream imageStream, ImageFormat format)
        {
            using (Bitmap bmp = new Bitmap(Math.Max(Width, 1), Math.Max(Height, 1)))
            {
                using (Graphics g = Graphics.FromImage(bmp)) Render(g, bmp.Size);
                bmp.Save(imageStream, format);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // A partial paint (part of the chart uncovered) leaves the rest stale, so only a whole one counts.
            if (e.ClipRectangle.Contains(ClientRectangle)) paintedVersion = version;
            Render(e.Graphics, ClientSize);
            base.OnPaint(e);
        }

        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); repaintTimer.Start(); }
        protected override void OnHandleDestroyed(EventArgs e) { repaintTimer.Stop(); base.OnHandleDestroyed(e); }

        protected override void Dispose(bool disposing)
        {
            if (disposing) { repaintTimer.Dispose(); toolTip.Dispose(); }
            base.Dispose(disposing);
        }

        void Render(Graphics g, Size size)
        {
            g.Clear(BackColor);
            if (ChartAreas.Count == 0) return;
            bool smooth = AntiAliasing != AntiAliasingStyles.None;
            g.SmoothingMode = smooth ? SmoothingMode.AntiAlias : SmoothingMode.None;
            g.TextRenderingHint = smooth ? TextRenderingHint.AntiAlias : TextRenderingHint.SingleBitPerPixelGridFit;

            // Only the first chart area is laid out and drawn in this stub; the real Chart draws
            // every area in ChartAreas, and it also draws legends and titles, which this stub
            // lacks.
            ChartArea area = ChartAreas[0];
            area.RecalculateAxesScale();
            Axis ax = area.AxisX, ay = area.AxisY, ay2 = area.AxisY2;
            bool secondary = Series.Any(s => s.YAxisType == AxisType.Secondary);
            Font font = Font;
            float fh = font.GetHeight(g);

            double xStep = ax.LabelStep(size.Width / 110), yStep = ay.LabelStep(size.Height / 50), y2Step = ay2.LabelStep(size.Height / 50);
            float yw = LabelWidth(g, ay, yStep), y2w = secondary ? LabelWidth(g, ay2, y2Step) : 0, xw = LabelWidth(g, ax, xStep);
            float left = 6 + (ay.Title.Length > 0 ? fh + 4 : 0) + yw + ay.MajorTickMark.Size + 3;
            float right = secondary ? 6 + (ay2.Title.Length > 0 ? fh + 4 : 0) + y2w + ay2.MajorTickMark.Size + 3 : 6 + xw / 2;
            float top = 6 + fh / 2;
            float bottom = 6 + (ax.Title.Length > 0 ? fh + 4 : 0) + fh + ax.MajorTickMark.Size + 3;
            RectangleF plot = plotArea = new RectangleF(left, top, size.Width - left - right, size.Height - top - bottom);
            if (plot.Width < 10 || plot.Height < 10) return;
            ax.p0 = plot.Left; ax.p1 = plot.Right;
            ay.p0 = ay2.p0 = plot.Bottom; ay.p1 = ay2.p1 = plot.Top;

            DrawScale(g, ax, xStep, plot, font, 0);
            DrawScale(g, ay, yStep, plot, font, 1);
            if (secondary) DrawScale(g, ay2, y2Step, plot, font, 2);

            GraphicsState state = g.Save();
            g.SetClip(plot);
            // Each series is drawn as a polyline with markers in this stub, whatever its
            // ChartType; the real Chart draws each series in the style its ChartType names.
            for (int i = 0; i < Series.Count; i++) DrawSeries(g, Series[i], palette[i % palette.Length], ax, Series[i].YAxisType == AxisType.Secondary ? ay2 : ay, plot);
            g.Restore(state);
            using (Pen p = new Pen(Color.Black)) g.DrawRectangle(p, plot.X, plot.Y, plot.Width, plot.Height);

            foreach (Annotation a in Annotations)
            {
                if (!a.Visible) continue;
                RectangleF? box = a.Bounds(g, this, area, size);
                if (box == null) continue;
                RectangleF r = box.Value;
                state = g.Save();
                if (!string.IsNullOrEmpty(a.ClipToChartArea) && a.ClipToChartArea != "NotSet") g.SetClip(plot);
                a.Paint(g, this, r, plot);
                if (a.IsSelected && !(a is LineAnnotation))
                    foreach (PointF c in new[] { r.Location, new PointF(r.Right, r.Top), new PointF(r.Left, r.Bottom), new PointF(r.Right, r.Bottom) })
                        g.FillRectangle(Brushes.Black, c.X - 3, c.Y - 3, 6, 6);
                g.Restore(state);
            }
        }

        float LabelWidth(Graphics g, Axis a, double step)
        {
            float w = 0;
            foreach (double v in a.Marks(step)) w = Math.Max(w, g.MeasureString(a.Label(v), Font).Width);
            return w;
        }

        /// <summary>Grid lines, tick marks, labels and title of one axis; side 0 = bottom, 1 = left, 2 = right.</summary>
        void DrawScale(Graphics g, Axis a, double labelStep, RectangleF plot, Font font, int side)
        {
            double major = a.MajorTickMark.Interval > 0 ? a.MajorTickMark.Interval : labelStep;
            double minor = a.MinorTickMark.Interval > 0 ? a.MinorTickMark.Interval : major / 5;
            if (a.MajorGrid.Enabled)
                using (Pen p = new Pen(Color.Black, a.MajorGrid.LineWidth))
                    foreach (double v in a.Marks(a.MajorGrid.Interval > 0 ? a.MajorGrid.Interval : labelStep))
                    {
                        float q = (float)a.ValueToPixelPosition(v);
                        if (side == 0) g.DrawLine(p, q, plot.Top, q, plot.Bottom); else g.DrawLine(p, plot.Left, q, plot.Right, q);
                    }
            TickMark[] ticks = { a.MinorTickMark, a.MajorTickMark };
            double[] tickSteps = { minor, major };
            for (int k = 0; k < 2; k++)
            {
                if (!ticks[k].Enabled) continue;
                float len = ticks[k].Size;
                using (Pen p = new Pen(Color.Black, ticks[k].LineWidth))
                    foreach (double v in a.Marks(tickSteps[k]))
                    {
                        float q = (float)a.ValueToPixelPosition(v);
                        if (side == 0) g.DrawLine(p, q, plot.Bottom, q, plot.Bottom + len);
                        else if (side == 1) g.DrawLine(p, plot.Left - len, q, plot.Left, q);
                        else g.DrawLine(p, plot.Right, q, plot.Right + len, q);
                    }
            }
            float gap = a.MajorTickMark.Size + 3, fh = font.GetHeight(g), far = 0;
            using (StringFormat f = new StringFormat())
            {
                f.Alignment = side == 0 ? StringAlignment.Center : side == 1 ? StringAlignment.Far : StringAlignment.Near;
                f.LineAlignment = side == 0 ? StringAlignment.Near : StringAlignment.Center;
                foreach (double v in a.Marks(labelStep))
                {
                    string s = a.Label(v);
                    float q = (float)a.ValueToPixelPosition(v);
                    far = Math.Max(far, side == 0 ? fh : g.MeasureString(s, font).Width);
                    if (side == 0) g.DrawString(s, font, Brushes.Black, q, plot.Bottom + gap, f);
                    else if (side == 1) g.DrawString(s, font, Brushes.Black, plot.Left - gap, q, f);
                    else g.DrawString(s, font, Brushes.Black, plot.Right + gap, q, f);
                }
                if (a.Title.Length == 0) return;
                f.Alignment = StringAlignment.Center;
                f.LineAlignment = StringAlignment.Far;
                GraphicsState state = g.Save();
                if (side == 0) { f.LineAlignment = StringAlignment.Near; g.DrawString(a.Title, font, Brushes.Black, plot.Left + plot.Width / 2, plot.Bottom + gap + far + 4, f); }
                else
                {
                    g.TranslateTransform(side == 1 ? plot.Left - gap - far - 4 : plot.Right + gap + far + 4, plot.Top + plot.Height / 2);
                    g.RotateTransform(side == 1 ? -90 : 90);
                    g.DrawString(a.Title, font, Brushes.Black, 0, 0, f);
                }
                g.Restore(state);
            }
        }

        static void DrawSeries(Graphics g, Series s, Color fallback, Axis ax, Axis ay, RectangleF plot)
        {
            Color color = s.Color.IsEmpty ? fallback : s.Color;
            List<PointF> line = new List<PointF>();
            using (Pen pen = new Pen(color))
            {
                foreach (DataPoint p in s.Points)
                {
                    if (double.IsNaN(p.XValue) || double.IsNaN(p.YValues[0])) continue;
                    line.Add(new PointF(Clamp(ax.ValueToPixelPosition(p.XValue)), Clamp(ay.ValueToPixelPosition(p.YValues[0]))));
                }
                if (line.Count > 1) g.DrawLines(pen, line.ToArray());
            }
            int i = 0;
            plot.Inflate(1, 1);
            foreach (DataPoint p in s.Points)
            {
                if (double.IsNaN(p.XValue) || double.IsNaN(p.YValues[0])) continue;
                PointF at = line[i++];
                MarkerStyle style = p.MarkerStyle;
                if (style == MarkerStyle.None || !plot.Contains(at)) continue;
                Color c = p.MarkerColor.IsEmpty ? color : p.MarkerColor;
                float size = p.MarkerSize, r = size / 2f;
                using (Brush b = new SolidBrush(c))
                    switch (style)
                    {
                        case MarkerStyle.Circle: g.FillEllipse(b, at.X - r, at.Y - r, size, size); break;
                        case MarkerStyle.Triangle: g.FillPolygon(b, new[] { new PointF(at.X, at.Y - r), new PointF(at.X + r, at.Y + r), new PointF(at.X - r, at.Y + r) }); break;
                        case MarkerStyle.Cross:
                            g.FillRectangle(b, at.X - r, at.Y - size / 6, size, size / 3);
                            g.FillRectangle(b, at.X - size / 6, at.Y - r, size / 3, size);
                            break;
                    }
            }
        }

        static float Clamp(double v) { return (float)Math.Max(-1e5, Math.Min(1e5, v)); }

        // ---- mouse: select, move and resize annotations; tooltips ----

        Annotation HitTestAnnotation(Point pt, out RectangleF box)
        {
            box = RectangleF.Empty;
            if (ChartAreas.Count == 0) return null;
            using (Graphics g = CreateGraphics())
                for (int i = Annotations.Count - 1; i >= 0; i--)
                {
                    Annotation a = Annotations[i];
                    if (!a.Visible) continue;
                    RectangleF? r = a.Bounds(g, this, ChartAreas[0], ClientSize);
                    if (r == null) continue;
                    RectangleF hit = r.Value;
                    hit.Inflate(4, 4);
                    if (hit.Contains(pt)) { box = r.Value; return a; }
                }
            return null;
        }

        /// <summary>Finds the annotation under a pixel of the chart (the topmost one).</summary>
        public HitTestResult HitTest(int x, int y)
        {
            RectangleF r;
            // Only annotations are found here, so a click on a data point, an axis or the plot
            // area gives Nothing; the real HitTest reports those elements too.
            Annotation a = HitTestAnnotation(new Point(x, y), out r);
            return new HitTestResult { ChartElementType = a == null ? ChartElementType.Nothing : ChartElementType.Annotation, Object = a };
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left) return;
            RectangleF r;
            Annotation a = HitTestAnnotation(e.Location, out r);
            if (a != null && !(a.AllowSelecting || a.AllowMoving || a.AllowResizing)) a = null;
            foreach (Annotation n in Annotations) n.IsSelected = n == a && a.AllowSelecting;
            Invalidate();
            if (a == null) return;
            resizing = a.AllowResizing && Math.Abs(e.X - r.Right) <= 5 && Math.Abs(e.Y - r.Bottom) <= 5;
            if (!resizing && !a.AllowMoving) return;
            dragged = a;
            moved = false;
            grabOffset = new PointF(e.X - (r.X + r.Width / 2), e.Y - r.Bottom);
            resizeFrom = r.Location;
            downAt = e.Location;
            Capture = true;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragged == null)
            {
                RectangleF r;
                Annotation a = HitTestAnnotation(e.Location, out r);
                string tip = a == null ? "" : a.ToolTip;
                if (toolTip.GetToolTip(this) != tip) toolTip.SetToolTip(this, tip);
                return;
            }
            if (!moved && e.Location == downAt) return;
            ChartArea area = ChartAreas[0];
            double x = dragged.X, y = dragged.Y;
            if (resizing)
            {
                // The top left corner stays; the bottom right corner follows the mouse.
                float w = Math.Max(8, e.X - resizeFrom.X), h = Math.Max(8, e.Y - resizeFrom.Y);
                dragged.Width = w * 100.0 / ClientSize.Width;
                dragged.Height = h * 100.0 / ClientSize.Height;
                dragged.MoveTo(area, new PointF(resizeFrom.X + w / 2, resizeFrom.Y + h), ref x, ref y);
                dragged.X = x;
                dragged.Y = y;
                moved = true;
                return;
            }
            dragged.MoveTo(area, new PointF(e.X - grabOffset.X, e.Y - grabOffset.Y), ref x, ref y);
            dragged.X = x;
            dragged.Y = y;
            moved = true;
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (dragged == null) return;
            Annotation a = dragged;
            dragged = null;
            Capture = false;
            if (moved && AnnotationPositionChanged != null) AnnotationPositionChanged(a, EventArgs.Empty);
        }
    }
}
