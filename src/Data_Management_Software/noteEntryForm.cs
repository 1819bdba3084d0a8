/*
 * Collects the text of a numbered note on a chart. The note's shown text becomes its number and
 * the typed text becomes its tooltip. A static flag tells other code whether a note is being
 * edited. The form built with a graph panel registers itself once in that panel's list on save.
 * The form built with old text fills the box and never registers.
 */
using System;
using System.Windows.Forms;
using Hydro_Test_Software;

namespace Data_Management_Software
{
    public partial class noteEntryForm : Form
    {
        PressureTestGraphPanel pressureTestGraphPanel;

        /// <summary>
        /// Static, so it is one flag for all note forms; the panel constructor sets it and Save or
        /// closing the form clears it.
        /// </summary>
        public static bool noteBeingEdited = false;

        public System.Windows.Forms.DataVisualization.Charting.RectangleAnnotation note;
        public int noteNumber;
        public string text;

        public noteEntryForm(System.Windows.Forms.DataVisualization.Charting.RectangleAnnotation inputNote, int inputNoteNumber, PressureTestGraphPanel inputPressureTestGraphPanel)
        {
            InitializeComponent();

            note = inputNote;
            noteNumber = inputNoteNumber;
            note.Alignment = System.Drawing.ContentAlignment.MiddleCenter;    
            pressureTestGraphPanel = inputPressureTestGraphPanel;
            noteBeingEdited = true;

        }

        /// <summary>
        /// No graph panel is kept here, so Save skips the list step for notes made with this
        /// overload.
        /// </summary>
        public noteEntryForm(System.Windows.Forms.DataVisualization.Charting.RectangleAnnotation inputNote, int inputNoteNumber, string oldText)
        {
            InitializeComponent();

            note = inputNote;
            noteNumber = inputNoteNumber;
            note.Alignment = System.Drawing.ContentAlignment.MiddleCenter;
            noteTextBox.Text = oldText;
            noteBeingEdited = false;
        }


        private void button1_Click(object sender, EventArgs e)
        {
            text = noteTextBox.Text;
            note.Text = noteNumber.ToString();
            note.ToolTip = text;

            // An empty note gets a default text, e.g. note 3 becomes "Note 3" in the box, the
            // tooltip and the text field.
            if(text == "")
                noteTextBox.Text = note.ToolTip = text = "Note " + noteNumber.ToString();

            if(pressureTestGraphPanel != null)
            {
                // The check stops a second save of the same form from adding it to the list twice.
                if(!pressureTestGraphPanel.noteEntryFormsList.Contains(this))
                {
                    pressureTestGraphPanel.noteEntryFormsList.Add(this);
                }
            }
            
            // Hidden rather than closed, so the form stays in the panel's list and keeps its text.
            this.Visible = false;
            noteBeingEdited = false;
        }

        private void noteEntryForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            noteBeingEdited = false;
        }
    }
}
