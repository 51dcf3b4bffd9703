/*
 * Resolves HTML elements and windows in a WebBrowser document from location strings of the form
 * kind|value. GetElement splits the string and dispatches on the kind. id looks up by id; form
 * picks a form by index and then a submit button inside it; frame returns a frame's host element;
 * name walks a dot-separated path down from the body through GetElementByStep and GetElementByTag.
 * A malformed location raises WebFormExecption, while several lookups that find nothing return
 * null.
 */
using System;
using System.Windows.Forms;
using mshtml;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop.Project;

namespace Valletor.SharpShooter.Core
{
	public static class ElementLocator
	{
		
		/// <summary>
		/// Counts submit-type inputs first and then submit-type button elements in one running
		/// count, and returns the element where the count reaches buttonindex. With two submit
		/// inputs and one submit button, index 3 yields the button wherever it sits in the markup.
		/// Fewer matches give null.
		/// </summary>
		private static HtmlElement GetSubmitButton(HtmlElement form, int buttonindex)
		{
			int index = 0;
			
			if(buttonindex<1)
			{
				throw new WebFormExecption("获取Form中的Submit按钮出错，Submit的索引值不能小于1。index:"+buttonindex);
			}			
			
			foreach(HtmlElement e in form.GetElementsByTagName("input"))
			{
				HTMLInputElement button = e.DomElement as HTMLInputElement;
				if(button != null && button.type=="submit")
				{
					index++;
				}
				
				if(index==buttonindex)
				{
					return e;
				}
			}
			
			foreach(HtmlElement e in form.GetElementsByTagName("button"))
			{
				HTMLButtonElement button = e.DomElement as HTMLButtonElement;
				if(button != null && button.type=="submit")
				{
					index++;
				}
				
				if(index==buttonindex)
				{
					return e;
				}				
			}
			
			return null;
		}

		
		public static IHTMLWindow2 GetWindow(HtmlDocument document, string windowpath)
		{			
			if(string.IsNullOrEmpty(windowpath))
			{				
				return document.Window.DomWindow as IHTMLWindow2;
			}
			else
			{
				// Boxed as object because the COM item call takes it by ref; a path that is not an
				// integer falls back to frame 0.
				object index = 0;
				
				try
				{
					index = int.Parse(windowpath);
				}
				catch
				{
					index = 0;
				}				
				
				try 
				{	
					// Any exception from the frame lookup yields null.
					return ((IHTMLFramesCollection2)(((IHTMLWindow2)(document.Window.DomWindow)).frames)).item(ref index) as IHTMLWindow2;					
				}
				catch
				{					
					return null;
				}
			}
		}
		
		public static HtmlElement GetElement(HtmlDocument document, String location)
		{
			if(location==null)
			{
				throw new WebFormExecption("GetElement error. Location不能为空。");
			}
			
			// Empty pieces are dropped, so "id||x" still counts as two steps, while a value that
			// contains another | is rejected.
			string[] steps = location.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
			
			if(steps.Length!=2)
			{
				 throw new WebFormExecption("GetElement error. Location的格式不正确，Location:"+location);
			}
			
			if(steps[0].ToLower().Equals("id"))
			{
				return document.GetElementById(steps[1]);
			}
			else if(steps[0].ToLower().Equals("form"))
			{
				try
				{									
					// The value is formIndex.buttonIndex, so "form|0.2" means the second submit
					// button of the first form. Parse errors, a missing part, a bad form index and
					// the not-a-form exception are all rewrapped by the catch below.
					string[] subSteps = steps[1].Split(".".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);				
					
					HtmlElement formElement = document.Forms[int.Parse(subSteps[0])];
					if(formElement.DomElement is HTMLFormElement)
					{
						return GetSubmitButton(formElement, int.Parse(subSteps[1]));
					}
					else
					{					
						throw new WebFormExecption("没有找到需要的表单。Location:"+location);
					}
				}
				catch(Exception e)
				{
					throw new WebFormExecption("处理Location出错："+location,e);
				}
			}
			else if(steps[0].ToLower().Equals("frame"))
			{
				try
				{
					int frameindex = int.Parse(steps[1]);
					// Returns the element that hosts the frame, not the frame's document.
					return document.Window.Frames[frameindex].WindowFrameElement;
				}
				catch(Exception e)
				{
					throw new WebFormExecption("处理Location出错："+location,e);
				}
			}
			else if(steps[0].ToLower().Equals("name"))
			{			
				// Each dot-separated step is a name, [n] for the n-th child, or * for any child.
				// For example, "name|*.[0].q" searches each body child for a first child that
				// holds an element named q.
				String[] names = steps[1].Split(".".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
				
				if(names.Length<=0)
				{
					 throw new WebFormExecption("GetElement error. Location的格式不正确，Location:"+location);
				}
				return GetElementByStep(names, 0, document.Body);
			}
			else
			{
				throw new WebFormExecption("GetElement error. 未支持的Location定位方式，Location:"+location);
			}
		}
		
		private static HtmlElement GetElementByTag(string tag, HtmlElement parent)
		{			
			// [n] picks a direct child by zero-based position; a position past the end gives null,
			// and a non-numeric one throws from int.Parse.
			if(tag.StartsWith("[") && tag.EndsWith("]"))
			{
				string index = tag.Substring(1,tag.Length-2);
				int idx = int.Parse(index);
				if(idx>parent.Children.Count-1)
				{
					return null;
				}
				else
				{					
					return parent.Children[idx];
				}
			}
			else
			{
				// Any other step matches by name or id among all descendants, not only direct
				// children.
				return parent.All[tag];				
			}
		}
		
		private static HtmlElement GetElementByStep(string[] names, int index, HtmlElement parent)
		{
			String name = names[index];
			
			// The last step is resolved directly, with no further descent.
			if(index==names.Length-1)
			{
				return GetElementByTag(name, parent);
			}
			else
			{
				// A wildcard backtracks: each child is tried in order, and the first complete
				// match down the rest of the path wins.
				if(name.Equals("*"))
				{
					foreach(HtmlElement e in parent.Children)
					{
						HtmlElement res = GetElementByStep(names, index+1, e);
						if(res!=null)
						{
							return res;
						}
					}
					return null;
				}
				else
				{
					HtmlElement e = GetElementByTag(name, parent);
					
					if(e==null)
					{
						return null;
					}
					else
					{
						return GetElementByStep(names, index+1, e);
					}
				}
			}			
		}
	}
}
