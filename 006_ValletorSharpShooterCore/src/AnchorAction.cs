/*
 * Clicks a hyperlink found through ElementLocation. It throws WebFormExecption when no element is
 * found or when the element is not an anchor.
 */
using System;
using mshtml;
using System.Windows.Forms;

namespace Valletor.SharpShooter.Core
{
	public class AnchorAction : Action {
		public override void Do (HtmlDocument document)
		{
			HtmlElement element = ElementLocator.GetElement(document, ElementLocation);
			
			if(element != null) {
				
				// The as cast yields null for any element that is not an anchor.
				HTMLAnchorElement ele = element.DomElement as HTMLAnchorElement;
				
				if(ele == null) {
					throw new WebFormExecption("不是有效的超链接元素，不能做Click()动作, <A>:" + ElementLocation);
				}
				
				ele.click();
			} else {
				throw new WebFormExecption("没有找到<A>，不能做Click()动作, <A>:" + ElementLocation);
			}
		}
	}
}
