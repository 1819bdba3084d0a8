/*
 * Shows the PDF at the given path in an embedded Acrobat viewer that fills the form.
 */
using System.Windows.Forms;

namespace Hydro_Test_Software
{
    public partial class PreviewPDF_Form : Form
    {
        public PreviewPDF_Form(string path)
        {
            InitializeComponent();

            axAcroPDF1.LoadFile(path);
        }
    }
}
