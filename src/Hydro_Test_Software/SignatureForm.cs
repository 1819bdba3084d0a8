using System;
using System.Drawing;
using System.Windows.Forms;

namespace Hydro_Test_Software
{
    /// <summary>
    /// A signature drawn with the mouse on a white area. It is drawn straight into stampBitmap, so
    /// the bitmap holds the signature however the form is closed (blank if nothing was drawn).
    /// </summary>
    public partial class SignatureForm : Form
    {
        public Bitmap stampBitmap;

        private Point lastPoint;
        private bool drawing = false;

        public SignatureForm()
        {
            InitializeComponent();

            // The bitmap is sized once, from the box's client area at this point; it is not
            // resized if the box later changes size.
            stampBitmap = new Bitmap(signaturePictureBox.ClientSize.Width, signaturePictureBox.ClientSize.Height);
            // A new bitmap starts transparent, so it is filled white here. This must run after the
            // bitmap exists because it draws into stampBitmap.
            clearButton_Click(this, EventArgs.Empty);
            signaturePictureBox.Image = stampBitmap;

        }//public SignatureForm()

        private void signaturePictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button starts a stroke. The point is stored for any button so the next
            // stroke starts where it was pressed.
            drawing = e.Button == MouseButtons.Left;
            lastPoint = e.Location;
        }

        private void signaturePictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            if (drawing)
            {
                using (Graphics g = Graphics.FromImage(stampBitmap))
                using (Pen pen = new Pen(Color.Black, 2))
                {
                    g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                    g.DrawLine(pen, lastPoint, e.Location);
                }
                // Each move draws a line from the previous point, so moving the point forward
                // keeps the stroke joined.
                lastPoint = e.Location;
                // Drawing into the bitmap does not repaint the box by itself, so each segment
                // would stay hidden without this call.
                signaturePictureBox.Invalidate();
            }
        }

        private void signaturePictureBox_MouseUp(object sender, MouseEventArgs e)
        {
            drawing = false;
        }

        private void clearButton_Click(object sender, EventArgs e)
        {
            using (Graphics g = Graphics.FromImage(stampBitmap))
            {
                g.Clear(Color.White);
            }
            signaturePictureBox.Invalidate();

        }//private void clearButton_Click(object sender, EventArgs e)

        private void okButton_Click(object sender, EventArgs e)
        {
            this.Close();

        }//private void okButton_Click(object sender, EventArgs e)
    }
}
