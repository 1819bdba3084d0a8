// Stand-in for a small published "Draggable" control-extension snippet (not served as a package): lets the user drag a control with the mouse.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Control.Draggable
{
    public static class ControlExtension
    {
        // The point inside the control where the left button went down, or null when not dragging.
        private static readonly Dictionary<System.Windows.Forms.Control, Point?> draggables = new Dictionary<System.Windows.Forms.Control, Point?>();

        /// <summary>
        /// Turns dragging on or off. The control's own mouse handlers keep running beside these.
        /// </summary>
        public static void Draggable(this System.Windows.Forms.Control control, bool enable)
        {
            if (enable && !draggables.ContainsKey(control))
            {
                draggables.Add(control, null);
                control.MouseDown += control_MouseDown;
                control.MouseMove += control_MouseMove;
                control.MouseUp += control_MouseUp;
            }
            else if (!enable && draggables.Remove(control))
            {
                control.MouseDown -= control_MouseDown;
                control.MouseMove -= control_MouseMove;
                control.MouseUp -= control_MouseUp;
            }
        }

        private static void control_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                draggables[(System.Windows.Forms.Control)sender] = e.Location;
            }
        }

        private static void control_MouseMove(object sender, MouseEventArgs e)
        {
            System.Windows.Forms.Control control = (System.Windows.Forms.Control)sender;
            Point? start = draggables[control];
            if (start.HasValue)
            {
                control.Location = new Point(control.Left + e.X - start.Value.X, control.Top + e.Y - start.Value.Y);
            }
        }

        private static void control_MouseUp(object sender, MouseEventArgs e)
        {
            draggables[(System.Windows.Forms.Control)sender] = null;
        }
    }
}
