// Stand-in for Microsoft.Reporting.WinForms.ReportViewer (the report viewer control): RefreshReport draws the local
// report's pages (the same content its PDF rendering holds) and shows them in a scrolling panel, with Print and
// Export (PDF) buttons.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    public enum DisplayMode { Normal, PrintLayout }

    public enum ZoomMode { Percent, PageWidth, FullPage }

    public sealed class ServerReport
    {
        public string BearerToken { get; set; }
    }

    public class ReportViewer : UserControl
    {
        private readonly ToolStrip toolStrip = new ToolStrip();
        private readonly ToolStripButton printButton = new ToolStripButton("Print...");
        private readonly ToolStripButton exportButton = new ToolStripButton("Export to PDF...");
        private readonly Panel pagePanel = new Panel();
        private ReportContent content;
        private DisplayMode displayMode = DisplayMode.Normal;
        private ZoomMode zoomMode = ZoomMode.Percent;
        private bool showExportButton = true;

        public ReportViewer()
        {
            LocalReport = new LocalReport();
            ServerReport = new ServerReport();
            pagePanel.Dock = DockStyle.Fill;
            pagePanel.AutoScroll = true;
            pagePanel.BackColor = SystemColors.ControlDark;
            pagePanel.Resize += (sender, e) => LayoutPages();
            printButton.Click += printButton_Click;
            exportButton.Click += exportButton_Click;
            toolStrip.Items.AddRange(new ToolStripItem[] { printButton, exportButton });
            Controls.Add(pagePanel);
            Controls.Add(toolStrip);
        }

        public LocalReport LocalReport { get; }
        public ServerReport ServerReport { get; }
        /// <summary>
        /// ProcessingMode is only stored here: RefreshReport always processes LocalReport, whereas
        /// the real control renders ServerReport when the mode is Remote.
        /// </summary>
        public ProcessingMode ProcessingMode { get; set; }
        /// <summary>
        /// ShowBackButton and the four flags after it are only stored, since this toolbar holds
        /// just Print and Export; in the real control each one shows or hides its toolbar item.
        /// </summary>
        public bool ShowBackButton { get; set; }
        public bool ShowFindControls { get; set; }
        public bool ShowPageNavigationControls { get; set; }
        public bool ShowRefreshButton { get; set; }
        public bool ShowStopButton { get; set; }

        public bool ShowExportButton
        {
            get { return showExportButton; }
            set { showExportButton = value; exportButton.Available = value; }
        }

        /// <summary>
        /// Percent always shows pages at their drawn size, since there is no ZoomPercent here; the
        /// real control scales the page by its ZoomPercent property.
        /// </summary>
        public ZoomMode ZoomMode
        {
            get { return zoomMode; }
            set { zoomMode = value; LayoutPages(); }
        }

        public DisplayMode DisplayMode { get { return displayMode; } }

        /// <summary>PrintLayout shows the pages apart on the grey background; Normal runs them together.</summary>
        public void SetDisplayMode(DisplayMode mode)
        {
            displayMode = mode;
            LayoutPages();
        }

        /// <summary>Processes the report and shows its pages; a processing error is shown in place of the report.</summary>
        public void RefreshReport()
        {
            // Processing and drawing run synchronously on the calling thread, so the pages are in
            // place when the call returns; the real control processes in the background and raises
            // RenderingComplete when it is done.
            foreach (System.Windows.Forms.Control old in pagePanel.Controls.Cast<System.Windows.Forms.Control>().ToList())
            {
                PictureBox box = old as PictureBox;
                if (box != null && box.Image != null)
                    box.Image.Dispose();
                old.Dispose();
            }
            content = null;
            try
            {
                content = LocalReport.Process();
                foreach (Bitmap page in ReportPages.Draw(content, 96f))
                    pagePanel.Controls.Add(new PictureBox { Image = page, SizeMode = PictureBoxSizeMode.Zoom, BackColor = Color.White });
            }
            catch (Exception ex)
            {
                pagePanel.Controls.Add(new Label { Text = ex.Message, AutoSize = true, BackColor = Color.White, Location = new Point(10, 10) });
            }
            exportButton.Available = showExportButton && LocalReport.ListRenderingExtensions().Any(x => x.Visible);
            LayoutPages();
        }

        private void LayoutPages()
        {
            int gap = displayMode == DisplayMode.PrintLayout ? 10 : 0;
            int width = pagePanel.ClientSize.Width - 2 * gap - SystemInformation.VerticalScrollBarWidth;
            int height = pagePanel.ClientSize.Height - 2 * gap;
            int y = gap;
            foreach (PictureBox box in pagePanel.Controls.OfType<PictureBox>())
            {
                Size size = box.Image.Size;
                double scale = 1.0;
                if (zoomMode == ZoomMode.PageWidth)
                    scale = (double)width / size.Width;
                else if (zoomMode == ZoomMode.FullPage)
                    scale = Math.Min((double)width / size.Width, (double)height / size.Height);
                scale = Math.Max(scale, 0.05);
                box.Bounds = new Rectangle(gap + pagePanel.AutoScrollPosition.X, y + pagePanel.AutoScrollPosition.Y, (int)(size.Width * scale), (int)(size.Height * scale));
                y += box.Height + gap;
            }
        }

        private void printButton_Click(object sender, EventArgs e)
        {
            if (content == null)
                return;
            List<Bitmap> pages = ReportPages.Draw(content, 200f);
            int next = 0;
            using (PrintDocument document = new PrintDocument())
            using (PrintDialog dialog = new PrintDialog { Document = document, UseEXDialog = true })
            {
                document.DefaultPageSettings.Landscape = content.Width > content.Height;
                document.PrintPage += (s, pe) =>
                {
                    pe.Graphics.DrawImage(pages[next], pe.PageBounds);
                    next++;
                    pe.HasMorePages = next < pages.Count;
                };
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    document.Print();
            }
            pages.ForEach(p => p.Dispose());
        }

        private void exportButton_Click(object sender, EventArgs e)
        {
            if (content == null)
                return;
            using (SaveFileDialog dialog = new SaveFileDialog { Filter = "PDF (*.pdf)|*.pdf", FileName = "Report.pdf" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    File.WriteAllBytes(dialog.FileName, content.ToPdf());
            }
        }
    }

    /// <summary>Draws a processed report onto page bitmaps (for the screen and the printer), as its PDF lays it out.</summary>
    internal static class ReportPages
    {
        public static List<Bitmap> Draw(ReportContent content, float dpi)
        {
            // Everything is laid out in pixels: k pixels to the point.
            float k = dpi / 72f;
            float left = content.Left * k, width = content.ContentWidth * k, bottom = (content.Height - content.Bottom) * k;
            List<Bitmap> pages = new List<Bitmap>();
            Graphics g = null;
            float y = 0;
            Action newPage = () =>
            {
                if (g != null)
                    g.Dispose();
                Bitmap page = new Bitmap((int)(content.Width * k), (int)(content.Height * k));
                page.SetResolution(dpi, dpi);
                pages.Add(page);
                g = Graphics.FromImage(page);
                g.Clear(Color.White);
                y = content.Top * k;
            };
            newPage();
            foreach (ReportBlock block in content.Blocks)
            {
                if (block.Image != null)
                {
                    using (Image image = Image.FromStream(new MemoryStream(block.Image)))
                    {
                        if (bottom - y < content.ContentHeight * k / 3)
                            newPage();
                        float scale = Math.Min(width / image.Width, (bottom - y - 6 * k) / image.Height);
                        g.DrawImage(image, left, y, image.Width * scale, image.Height * scale);
                        y += image.Height * scale + 6 * k;
                    }
                }
                else if (block.Rows != null)
                {
                    float cellWidth = width / block.Rows[0].Length;
                    for (int i = 0; i < block.Rows.Count; i++)
                    {
                        using (Font font = new Font(FontFamily.GenericSansSerif, block.Size * k, block.Header && i == 0 ? FontStyle.Bold : FontStyle.Regular, GraphicsUnit.Pixel))
                        {
                            float height = block.Rows[i].Max(cell => g.MeasureString(cell, font, (int)(cellWidth - 4 * k)).Height) + 4 * k;
                            if (y + height > bottom)
                                newPage();
                            for (int j = 0; j < block.Rows[i].Length; j++)
                            {
                                RectangleF cell = new RectangleF(left + j * cellWidth, y, cellWidth, height);
                                g.DrawString(block.Rows[i][j], font, Brushes.Black, RectangleF.Inflate(cell, -2 * k, -2 * k));
                                if (block.Header)
                                    g.DrawRectangle(Pens.Black, cell.X, cell.Y, cell.Width, cell.Height);
                            }
                            y += height;
                        }
                    }
                    y += 6 * k;
                }
                else
                {
                    using (Font font = new Font(FontFamily.GenericSansSerif, block.Size * k, block.Bold ? FontStyle.Bold : FontStyle.Regular, GraphicsUnit.Pixel))
                    {
                        float height = g.MeasureString(block.Text, font, (int)width).Height;
                        if (y + height > bottom)
                            newPage();
                        g.DrawString(block.Text, font, Brushes.Black, new RectangleF(left, y, width, height));
                        y += height + 4 * k;
                    }
                }
            }
            g.Dispose();
            return pages;
        }
    }
}
