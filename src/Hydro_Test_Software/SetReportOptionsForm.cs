using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Control.Draggable;

namespace Hydro_Test_Software
{
    public partial class SetReportOptionsForm : Form
    {
        // Row n's location is the top of the band CheckForOverLapp tests for a 40 px high control:
        // 44 + 48 n - 40. Row 1 is at 52, row 2 at 100, row 10 at 484.
        public static Dictionary<int, Point> rowToPointDictionary = new Dictionary<int, Point>();

        public List<sectionControl> sectionControlList = new List<sectionControl>();
        public int numberOfAttachments = 0;

        static SetReportOptionsForm()
        {
            for (int row = 1; row <= 10; row++)
            {
                rowToPointDictionary.Add(row, new Point(12, 4 + row * 48));
            }
        }

        public SetReportOptionsForm(PressureTestPage inputPressureTestPageObject)
        {
            InitializeComponent();

            // The sections take rows 1 to 5 and attachments follow from row 6. The cover sheet stays
            // on row 1, which determineNewLocation never offers as a drop target.
            sectionControl coverSheet = addSectionControl("Cover Sheet", inputPressureTestPageObject.coverSheetTempPDF, 1);
            coverSheet.selectable = false;
            coverSheet.Draggable(false);
            addSectionControl("Data", inputPressureTestPageObject.dataTempPDF, 2);
            addSectionControl("Notes", inputPressureTestPageObject.notesTempPDF, 3);
            addSectionControl("Sign Off Sheet", inputPressureTestPageObject.signOffTempPDF, 4);
            addSectionControl("Graph", inputPressureTestPageObject.graphTempPDF, 5);
        }

        public sectionControl addSectionControl(string name, string fileName, int row)
        {
            sectionControl control = new sectionControl(this);
            control.itemLabel.Text = name;
            control.fileLabel.Text = fileName;
            control.rowNumber = row;
            control.indexInList = sectionControlList.Count;
            control.Location = rowToPointDictionary[row];
            sectionControlList.Add(control);
            this.Controls.Add(control);
            return control;
        }

        /// <summary>
        /// The control has already taken its new row. Moving up pushes the rows from the new one to
        /// the old one down by one; moving down pulls the rows after the old one up by one.
        /// </summary>
        public void ReOrderRows(sectionControl control, int priorRow)
        {
            int newRow = control.rowNumber;
            foreach (sectionControl other in sectionControlList)
            {
                if (other == control)
                {
                    continue;
                }
                if (newRow < priorRow && other.rowNumber >= newRow && other.rowNumber < priorRow)
                {
                    other.rowNumber += 1;
                }
                else if (newRow > priorRow && other.rowNumber > priorRow && other.rowNumber <= newRow)
                {
                    other.rowNumber -= 1;
                }
                else
                {
                    continue;
                }
                other.Location = rowToPointDictionary[other.rowNumber];
            }
        }

        /// <summary>
        /// Every row below the deleted one moves up by one. The hidden control stays in the list
        /// with row 0, so it takes part in no later reordering.
        /// </summary>
        public void consolidateRowsAfterDeletion(sectionControl control)
        {
            foreach (sectionControl other in sectionControlList)
            {
                if (other.rowNumber > control.rowNumber)
                {
                    other.rowNumber -= 1;
                    other.Location = rowToPointDictionary[other.rowNumber];
                }
            }
            control.rowNumber = 0;
        }

        private void doneButton_Click(object sender, EventArgs e)
        {
            // Close, not hide: Mono leaves the page disabled when a modal form is only hidden.
            // A closed modal form is not disposed, so its rows are kept for the next showing.
            this.Close();
        }
    }
}
