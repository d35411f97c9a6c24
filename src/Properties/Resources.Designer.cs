namespace Jaltavo.Properties
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Jaltavo.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }
        internal static System.Drawing.Bitmap _1489907018_icon_86_document_list
        {
            get
            {
                object obj = ResourceManager.GetObject("1489907018_icon-86-document-list", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap _1490005649_icon_26_trash_can
        {
            get
            {
                object obj = ResourceManager.GetObject("1490005649_icon-26-trash-can", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap _1490046606_icon_29_fake_grinning_face_eyebrows
        {
            get
            {
                object obj = ResourceManager.GetObject("1490046606_icon-29-fake-grinning-face-eyebrows", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap _1490082859_icon_28_information
        {
            get
            {
                object obj = ResourceManager.GetObject("1490082859_icon-28-information", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap _1491755524_icon_95_folder
        {
            get
            {
                object obj = ResourceManager.GetObject("1491755524_icon-95-folder", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap db
        {
            get
            {
                object obj = ResourceManager.GetObject("db", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap file_SDP
        {
            get
            {
                object obj = ResourceManager.GetObject("file_SDP", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap italy_flag
        {
            get
            {
                object obj = ResourceManager.GetObject("italy_flag", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap Logo_N4_sfondo_trasp___color_v_3
        {
            get
            {
                object obj = ResourceManager.GetObject("Logo N4 sfondo trasp - color v.3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        internal static System.Drawing.Bitmap save_print
        {
            get
            {
                object obj = ResourceManager.GetObject("save&print", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
