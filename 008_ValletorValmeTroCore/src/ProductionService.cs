/*
 * Keeps a shared product number and a shared ProductList that is lazily loaded from CacheManager.
 * UpdateProductList downloads productlist.xml, deserializes it and copies its items into that
 * shared list before saving it. ProductItem and the list indexer let callers look products up by
 * ID.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Text;
using Lorveto.RapidDevelopSuit.Utilities;

namespace Valletor.ValmeTro.Core
{
	public class ProductionService
	{
		static string productNumber;
		public ProductionService()
		{
		}

        public static string ProductNumber
        {
            get
            {
                return productNumber;
            }
            set
            {
                productNumber = value;
            }
        }
       
		
		static ProductList productlist;
        public static ProductList ProductList
        {
		  get
		  {
			    if(productlist == null)
			    {
				    List<ProductList> products = CacheManager<ProductList>.Instance.GetAll();
				    if(products.Count > 0)
				    {
					    productlist = products[0];
				    }
				    else
				    {
					// When the cache is empty, an empty list is created and saved at once, so
					// later loads find a stored record.
					productlist = new ProductList();
					productlist.Save();
				    }
			    }
				
				return productlist;
		  }
       }
    
        public static void UpdateProductList()
        {
            // The base URL comes from the property service, with a default, and "productlist.xml"
            // is appended to it. The local variable below shadows the static field of the same
            // name.
            string s = HttpService.GetHtml(ICSharpCode.Core.PropertyService.Get("ValmeTro.ProductionService.Url", "http://updates.example/plugin/") + "productlist.xml","utf-8");
            ProductList productlist =  XmlSerializationHelper.DeserializeObject<ProductList>(new StringBuilder(s)) ;
			// The shared instance is cleared and refilled in place rather than replaced, so
			// references already held to it see the new items.
			ProductList.Items.Clear();
			ProductList.Items.AddRange(productlist.Items.ToArray());
			ProductList.Save();
        }
       

	}
	
	public class ProductItem
	{
		public string Name;

		public string ID;

		public string Version;
		
		public string Description;
		
		public DateTime PublishDate;

		public override string ToString()
		{
			return Name;
		}

		public ProductItem()
		{
			// Every new item gets a fresh GUID. The XmlSerializer runs this constructor first, so
			// an ID present in the XML overwrites it.
			ID=Guid.NewGuid().ToString();
			PublishDate = DateTime.Now;
		}
	}
	
	public class ProductList :Locatable
	{
		public void  Save()
        {
            CacheManager<ProductList>.Instance.Save(this);
        }
		
		/// <summary>
		/// 根据ID检索产品。
		/// </summary>
		public ProductItem this[string id]{
		  get{
		    // This is a linear scan that returns the first item with an equal ID, or null when
		    // none match.
		    foreach(ProductItem item in Items)
		    {
			    	if (item.ID == id) {
					return item;
				}
		    }
			
			return null;
		  }		
		}
		
		public List<ProductItem> Items = new List<ProductItem>();
	}
}
