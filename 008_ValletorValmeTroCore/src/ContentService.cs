using ICSharpCode.SharpDevelop.Gui;

namespace Valletor.ValmeTro.Core
{
    /// <summary>
    /// Opens a content in the workbench through the first content binding that can create it.
    /// </summary>
    public static class ContentService
    {
        public static void Open(IContent content)
        {
            IContentBinding binding = ContentBindingService.GetBinding(content);
            if (binding != null)
            {
                WorkbenchSingleton.Workbench.ShowView((IViewContent)binding.CreateContent(content));
            }
        }
    }
}
