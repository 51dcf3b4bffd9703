// Stands in for SharpDevelop: option panels. SetupFromXmlStream builds the panel's controls from an
// XML form (<Components><System.Windows.Forms.UserControl><Name value="..."/>...<Controls>...),
// Get<T>(name) finds them; the options dialog loads and stores each panel it shows.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using ICSharpCode.Core;

namespace ICSharpCode.SharpDevelop.Gui
{
	public class BaseSharpDevelopUserControl : UserControl
	{
		readonly Dictionary<string, Control> controlDictionary = new Dictionary<string, Control>();

		public T Get<T>(string name) where T : Control
		{
			Control c;
			return controlDictionary.TryGetValue(name, out c) ? (T)c : null;
		}

		public void SetupFromXmlStream(Stream stream)
		{
			if (stream == null) throw new ArgumentNullException("stream");
			XmlDocument doc = new XmlDocument();
			using (stream) doc.Load(stream);
			XmlElement root = doc.DocumentElement;
			if (root.Name == "Components") root = FirstElement(root);
			SuspendLayout();
			SetUp(this, root);
			ResumeLayout(false);
		}

		static XmlElement FirstElement(XmlElement parent)
		{
			foreach (XmlNode n in parent.ChildNodes)
				if (n is XmlElement) return (XmlElement)n;
			return null;
		}

		void SetUp(Control control, XmlElement element)
		{
			foreach (XmlNode node in element.ChildNodes) {
				XmlElement el = node as XmlElement;
				if (el == null) continue;
				if (el.Name == "Controls") {
					List<Control> children = new List<Control>();
					foreach (XmlNode c in el.ChildNodes) {
						XmlElement ce = c as XmlElement;
						if (ce == null) continue;
						Type type = Type.GetType(ce.Name + ", System.Windows.Forms, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")
							?? Type.GetType(ce.Name, true);
						Control child = (Control)Activator.CreateInstance(type);
						SetUp(child, ce);
						children.Add(child);
					}
					// the XML lists controls front to back, as the designer adds them
					for (int i = children.Count - 1; i >= 0; i--) control.Controls.Add(children[i]);
				} else {
					SetProperty(control, el.Name, el.GetAttribute("value"));
				}
			}
			if (control != this && !string.IsNullOrEmpty(control.Name)) controlDictionary[control.Name] = control;
		}

		static void SetProperty(Control control, string name, string value)
		{
			if (control is BaseSharpDevelopUserControl && name == "Name") return;
			PropertyDescriptor p = TypeDescriptor.GetProperties(control)[name];
			if (p == null || p.IsReadOnly) return;
			object v;
			if (p.PropertyType == typeof(string)) v = StringParser.Parse(value);
			else if (p.PropertyType == typeof(Point) || p.PropertyType == typeof(Size)) {
				// "{X=8,Y=16}" / "{Width=80, Height=24}" or "8, 16"
				MatchCollection m = Regex.Matches(value, "-?\\d+");
				int a = int.Parse(m[0].Value), b = int.Parse(m[1].Value);
				v = p.PropertyType == typeof(Point) ? (object)new Point(a, b) : new Size(a, b);
			} else v = p.Converter.ConvertFromInvariantString(value);
			p.SetValue(control, v);
		}
	}

	public abstract class AbstractOptionPanel : BaseSharpDevelopUserControl, IDialogPanel
	{
		bool wasActivated;

		public Control Control { get { return this; } }

		public virtual void LoadPanelContents()
		{
		}

		public virtual bool StorePanelContents()
		{
			return true;
		}

		public virtual bool ReceiveDialogMessage(DialogMessage message)
		{
			switch (message) {
				case DialogMessage.Activated:
					if (!wasActivated) {
						wasActivated = true;
						LoadPanelContents();
					}
					break;
				case DialogMessage.OK:
					if (wasActivated) return StorePanelContents();
					break;
			}
			return true;
		}
	}
}
