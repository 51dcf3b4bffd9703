/*
 * Holds one hotword: an ID, a keyword and a link address. GetLink renders it as
 * [keyword(address)], or as the bare keyword when the address is null or empty.
 */
namespace Valletor.ValmeTro.SmartCollector
{
	public class HotwordItem
	{
		private string id = string.Empty;
		public string ID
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
		private string keyword = string.Empty;
		public string Keyword
		{
			get
			{
				return keyword;
			}
			set
			{
				keyword = value;
			}
		}
		private string address = string.Empty;
		public string Address
		{
			get
			{
				return address;
			}
			set
			{
				address = value;
			}
		}

		public HotwordItem()
		{
		}

		public HotwordItem(string keyword, string address)
		{
			this.keyword = keyword;
			this.address = address;
		}

		public string GetLink()
		{
			if (string.IsNullOrEmpty(Address))
			{
				return Keyword;
			}
			return "[" + Keyword + "(" + Address + ")]";
		}
	}
}
