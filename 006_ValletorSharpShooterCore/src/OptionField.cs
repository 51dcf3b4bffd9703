using System;
using System.Windows.Forms;

namespace Valletor.SharpShooter.Core
{
    [Serializable]
    public class TextField : Field
    {
        /// <summary>
        /// Writes the value attribute of the element.
        /// </summary>
        protected override void SetElementValue(HtmlElement element, string value)
        {            
            element.SetAttribute("value", value);
        }
    }
    [Serializable]
    public class OptionField:Field
    {
        /// <summary>
        /// Selects the option of the select element whose value is the given value.
        /// </summary>
        protected override void SetElementValue(HtmlElement element, string value)
        {
            element.SetAttribute("value", value);
        }
    }

}
