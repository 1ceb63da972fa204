namespace SampleRDC.Properties {
    /// <summary>
    ///   强类型的资源类，用于取得菜单和工具栏的图片。
    /// </summary>
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("SampleRDC.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap connect {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("connect"))); }
        }

        internal static System.Drawing.Bitmap contacts_add {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("contacts_add"))); }
        }

        internal static System.Drawing.Bitmap document_2_add {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("document_2_add"))); }
        }

        internal static System.Drawing.Bitmap File_List {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("File_List"))); }
        }

        internal static System.Drawing.Bitmap x_alt {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("x_alt"))); }
        }
    }
}
