/*
 * Connects WebFormContent to its editor view: the binding accepts only content of that type and
 * wraps it in a new WebFormViewContent.
 */
using Valletor.ValmeTro.Core;

namespace Valletor.SharpShooter.Core
{
    public class WebFormContentBinding : IContentBinding
    {
        public WebFormContentBinding()
        {
        }

        public bool CanCreateContent(IContent content)
        {
            return content is WebFormContent;
        }

        public ITaskViewContent CreateContent(IContent content)
        {
            return new WebFormViewContent(content);
        }
    }

    public class WebFormContent : IContent
    {
        WebForm form;
        public WebForm WebForm
        {
            get { return form; }
            set { form = value; }
        }

        public WebFormContent(WebForm form)
        {
            this.WebForm = form;
        }

        public string ContentType
        {
            // Returns a fixed content type string, the same for every WebForm held.
            get { return "Blog设计"; }
        }
    }
}
