/*
 * Fills one element of a loaded HtmlDocument with a value from WebFormData. SetContent finds the
 * element by its location, looks the value up under AttributeName and passes it to the subclass's
 * SetElementValue. BaiduBlogEditorField writes the value as HTML into the body of the first frame
 * nested inside a frame element.
 */
using System;

using System.Windows.Forms;
using mshtml;

namespace Valletor.SharpShooter.Core
{
    [Serializable]
    public abstract class Field : ICloneable
    {
        string elementLocation;
        public string ElementLocation
        {
            get { return elementLocation; }
            set { elementLocation = value; }
        }

        string attributeName;
        public string AttributeName
        {
            get { return attributeName; }
            set { attributeName = value; }
        }

        public void SetContent(HtmlDocument document,WebFormData formdata)
        {
            HtmlElement element = ElementLocator.GetElement(document, this.ElementLocation);
            if (element == null)
            {
                throw new WebFormExecption("没有找到页面元素:" + this.ElementLocation);
            }
            string val = formdata.GetValue(this.AttributeName);
            // When the form data has no entry for the attribute name, the name itself is written
            // as literal text. For example, a name "hello" with no entry puts the text "hello"
            // into the element.
            if (val == null)
            {
                val = this.AttributeName;
            }
            SetElementValue(element, val);
        }

        protected abstract void SetElementValue(HtmlElement element, string value);

        #region ICloneable Members

        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion
    }

    public class BaiduBlogEditorField : Field
    {
        protected override void SetElementValue(HtmlElement element, string value)
        {
            HTMLFrameElement frame = element.DomElement as HTMLFrameElement;
			
            // frames.item takes its index by ref as an object, so index 0 is first boxed into a
            // local.
            object o = 0;

            var window = frame.contentWindow.frames.item(ref o) as IHTMLWindow2;        
            window.document.body.innerHTML = value;
        }    
    }
}
