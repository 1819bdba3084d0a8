namespace Hydro_Test_Software.Properties {

    /// <summary>
    /// The images of Resources.resx (blank placeholders for the missing art).
    /// </summary>
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (resourceMan == null) {
                    resourceMan = new global::System.Resources.ResourceManager("Hydro_Test_Software.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap speakerfile1 {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("speakerfile1"))); }
        }

        internal static global::System.Drawing.Bitmap audiofile {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("audiofile"))); }
        }
    }
}
