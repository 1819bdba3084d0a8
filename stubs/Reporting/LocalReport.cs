// Stand-in for Microsoft.Reporting.WinForms (the report viewer's local report processor): reads an embedded .rdlc
// report definition, checks the parameters and data sources given against it, raises SubreportProcessing for each
// subreport, and renders the report's parameters and data set rows (images included) to PDF through iTextSharp.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Microsoft.Reporting.WinForms
{
    public enum ProcessingMode { Local, Remote }

    public sealed class ReportDataSource
    {
        public ReportDataSource() { }

        public ReportDataSource(string name, object dataSourceValue)
        {
            Name = name;
            Value = dataSourceValue;
        }

        public string Name { get; set; }

        /// <summary>The rows: a DataTable (or null for none).</summary>
        public object Value { get; set; }
    }

    public sealed class ReportDataSourceCollection : Collection<ReportDataSource> { }

    public sealed class ReportParameter
    {
        public ReportParameter(string name, string value) : this(name, value, true) { }

        public ReportParameter(string name, string value, bool isVisible)
        {
            Name = name;
            Values.Add(value);
            Visible = isVisible;
        }

        public string Name { get; set; }
        public StringCollection Values { get; } = new StringCollection();
        public bool Visible { get; set; }
    }

    public sealed class Warning
    {
        internal Warning(string objectName, string message)
        {
            ObjectName = objectName;
            Message = message;
        }

        public string ObjectName { get; }
        public string Message { get; }
    }

    public sealed class SubreportProcessingEventArgs : EventArgs
    {
        /// <summary>
        /// Unlike the report viewer's event arguments, these carry no Parameters or DataSourceNames
        /// for the handler to read.
        /// </summary>
        internal SubreportProcessingEventArgs(string reportPath) { ReportPath = reportPath; }

        public string ReportPath { get; }
        public ReportDataSourceCollection DataSources { get; } = new ReportDataSourceCollection();
    }

    public delegate void SubreportProcessingEventHandler(object sender, SubreportProcessingEventArgs e);

    /// <summary>An output format; m_isVisible decides whether the viewer offers it for export.</summary>
    public sealed class RenderingExtension
    {
        private readonly string m_name;
        private readonly string m_localizedName;
        private bool m_isVisible;

        internal RenderingExtension(string name, string localizedName)
        {
            m_name = name;
            m_localizedName = localizedName;
            m_isVisible = true;
        }

        public string Name { get { return m_name; } }
        public string LocalizedName { get { return m_localizedName; } }
        public bool Visible { get { return m_isVisible; } }
    }

    public sealed class LocalReport
    {
        private string reportEmbeddedResource;
        private XElement definition;
        private readonly Dictionary<string, ReportParameter> parameterValues = new Dictionary<string, ReportParameter>();
        private readonly RenderingExtension[] renderingExtensions = { new RenderingExtension("PDF", "PDF") };

        /// <summary>Manifest resource name of the .rdlc; choosing another report drops the parameter values set.</summary>
        public string ReportEmbeddedResource
        {
            get { return reportEmbeddedResource; }
            set
            {
                reportEmbeddedResource = value;
                definition = null;
                parameterValues.Clear();
            }
        }

        public ReportDataSourceCollection DataSources { get; } = new ReportDataSourceCollection();

        /// <summary>Allows images the report links by path; the reports here carry their images as data.</summary>
        public bool EnableExternalImages { get; set; }

        public event SubreportProcessingEventHandler SubreportProcessing;

        /// <summary>Throws for a parameter the report does not declare.</summary>
        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            XElement report = Definition();
            foreach (ReportParameter parameter in parameters)
            {
                if (!Named(report, "ReportParameter").Any(p => (string)p.Attribute("Name") == parameter.Name))
                    throw new ArgumentException("An attempt was made to set a report parameter '" + parameter.Name + "' that is not defined in this report.");
                parameterValues[parameter.Name] = parameter;
            }
        }

        /// <summary>
        /// Only PDF is listed in this stub, unlike the report viewer's local report, which lists
        /// Excel, PDF and Word among its rendering extensions.
        /// </summary>
        public RenderingExtension[] ListRenderingExtensions()
        {
            return renderingExtensions;
        }

        /// <summary>
        /// The deviceInfo argument is ignored here, whereas the report viewer reads page size,
        /// margins and other output settings from that XML.
        /// </summary>
        public byte[] Render(string format, string deviceInfo, out string mimeType, out string encoding, out string fileNameExtension, out string[] streams, out Warning[] warnings)
        {
            // Any format other than PDF throws in this stub; the report viewer's local report also
            // renders Excel, Word and image formats.
            if (!string.Equals(format, "PDF", StringComparison.OrdinalIgnoreCase))
                throw new NotSupportedException("The rendering extension '" + format + "' is not available; this report processor renders PDF.");
            // Process lays out only the parameter values, data set rows and images, one block
            // after another. The report viewer instead renders the report's own body layout, such
            // as its text boxes, tables and charts.
            ReportContent content = Process();
            mimeType = "application/pdf";
            encoding = null;
            fileNameExtension = "pdf";
            streams = new string[0];
            warnings = content.Warnings.ToArray();
            return content.ToPdf();
        }

        /// <summary>Processes the report with the current parameters and data sources into page size and content.</summary>
        internal ReportContent Process()
        {
            XElement report = Definition();
            ReportContent content = new ReportContent(report);
            string name = Path.GetFileNameWithoutExtension(reportEmbeddedResource);
            AddReport(content, report, name.Substring(name.LastIndexOf('.') + 1), parameterValues, DataSources);
            return content;
        }

        private void AddReport(ReportContent content, XElement report, string name, Dictionary<string, ReportParameter> values, ReportDataSourceCollection sources)
        {
            List<string> parameterLines = new List<string>();
            foreach (XElement declared in Named(report, "ReportParameter"))
            {
                string parameterName = (string)declared.Attribute("Name");
                ReportParameter given;
                List<string> defaults = Named(declared, "DefaultValue").SelectMany(d => Named(d, "Value")).Select(v => v.Value).ToList();
                if (values.TryGetValue(parameterName, out given))
                    defaults = given.Values.Cast<string>().ToList();
                else if (defaults.Count == 0)
                    throw new InvalidOperationException("The '" + parameterName + "' parameter is missing a value.");
                parameterLines.Add(parameterName + ": " + string.Join(", ", defaults));
            }

            List<XElement> dataSets = Named(report, "DataSet").ToList();
            List<ReportDataSource> suppliedSources = new List<ReportDataSource>();
            foreach (XElement dataSet in dataSets)
            {
                string dataSetName = (string)dataSet.Attribute("Name");
                ReportDataSource source = sources.FirstOrDefault(s => s.Name == dataSetName);
                if (source == null)
                    throw new InvalidOperationException("A data source instance has not been supplied for the data source '" + dataSetName + "'.");
                suppliedSources.Add(source);
            }

            content.AddText(name, 14, true);
            content.AddGrid(parameterLines);
            for (int i = 0; i < dataSets.Count; i++)
            {
                List<string> fields = Named(dataSets[i], "Field").Select(f => Named(f, "DataField").Select(d => d.Value).FirstOrDefault() ?? (string)f.Attribute("Name")).ToList();
                // Only a DataTable gives rows here, and any other value counts as no rows. The
                // report viewer also accepts IEnumerable collections and binding sources as data.
                DataTable table = suppliedSources[i].Value as DataTable;
                List<DataRow> rows = table == null ? new List<DataRow>() : table.Rows.Cast<DataRow>().ToList();
                content.AddText(suppliedSources[i].Name, 10, true);
                if (rows.Count == 1 || rows.Any(r => fields.Any(f => r[f] is byte[])))
                {
                    // A single row, or rows with an image, are shown field by field, each image drawn below its row.
                    foreach (DataRow row in rows)
                    {
                        content.AddGrid(fields.Where(f => !(row[f] is byte[])).Select(f => f + ": " + row[f]).ToList());
                        foreach (string field in fields.Where(f => row[f] is byte[]))
                            content.AddImage((byte[])row[field]);
                    }
                }
                else
                {
                    List<string[]> tableRows = new List<string[]> { fields.ToArray() };
                    tableRows.AddRange(rows.Select(r => fields.Select(f => r[f].ToString()).ToArray()));
                    content.AddTable(tableRows, true);
                }
            }

            foreach (XElement subreport in Named(report, "Subreport"))
            {
                string subreportName = Named(subreport, "ReportName").First().Value.Trim();
                SubreportProcessingEventArgs e = new SubreportProcessingEventArgs(subreportName);
                if (SubreportProcessing != null)
                    SubreportProcessing(this, e);
                try
                {
                    string resource = reportEmbeddedResource.Substring(0, Path.GetFileNameWithoutExtension(reportEmbeddedResource).LastIndexOf('.') + 1) + subreportName + ".rdlc";
                    // This stub gives a subreport no parameter values, so the subreport runs on
                    // its declared defaults. The report viewer passes the values listed under the
                    // Subreport element's Parameters.
                    AddReport(content, Load(resource), subreportName, new Dictionary<string, ReportParameter>(), e.DataSources);
                }
                catch (Exception ex)
                {
                    // As the report viewer does, a failed subreport shows an error in its place and leaves a warning.
                    content.AddText("Error: Subreport could not be shown.", 9, false);
                    content.Warnings.Add(new Warning((string)subreport.Attribute("Name"), ex.Message));
                }
            }
        }

        private XElement Definition()
        {
            if (definition == null)
                definition = Load(reportEmbeddedResource);
            return definition;
        }

        /// <summary>Reads a report definition from the program's assembly, or whichever loaded assembly holds it.</summary>
        private static XElement Load(string resourceName)
        {
            foreach (Assembly assembly in new[] { Assembly.GetEntryAssembly() }.Concat(AppDomain.CurrentDomain.GetAssemblies()))
            {
                if (assembly == null || assembly.IsDynamic)
                    continue;
                using (Stream stream = assembly.GetManifestResourceStream(resourceName))
                {
                    if (stream != null)
                        return XElement.Load(stream);
                }
            }
            throw new InvalidOperationException("The report definition for report '" + resourceName + "' has not been specified or could not be found.");
        }

        internal static IEnumerable<XElement> Named(XElement element, string localName)
        {
            return element.Descendants().Where(e => e.Name.LocalName == localName);
        }
    }

    /// <summary>One block of a processed report: a line of text, a table (or grid of "name: value" cells), or an image.</summary>
    internal sealed class ReportBlock
    {
        public string Text;
        public float Size;
        public bool Bold;
        public List<string[]> Rows;
        public bool Header;
        public byte[] Image;
    }

    /// <summary>A processed report: page size and margins in points (from the report's Page), its blocks and warnings.</summary>
    internal sealed class ReportContent
    {
        public readonly float Width, Height, Left, Right, Top, Bottom;
        public readonly List<ReportBlock> Blocks = new List<ReportBlock>();
        public readonly List<Warning> Warnings = new List<Warning>();

        public ReportContent(XElement report)
        {
            Width = Length(report, "PageWidth", 612);
            Height = Length(report, "PageHeight", 792);
            Left = Length(report, "LeftMargin", 0);
            Right = Length(report, "RightMargin", 0);
            Top = Length(report, "TopMargin", 0);
            Bottom = Length(report, "BottomMargin", 0);
        }

        public float ContentWidth { get { return Width - Left - Right; } }
        public float ContentHeight { get { return Height - Top - Bottom; } }

        private static float Length(XElement report, string name, float fallback)
        {
            string text = LocalReport.Named(report, name).Select(e => e.Value.Trim()).FirstOrDefault();
            if (text == null)
                return fallback;
            Match m = Regex.Match(text, @"^([0-9.]+)\s*(in|cm|mm|pt|pc)$");
            float perUnit = new Dictionary<string, float> { { "in", 72f }, { "cm", 72f / 2.54f }, { "mm", 72f / 25.4f }, { "pt", 1f }, { "pc", 12f } }[m.Groups[2].Value];
            return float.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture) * perUnit;
        }

        public void AddText(string text, float size, bool bold)
        {
            Blocks.Add(new ReportBlock { Text = text, Size = size, Bold = bold });
        }

        public void AddTable(List<string[]> rows, bool header)
        {
            Blocks.Add(new ReportBlock { Rows = rows, Header = header, Size = 8 });
        }

        /// <summary>Lays "name: value" cells out in as many columns as the page width holds (at least two).</summary>
        public void AddGrid(List<string> cells)
        {
            int columns = Math.Max(2, (int)(ContentWidth / 190));
            List<string[]> rows = new List<string[]>();
            for (int i = 0; i < cells.Count; i += columns)
                rows.Add(Enumerable.Range(i, columns).Select(j => j < cells.Count ? cells[j] : "").ToArray());
            if (rows.Count > 0)
                AddTable(rows, false);
        }

        public void AddImage(byte[] image)
        {
            Blocks.Add(new ReportBlock { Image = image });
        }

        public byte[] ToPdf()
        {
            using (MemoryStream output = new MemoryStream())
            {
                Document document = new Document(new iTextSharp.text.Rectangle(Width, Height), Left, Right, Top, Bottom);
                PdfWriter writer = PdfWriter.GetInstance(document, output);
                document.Open();
                foreach (ReportBlock block in Blocks)
                {
                    if (block.Image != null)
                    {
                        Image image = Image.GetInstance(block.Image);
                        float room = writer.GetVerticalPosition(true) - Bottom;
                        if (room < ContentHeight / 3)
                        {
                            document.NewPage();
                            room = ContentHeight;
                        }
                        image.ScaleToFit(ContentWidth, room - 6);
                        document.Add(image);
                    }
                    else if (block.Rows != null)
                    {
                        PdfPTable table = new PdfPTable(block.Rows[0].Length) { WidthPercentage = 100, HeaderRows = block.Header ? 1 : 0, SpacingAfter = 6 };
                        for (int i = 0; i < block.Rows.Count; i++)
                        {
                            foreach (string cell in block.Rows[i])
                                table.AddCell(new PdfPCell(new Phrase(cell, Font(block.Size, block.Header && i == 0))) { Border = block.Header ? iTextSharp.text.Rectangle.BOX : iTextSharp.text.Rectangle.NO_BORDER });
                        }
                        document.Add(table);
                    }
                    else
                    {
                        document.Add(new Paragraph(block.Text, Font(block.Size, block.Bold)) { SpacingAfter = 4 });
                    }
                }
                document.Close();
                return output.ToArray();
            }
        }

        private static Font Font(float size, bool bold)
        {
            return FontFactory.GetFont(bold ? FontFactory.HELVETICA_BOLD : FontFactory.HELVETICA, size);
        }
    }
}
