/*
 * Defines the base type for navigator items: each has an id set at construction, display
 * properties, an abstract Do action and a sub-item list that is empty by default.
 * FunctionItemDescriptor wraps an add-in Codon. It takes its Id from the codon's id property, and
 * each getFunction call creates a new instance of the class named by the codon's class property,
 * with Name set from the parsed name property.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Collections.Generic;
using ICSharpCode.Core;

namespace Valletor.SharpShooter.Core.NavigatorBar
{
	/// <summary>
    /// 总控项描述符
    /// </summary>
	public abstract class FunctionItem
	{		
		private string _id;
		private string _category;
		private string _name;
		private Image _icon;
		private string _description;

		public FunctionItem()
		{
			// Each item starts with a fresh GUID string, which callers can overwrite through the
			// setter.
			this.Id = Guid.NewGuid().ToString();
		}

		public string Id
		{
			get { return _id; }
			set { _id = value; }
		}

		public virtual string Category
		{
			get { return _category; }
			set { _category = value; }
		}

		public virtual string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		public virtual Image Icon
		{
			get { return _icon; }
			set { _icon = value; }
		}

		public virtual string Description
		{
			get { return _description; }
			set { _description = value; }
		}
		
		public abstract void Do();
		
		public virtual List<FunctionItem> GetSubItems()
		{
			return new List<FunctionItem>();
		}
	}
	
	/// <summary>
    /// 描述一个Wowseo Webtest的总控项
    /// </summary>
	public sealed class FunctionItemDescriptor
	{
		private Codon codon;
		private String id;
		
		public FunctionItemDescriptor(Codon codon)
		{
			this.codon = codon;
			Id = codon.Properties["id"];
		}		
		
		public String Id
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}
		
		public FunctionItem getFunction()
		{			
			// The cast throws InvalidCastException if the created object does not derive from
			// FunctionItem.
			FunctionItem funcitem = (FunctionItem)codon.AddIn.CreateObject(codon.Properties["class"]);
			funcitem.Name = StringParser.Parse(codon.Properties["name"]);
			return funcitem;
		}
	}
}
