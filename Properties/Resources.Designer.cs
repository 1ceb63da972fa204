namespace SampleRDC.Properties {
    using System;

    /// <summary>
    ///   一个强类型的资源类，用于查找本地化的字符串等。
    /// </summary>
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("SampleRDC.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static System.Drawing.Bitmap connect {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("connect", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap contacts_add {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("contacts_add", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap document_2_add {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("document_2_add", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap File_List {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("File_List", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap x_alt {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("x_alt", resourceCulture))); }
        }
    }
}
