/*
 * A draggable row in the report options form. Mouse down highlights the row and raises it above
 * the others. Mouse up snaps it to the grid row its middle falls in and passes the row it left to
 * the form so the rows can be reordered. Delete hides the row, lowers the form's attachment count
 * and asks the form to close the gap.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Control.Draggable;

namespace Hydro_Test_Software
{
    public partial class sectionControl : UserControl
    {
        private SetReportOptionsForm setReportOptionsObject;


        

        public int rowNumber;
        public int indexInList;
        public bool selectable = true;
       

        /// <summary>
        /// Selectable style lets the control take focus. The form reference is kept for reordering
        /// and deletion.
        /// </summary>
        public sectionControl(SetReportOptionsForm inputSetReportOptionsObject)
        {
            this.InitializeComponent();
            this.Draggable(true);
            this.SetStyle(ControlStyles.Selectable, true);
            this.setReportOptionsObject = inputSetReportOptionsObject;
        }

        public enum PostionLogic
        {
            overlappingSecondPositonOnly, 
            overlappingThirdPositonOnly,
            overlappingFourthPositonOnly,
            overlappingFifthPositonOnly,
            overlappingSixthPositonOnly,
            overlappingSeventhPositonOnly,
            overlappingEighthPositonOnly,
            overlappingNinthPositonOnly,
            overlappingTenthPositonOnly
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            this.fileLabel.Text = "";
            this.Visible = false;
            // The count is lowered before consolidateRowsAfterDeletion runs, so the form sees the
            // new total.
            this.setReportOptionsObject.numberOfAttachments -= 1;
            this.setReportOptionsObject.consolidateRowsAfterDeletion(this);
        }

        private void sectionControl_MouseDown(object sender, MouseEventArgs e)
        {
            if(selectable)
            {
                // A light grey of 240, 240, 240 marks the row being dragged. BringToFront keeps it
                // drawn above the rows it passes over.
                this.BackColor = Color.FromArgb(255 - 15, 255 - 15, 255 - 15);
                this.BringToFront();
            }
  
        }

        private void sectionControl_MouseUp(object sender, MouseEventArgs e)
        {
            if(selectable)
            {
                this.BackColor = Color.FromArgb(255, 255, 255);
                // The prior row is saved first because snapToGrid overwrites rowNumber.
                int priorRow = this.rowNumber;
                this.snapToGrid();
                this.setReportOptionsObject.ReOrderRows(this, priorRow);
            }
            
        }

        private void snapToGrid()
        {
            this.Location = this.determineNewLocation();
        }

        private Point determineNewLocation()
        {
            Point newPosition;
            int row = rowNumber;

            // Rows 2 to 5 are always open. Row n from 6 to 10 needs at least n - 5 attachments.
            // Row 1 is never tested. If no row matches, the control returns to its current row.
            if (CheckForOverLapp(2))
            {
                row = 2;
            }
            else if (CheckForOverLapp(3))
            {
                row = 3;
            }
            else if (CheckForOverLapp(4))
            {
                row = 4;
            }
            else if (CheckForOverLapp(5))
            {
                row = 5;
            }
            else if (CheckForOverLapp(6) && (this.setReportOptionsObject.numberOfAttachments >= 1))
            {
                row = 6;
            }
            else if (CheckForOverLapp(7) && (this.setReportOptionsObject.numberOfAttachments >= 2))
            {
                row = 7;
            }
            else if (CheckForOverLapp(8) && (this.setReportOptionsObject.numberOfAttachments >= 3))
            {
                row = 8;
            }
            else if (CheckForOverLapp(9) && (this.setReportOptionsObject.numberOfAttachments >= 4))
            {
                row = 9;
            }
            else if (CheckForOverLapp(10) && (this.setReportOptionsObject.numberOfAttachments >= 5))
            {
                row = 10;
            }

            rowNumber = row;
            // If the row has no entry in the dictionary, newPosition stays (0, 0).
            SetReportOptionsForm.rowToPointDictionary.TryGetValue(rowNumber, out newPosition);

            return newPosition;
        }

        /// <summary>
        /// Tests the row given, not the control's own rowNumber.
        /// </summary>
        private Boolean CheckForOverLapp(int row)
        {
            Boolean overlap = false;

            // Each row is 48 pixels apart. For row 2 with a height of 40, the bottom is 140 and
            // the top is 100, so a control at Y = 90 has its middle at 110 and overlaps row 2.
            // Both bounds are exclusive.
            int bottomOfRow = 44 + row * 48;
            int topOfRow = bottomOfRow - this.Size.Height;
            int itemMiddle = this.Location.Y + this.Size.Height / 2;
            if (itemMiddle > topOfRow && itemMiddle < bottomOfRow)
            {
                overlap = true;
            }

            return overlap;
        }
    }
}
