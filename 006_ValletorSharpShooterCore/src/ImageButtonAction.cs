/*
 * Clicks the input element found at ElementLocation. Any input type passes the check, not only
 * image inputs, and a missing or non-input element raises WebFormExecption.
 */
using System;
using System.Windows.Forms;
using mshtml;

namespace Valletor.SharpShooter.Core
{
	[Serializable()]
	public class ImageButtonAction:Action
	{
		public override void Do(HtmlDocument document)
		{
			HtmlElement e = ElementLocator.GetElement(document, ElementLocation);
			if(e!=null)
			{
				HTMLInputElement imagebutton = e.DomElement as HTMLInputElement;
				if(imagebutton==null)
				{
					throw new WebFormExecption("不是有效的ImageButton，不能做Click()动作, ImageButton:"+ElementLocation);
				}
				imagebutton.click();
			}
			else
			{				
				throw new WebFormExecption("没有找到ImageButton，不能做Click()动作, ImageButton:"+ElementLocation);
			}
		}
	}
}
