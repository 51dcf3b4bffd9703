namespace Valletor.ValmeTro.SmartCollector.Properties
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.Resources;
    using System.Runtime.CompilerServices;

    [DebuggerNonUserCode, GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class Resources
    {
        private static CultureInfo resourceCulture;
        private static ResourceManager resourceMan;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return resourceCulture;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                resourceCulture = value;
            }
        }

        internal static Bitmap draft_add
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap) ResourceManager.GetObject("draft_add", resourceCulture);
            }
        }

        internal static Bitmap draft_admin
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap) ResourceManager.GetObject("draft_admin", resourceCulture);
            }
        }

        internal static Bitmap draft_collect
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap) ResourceManager.GetObject("draft_collect", resourceCulture);
            }
        }

        internal static Bitmap draft_delete
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap) ResourceManager.GetObject("draft_delete", resourceCulture);
            }
        }

        internal static Bitmap draft_edit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap) ResourceManager.GetObject("draft_edit", resourceCulture);
            }
        }

        internal static Bitmap draft_home
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap) ResourceManager.GetObject("draft_home", resourceCulture);
            }
        }

        internal static Bitmap draft_man
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap) ResourceManager.GetObject("draft_man", resourceCulture);
            }
        }

        internal static Bitmap draft_publish
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap) ResourceManager.GetObject("draft_publish", resourceCulture);
            }
        }

        internal static Bitmap draft_savekeyword
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap) ResourceManager.GetObject("draft_savekeyword", resourceCulture);
            }
        }

        internal static Bitmap draft_sort
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap) ResourceManager.GetObject("draft_sort", resourceCulture);
            }
        }

        internal static Bitmap draft_stop
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap) ResourceManager.GetObject("draft_stop", resourceCulture);
            }
        }

        internal static Bitmap info
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap) ResourceManager.GetObject("info", resourceCulture);
            }
        }

        internal static string MetaWeblog_Template_Publish
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ResourceManager.GetString("MetaWeblog_Template_Publish", resourceCulture);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new ResourceManager("Valletor.ValmeTro.SmartCollector.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static Bitmap setup
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Bitmap) ResourceManager.GetObject("setup", resourceCulture);
            }
        }

        internal static Icon SharpDevelop
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Icon) ResourceManager.GetObject("SharpDevelop", resourceCulture);
            }
        }
    }
}
