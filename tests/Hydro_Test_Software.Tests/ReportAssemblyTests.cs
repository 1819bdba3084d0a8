/*
 * Drives the report options form, preview, merge and export of a live pressure test page, then
 * checks the PDFs it writes. Sections are moved by setting a location and calling the drop
 * handler, and rows are read back through sectionControlList. Source PDFs are built with
 * iTextSharp, and merged output is read back as raw page content streams. Assertions look for
 * text-show operators such as "(...)Tj" inside those streams. Tests that rely on relative file
 * names change the current folder and restore it in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using iTextSharp.text.pdf;
using Xunit;
using PdfDocument = iTextSharp.text.Document;
using PdfParagraph = iTextSharp.text.Paragraph;

namespace Hydro_Test_Software.Tests
{
    /// <summary>
    /// Report options (rows dragged, excluded, attachments), preview and export of the merged PDF.
    /// </summary>
    public class ReportAssemblyTests
    {
        /// <summary>
        /// Looks a section up by its label text and throws if no section has that label.
        /// </summary>
        static sectionControl Section(PressureTestPage page, string name)
        {
            return page.reportOptionsFormObject.sectionControlList.First(s => s.itemLabel.Text == name);
        }

        /// <summary>
        /// Sections with a row number of zero or less are left out, so a deleted attachment no
        /// longer appears. Excluded sections keep their row and are still listed.
        /// </summary>
        static string[] NamesInRowOrder(PressureTestPage page)
        {
            return page.reportOptionsFormObject.sectionControlList.Where(s => s.rowNumber > 0).OrderBy(s => s.rowNumber).Select(s => s.itemLabel.Text).ToArray();
        }

        /// <summary>Drops a section as the mouse does: moved to a point, then its MouseUp snaps it.</summary>
        static void Drop(sectionControl section, int top)
        {
            // The location must be set before MouseUp, because the snap reads where the control
            // now sits.
            section.Location = new Point(12, top);
            // Calls the handler with a left-button, single-click event at the same point, as a
            // real release would.
            Repo.Call(section, "sectionControl_MouseUp", section, new MouseEventArgs(MouseButtons.Left, 1, 12, top, 0));
        }

        static void AddAttachment(PressureTestPage page, string file)
        {
            // Goes through the attachment form's own add button, so the file gets a section and a
            // row the way the Appendix menu gives it one.
            AddAttachmentForm form = new AddAttachmentForm(page.reportOptionsFormObject);
            Repo.Field<TextBox>(form, "fileTextBox").Text = file;
            Repo.Call(form, "addButton_Click", null, EventArgs.Empty);
        }

        /// <summary>A PDF with one paragraph per page.</summary>
        static string MakePdf(string file, params string[] pages)
        {
            // Writes the PDF without full compression.
            return MakePdf(false, file, pages);
        }

        /// <summary>A PDF with one paragraph per page; full compression packs its objects, pages included, in compressed object streams.</summary>
        static string MakePdf(bool fullCompression, string file, params string[] pages)
        {
            // FileMode.Create overwrites any file left by an earlier run.
            using (FileStream stream = new FileStream(file, FileMode.Create))
            {
                PdfDocument document = new PdfDocument();
                PdfWriter writer = PdfWriter.GetInstance(document, stream);
                // SetFullCompression must be called before the document is opened to affect how
                // objects are written.
                if (fullCompression)
                    writer.SetFullCompression();
                document.Open();
                foreach (string text in pages)
                {
                    // Each text starts on a new page, so page i of the file carries exactly
                    // pages[i - 1].
                    document.NewPage();
                    document.Add(new PdfParagraph(text));
                }
                // Closing the document writes the trailer, and the file can only be read back
                // after this.
                document.Close();
            }
            return file;
        }

        /// <summary>The content of each page, as Latin-1 text.</summary>
        static List<string> Pages(string file)
        {
            // Reading from a byte array rather than the path keeps the file free to be overwritten
            // or deleted afterwards.
            PdfReader reader = new PdfReader(File.ReadAllBytes(file));
            // Page numbers run from 1 to NumberOfPages. Decoding one byte per character keeps the
            // content stream's operators searchable as plain strings.
            List<string> pages = Enumerable.Range(1, reader.NumberOfPages).Select(i => Encoding.GetEncoding(28591).GetString(reader.GetPageContent(i))).ToList();
            reader.Close();
            return pages;
        }

        /// <summary>
        /// A folder holding the C: tree the program writes its section PDFs into (C:\ProgramData, with
        /// the firmware folder the gauge check reads), made the current folder as start.sh makes run/.
        /// </summary>
        static string ProgramDataFolder()
        {
            string root = Repo.MakeDrive();
            // The program writes under a relative C: path, so the drive folder must be the current
            // folder before the page starts.
            Directory.SetCurrentDirectory(root);
            return Path.Combine(root, "C:", "ProgramData");
        }

        /// <summary>Answers the save dialog (Mono's file dialog form) with the given file.</summary>
        static void SaveAs(Form form, string file)
        {
            // Requiring the exact ComboBox type and DropDown style picks the editable file-name
            // box and skips any derived or drop-down-list combo boxes.
            ComboBox name = form.Controls.OfType<ComboBox>().FirstOrDefault(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown);
            // A form without that box is not a save dialog, so it is only dismissed.
            if (name == null)
            {
                form.Close();
                return;
            }
            name.Text = file;
            // The "&" mnemonic marker is stripped so "&Save" also matches.
            form.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == "Save").PerformClick();
        }

        [Fact]
        public void PreviewOfARecordedTestFollowsTheRowOrderExclusionsAndAttachments()
        {
            // Saved here so the finally block can restore the folder other tests expect.
            string before = Directory.GetCurrentDirectory();
            string programData = ProgramDataFolder();
            string attachment = MakePdf(Path.Combine(Repo.TempFolder(), "appendix.pdf"), "APPENDIX PAGE");
            try
            {
                // Any dialog other than the attachment form is closed, so message boxes cannot
                // block the test.
                using (new SimulatedGauge(29))
                using (new DialogAnswerer(form =>
                {
                    if (form is AddAttachmentForm)
                    {
                        Repo.Field<TextBox>(form, "fileTextBox").Text = attachment;
                        Repo.Call(form, "addButton_Click", null, EventArgs.Empty);
                    }
                    else
                    {
                        form.Close();
                    }
                }))
                using (PressureTestPage page = Repo.LivePage())
                {
                    page.Show();
                    Stopwatch watch = Stopwatch.StartNew();
                    // Waits up to 120 s for any gauge to show a reading, because recording cannot
                    // usefully start before then.
                    while (!page.WelberenGaugeList.Any(g => g.statusPanel != null && g.statusPanel.listOfMeasurementPanels.Any(m => m.readingTextBox.Text != "")) && watch.ElapsedMilliseconds < 120000)
                    {
                        DialogAnswerer.Pump(200);
                    }
                    Repo.Call(page, "startNowButton_Click", page, EventArgs.Empty);
                    // Uses the same stopwatch, so this wait ends at most 180 s after the first
                    // wait began, not 180 s after this one.
                    while (!Repo.Field<bool>(page, "weAreRecording") && watch.ElapsedMilliseconds < 180000)
                    {
                        DialogAnswerer.Pump(200);
                    }
                    // Pumping a further 4 s lets some recorded data build up before stopping.
                    DialogAnswerer.Pump(4000);
                    Assert.True(Repo.Field<bool>(page, "weAreRecording"));
                    // Recording must be stopped before a preview is built from its data.
                    page.stopRecordingMethod();
                    Repo.Call(page, "customerInfoToolStripMenuItem_Click", null, EventArgs.Empty);
                    page.jobInfoFormObject.projectTitleComboBox.Text = "Riverside Main";
                    // Hidden rather than closed, so the project title stays on the page's form
                    // object for the report.
                    page.jobInfoFormObject.Hide();

                    // Graph dragged above Data, Sign-off excluded, one attachment added from the Appendix menu.
                    Drop(Section(page, "Graph"), SetReportOptionsForm.rowToPointDictionary[2].Y);
                    Section(page, "Sign Off Sheet").excludeCheckBox.Checked = true;
                    // The dialog answerer fills in the attachment path when this menu opens the
                    // attachment form.
                    Repo.Call(page, "addFileToolStripMenuItem_Click", null, EventArgs.Empty);
                    // The attachment takes the next row after the five sections, here row 6.
                    Assert.Equal(new[] { "Cover Sheet", "Graph", "Data", "Notes", "Sign Off Sheet", "appendix.pdf" }, NamesInRowOrder(page));

                    Repo.Call(page, "previewReportToolStripMenuItem_Click", null, EventArgs.Empty);

                    // Notes has no notes and Sign-off is excluded, so neither is merged.
                    List<string> expected = new[] { "CoverSheetTempFile", "GraphTempFile", "DataTempFile" }.SelectMany(f => Pages(Path.Combine(programData, f))).Concat(Pages(attachment)).ToList();
                    // Preview writes its result into the ProgramData folder under this fixed name.
                    List<string> merged = Pages(Path.Combine(programData, "Temporary Report.pdf"));
                    Assert.Equal(expected.Count, merged.Count);
                    for (int i = 0; i < merged.Count; i++)
                    {
                        // The source page's text must appear in the merged page at the same index,
                        // which checks both the order and the page count.
                        Assert.Contains(expected[i], merged[i]);
                        // The stamped total equals the merged count, here 3 section pages plus 1
                        // attachment page.
                        Assert.Contains("(Page " + (i + 1) + " of " + merged.Count + ")Tj", merged[i]);
                    }
                }
            }
            finally
            {
                Directory.SetCurrentDirectory(before);
            }
        }

        /// <summary>
        /// An attachment saved with compressed object streams, as most PDF writers now save, is merged
        /// with all its pages.
        /// </summary>
        [Fact]
        public void PreviewMergesEveryPageOfAnAttachmentWithCompressedObjectStreams()
        {
            string folder = Repo.TempFolder();
            string cover = MakePdf(Path.Combine(folder, "CoverSheetTempFile"), "COVER");
            string appendix = MakePdf(true, Path.Combine(folder, "appendix.pdf"), "APPENDIX 1", "APPENDIX 2");
            // This check ensures the attachment really uses object streams, so the merge is tested
            // on them.
            Assert.Contains("/ObjStm", Encoding.GetEncoding(28591).GetString(File.ReadAllBytes(appendix)));
            string output = Path.Combine(folder, "Temporary Report.pdf");
            using (PressureTestPage page = Repo.LivePage())
            using (DialogAnswerer answerer = new DialogAnswerer())
            {
                // Merges the files in list order into the output, with no dialog involved.
                Repo.Call(page, "SilentPDF_Merge", new List<string> { cover, appendix }, output);
                // A failed merge would show a message, so no message at all means every file was
                // read.
                Assert.Empty(answerer.Messages);
            }
            List<string> merged = Pages(output);
            // One cover page plus two appendix pages; indexes 1 and 2 must hold the appendix pages
            // in their order.
            Assert.Equal(3, merged.Count);
            Assert.Contains("(APPENDIX 1)Tj", merged[1]);
            Assert.Contains("(APPENDIX 2)Tj", merged[2]);
        }

        /// <summary>
        /// A section's middle must fall strictly inside a row's band (48 px apart, 40 high). Row 1 is
        /// never a target, row n from 6 on needs n - 5 attachments, and a miss keeps the section's row.
        /// </summary>
        [Theory]
        [InlineData(100, 0, 2)]
        [InlineData(110, 0, 2)]
        [InlineData(120, 0, 4)]
        [InlineData(52, 0, 4)]
        [InlineData(292, 0, 4)]
        [InlineData(292, 1, 6)]
        [InlineData(484, 4, 4)]
        [InlineData(484, 5, 10)]
        [InlineData(600, 5, 4)]
        public void DroppedSectionSnapsToTheRowUnderItsMiddle(int top, int attachments, int expectedRow)
        {
            using (PressureTestPage page = Repo.LivePage())
            {
                sectionControl signOff = Section(page, "Sign Off Sheet");
                // Only the count changes, with no attachment sections, because the count alone
                // decides how many rows past 5 can be targets.
                page.reportOptionsFormObject.numberOfAttachments = attachments;
                signOff.Location = new Point(12, top);
                // Returns the snapped point and, when a band is hit, updates rowNumber as a side
                // effect.
                Point snapped = (Point)Repo.Call(signOff, "determineNewLocation");
                Assert.Equal(expectedRow, signOff.rowNumber);
                // The returned point must be the target row's point, whether the row is new or
                // kept after a miss.
                Assert.Equal(SetReportOptionsForm.rowToPointDictionary[expectedRow], snapped);
            }
        }

        [Fact]
        public void DroppingShiftsTheRowsBetweenAndDeletingAnAttachmentClosesItsRow()
        {
            using (PressureTestPage page = Repo.LivePage())
            {
                // The drop tops below come from this table, so each section's middle falls inside
                // the intended row's band.
                Dictionary<int, Point> rows = SetReportOptionsForm.rowToPointDictionary;
                Drop(Section(page, "Graph"), rows[2].Y);
                Assert.Equal(new[] { "Cover Sheet", "Graph", "Data", "Notes", "Sign Off Sheet" }, NamesInRowOrder(page));
                // Moving Data down to row 5 shifts Notes and Sign Off Sheet up one row each.
                Drop(Section(page, "Data"), rows[5].Y);
                Assert.Equal(new[] { "Cover Sheet", "Graph", "Notes", "Sign Off Sheet", "Data" }, NamesInRowOrder(page));

                AddAttachment(page, "/tmp/one.pdf");
                AddAttachment(page, "/tmp/two.pdf");
                // Moving one.pdf from row 6 up to row 3 shifts rows 3 to 5 down one, while two.pdf
                // keeps row 7.
                Drop(Section(page, "one.pdf"), rows[3].Y);
                Assert.Equal(new[] { "Cover Sheet", "Graph", "one.pdf", "Notes", "Sign Off Sheet", "Data", "two.pdf" }, NamesInRowOrder(page));
                // Every section is redrawn at its own row's point, not only the one that was
                // dropped.
                Assert.All(page.reportOptionsFormObject.sectionControlList, s => Assert.Equal(rows[s.rowNumber], s.Location));

                sectionControl one = Section(page, "one.pdf");
                // Deleting closes the row, and sections below it move up one.
                Repo.Call(one, "deleteButton_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { "Cover Sheet", "Graph", "Notes", "Sign Off Sheet", "Data", "two.pdf" }, NamesInRowOrder(page));
                // The label is cleared, and the count drops from 2 to 1.
                Assert.Equal("", one.fileLabel.Text);
                Assert.Equal(1, page.reportOptionsFormObject.numberOfAttachments);
                Assert.All(page.reportOptionsFormObject.sectionControlList.Where(s => s.rowNumber > 0), s => Assert.Equal(rows[s.rowNumber], s.Location));

                // With one attachment left, row 7 is no longer a drop target.
                Drop(Section(page, "Data"), rows[7].Y);
                // Row 7 needs 2 attachments and only 1 is left, so the drop misses and Data keeps
                // row 5.
                Assert.Equal(5, Section(page, "Data").rowNumber);
            }
        }

        /// <summary>
        /// Export merges the sections in row order (excluded ones, Notes without notes and deleted
        /// attachments left out; a missing attachment reported and skipped), then stamps each page:
        /// page number, print date, test date and report number, and on the graph page only the page
        /// and report numbers, centred for its A3 or A4 size.
        /// </summary>
        [Theory]
        [InlineData(false, 425)]
        [InlineData(true, 590)]
        public void ExportMergesInRowOrderAndStampsTheFooters(bool a3, float graphFooterCentre)
        {
            string before = Directory.GetCurrentDirectory();
            string folder = Repo.TempFolder();
            // The section files below are created by relative name, and export reads them from the
            // current folder.
            Directory.SetCurrentDirectory(folder);
            try
            {
                MakePdf("CoverSheetTempFile", "COVER");
                MakePdf("DataTempFile", "DATA 1", "DATA 2");
                MakePdf("NotesTempFile", "NOTES");
                MakePdf("SignOffTempFile", "SIGN OFF");
                MakePdf("GraphTempFile", "GRAPH");
                string appendix = MakePdf(Path.Combine(folder, "appendix.pdf"), "APPENDIX");
                string missing = Path.Combine(folder, "missing.pdf");
                string output = Path.Combine(folder, "Report.pdf");

                using (PressureTestPage page = Repo.LivePage())
                using (DialogAnswerer answerer = new DialogAnswerer(form => SaveAs(form, output)))
                {
                    // A fresh job info form has no notes, which is why Notes is left out although
                    // it is given row 4.
                    page.jobInfoFormObject = new SetJobInfoForm();
                    page.graphOptionsFormObject.A3RadioButton.Checked = a3;
                    page.dateOfTestLabel.Text = "Test Date: Friday, 1 May 2026";
                    // This GUID becomes the "Report No." stamped on every page.
                    page.myGuid = Guid.NewGuid();
                    // Rows are set directly, so no shifting happens; Cover Sheet remains row 1.
                    Section(page, "Graph").rowNumber = 2;
                    Section(page, "Data").rowNumber = 3;
                    Section(page, "Notes").rowNumber = 4;
                    Section(page, "Sign Off Sheet").excludeCheckBox.Checked = true;
                    AddAttachment(page, appendix);
                    // This attachment is added and then deleted, to show that a deleted attachment
                    // is not merged.
                    AddAttachment(page, Path.Combine(folder, "deleted.pdf"));
                    AddAttachment(page, missing);
                    Repo.Call(Section(page, "deleted.pdf"), "deleteButton_Click", null, EventArgs.Empty);

                    // The save dialog this opens is answered with the output path.
                    Repo.Call(page, "createFinalPDFBasedOnReportAndExportOptions");

                    // The missing attachment produces the only message, and export still writes
                    // the other sections.
                    Assert.Equal(new[] { "Export Failed: Attachment " + missing + " not found." }, answerer.Messages);
                    List<string> merged = Pages(output);
                    // Expected order: Cover, Graph, two Data pages and Appendix; Notes, Sign Off
                    // and both unusable attachments are absent.
                    string[] sources = { "COVER", "GRAPH", "DATA 1", "DATA 2", "APPENDIX" };
                    Assert.Equal(sources.Length, merged.Count);
                    for (int i = 0; i < merged.Count; i++)
                    {
                        Assert.Contains("(" + sources[i] + ")Tj", merged[i]);
                        Assert.Contains("(Page " + (i + 1) + " of 5)Tj", merged[i]);
                        Assert.Contains("(Report No. " + page.myGuid + ")Tj", merged[i]);
                        bool graph = sources[i] == "GRAPH";
                        // The graph page carries only the page and report numbers.
                        Assert.Equal(!graph, merged[i].Contains("(Print Date: "));
                        Assert.Equal(!graph, merged[i].Contains("(Test Date: Friday, 1 May 2026)Tj"));
                    }

                    // The graph page's page number: its text matrix puts the centre of the text at the size's x.
                    string pageText = "Page 2 of 5";
                    // Captures the x and y of the text matrix that directly precedes the
                    // page-number text on the graph page.
                    Match place = Regex.Match(merged[1], @"1 0 0 1 ([\d.]+) ([\d.]+) Tm[^(]*\(" + pageText + @"\)Tj");
                    // The footer's font and size are needed to measure the text width.
                    BaseFont font = iTextSharp.text.FontFactory.GetFont("Times New Roman", 9).GetCalculatedBaseFont(false);
                    // The text is drawn from its left edge, so its centre is x plus half the
                    // width. A4 expects 425 and A3 expects 590, each within 0.5.
                    float centre = float.Parse(place.Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture) + font.GetWidthPoint(pageText, 9) / 2;
                    Assert.InRange(centre, graphFooterCentre - 0.5f, graphFooterCentre + 0.5f);
                    // The baseline height must be exactly 35, compared as the written string.
                    Assert.Equal("35", place.Groups[2].Value);
                }
            }
            finally
            {
                // Restored even when an assertion fails, so later tests run in their usual folder.
                Directory.SetCurrentDirectory(before);
            }
        }
    }
}
