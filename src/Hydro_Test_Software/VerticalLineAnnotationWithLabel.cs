using System.Windows.Forms.DataVisualization.Charting;

namespace Hydro_Test_Software
{
    /// <summary>
    /// A test window line and its time label. The line exists from the start (its X stays NaN
    /// until it is placed, which the page and the archive read); the label stays null until
    /// AddVerticalAnnotationLine builds both, which is how the page knows the lines exist.
    /// </summary>
    public class VerticalLineAnnotationWithLabel
    {
        public VerticalLineAnnotation line = new VerticalLineAnnotation();
        public RectangleAnnotation label;
    }
}
