/*
 * Loads the content bindings registered in the add-in tree under one path, once, in the static
 * constructor. GetBinding returns the first of them that accepts a given content object.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ICSharpCode.Core;

using Valletor.ValmeTro.Core;
using ICSharpCode.SharpDevelop.Gui;

namespace Valletor.ValmeTro.Core
{
    /// <summary>
    /// 内容化公共类
    /// </summary>
    public sealed class ContentBindingService
    {
        static List<ContentBindingDescriptor> bindings        = new List<ContentBindingDescriptor>();
        private ContentBindingService() {}

        static ContentBindingService()
        {
            // Replaces the empty list from the field initializer. This runs once, before any
            // static member is first used, so the list is never rebuilt afterward.
            bindings = AddInTree.BuildItems<ContentBindingDescriptor>("/ValmeTro/ContentBindings", null);
        }

        /// <summary>
        /// 根据传入的对象创建绑定对象
        /// </summary>
        public static IContentBinding GetBinding(IContent content)
        {
            // The order of the descriptors from the add-in tree sets priority: the first binding
            // whose CanCreateContent returns true wins.
            foreach (ContentBindingDescriptor binding in bindings)
            {
                if (binding.Binding.CanCreateContent(content))
                {
                    return binding.Binding;
                }
            }
            // Null means no registered binding accepts the content, so callers must check for it.
            return null;
        }

        /// <summary>
        /// 绑定到工作台
        /// </summary>
        public static void AttachSubWindows(ICSharpCode.SharpDevelop.Gui.IViewContent viewContent, bool isReattaching)
        {
        }
    }
}
