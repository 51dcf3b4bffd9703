/*
 * Submits the form element found at ElementLocation, and throws WebFormExecption when the locator
 * returns null or the element is not a form.
 */
using System;
using System.Windows.Forms;
using mshtml;

namespace Valletor.SharpShooter.Core
{
	public class FormSubmitAction:Action
	{
		public override void Do(HtmlDocument document)
		{
			HtmlElement e = ElementLocator.GetElement(document, ElementLocation);
			if(e!=null)
			{
				HTMLFormElement form = e.DomElement as HTMLFormElement;
				if(form==null)
				{
					throw new WebFormExecption("不是有效的Form，不能做submit()动作, <FORM>:"+ElementLocation);
				}
				form.submit();
			}
			else
			{				
				throw new WebFormExecption("没有找到<FORM>，不能做submit()动作, <FORM>:"+ElementLocation);
			}
		}
	}
}
