/*
 * Models a replayable step on a loaded HtmlDocument. Each action names its target element by a
 * location string that ElementLocator resolves, and a subclass acts on that element in Do.
 * ButtonAction clicks the element as an HTML button, and throws WebFormExecption when nothing is
 * found or the element is not a button.
 */
using System;
using System.Windows.Forms;

using mshtml;

namespace Valletor.SharpShooter.Core
{
    [Serializable]
    public abstract class Action:ICloneable
    {
        string elementLocation;
        public string ElementLocation
        {
            get { return elementLocation; }
            set { elementLocation = value; }
        }

        public abstract void Do(HtmlDocument document);

        /// <summary>
        /// MemberwiseClone makes a shallow copy, so fields that a subclass adds are copied by
        /// reference.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }

    [Serializable]
    public class ButtonAction : Action
    {
        public override void Do(HtmlDocument document)
        {
            HtmlElement element = ElementLocator.GetElement(document, this.ElementLocation);            
            if (element != null)
            {                
                HTMLButtonElement button = element.DomElement as HTMLButtonElement;
                if (button == null)
                {
                    throw new WebFormExecption("不是有效的Button，不能做Click()动作, Button:" + this.ElementLocation);
                }
                button.click();
            }
            else
            { 
                throw new WebFormExecption("没有找到Button，不能做Click()动作, Button:" + this.ElementLocation);
            }
        }       
    }
}
