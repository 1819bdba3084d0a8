using System.Drawing;
using System.Windows.Forms;

namespace Hydro_Test_Software
{
    /// <summary>
    /// One row of the data-logger window's session list: a tick box captioned with the session's
    /// times and the name the session is imported under. Rows are placed 38 pixels apart by
    /// Logging_Run.TransferAndProcessByteBuffer.
    /// </summary>
    public class SessionInfoRowPanel : Panel
    {
        public CheckBox checkbox = new CheckBox();
        public TextBox filenameTextbox = new TextBox();
        public Logging_Run loggingRun;

        public SessionInfoRowPanel()
        {
            checkbox.Font = new Font("Tahoma", 12F);
            checkbox.Location = new Point(10, 5);
            checkbox.Size = new Size(820, 28);
            filenameTextbox.Font = new Font("Tahoma", 12F);
            filenameTextbox.Location = new Point(840, 5);
            filenameTextbox.Size = new Size(380, 28);
            Size = new Size(1230, 38);
            Visible = false;
            Controls.Add(checkbox);
            Controls.Add(filenameTextbox);
        }

        /// <summary>
        /// Links the row to the run it lists.
        /// </summary>
        public void AssignLogginRun(Logging_Run inputLoggingRun)
        {
            loggingRun = inputLoggingRun;
        }
    }
}
