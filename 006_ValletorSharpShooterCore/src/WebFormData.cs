/*
 * Stores named string values that fill web form fields and script placeholders.
 */
using System.Collections.Generic;

namespace Valletor.SharpShooter.Core
{
    public class WebFormData
    {
        private Dictionary<string, string> data;

        public WebFormData()
        {
            data = new Dictionary<string, string>();
        }        

        /// <summary>
        /// Returns a copy of the keys, so later changes to the dictionary don't alter the array.
        /// </summary>
        public string[] GetAttributeNames()
        {
            List<string> nameList = new List<string>();
            foreach (string name in data.Keys)
            {
                nameList.Add(name);
            }

            return nameList.ToArray();
        }

        /// <summary>
        /// Returns null for an unknown attribute instead of throwing.
        /// </summary>
        public string GetValue(string attribute)
        {
            if (data.ContainsKey(attribute))
            {
                return data[attribute];
            }
            return null;
        }
        
		/// <summary>
		/// Adds only names not already present, so existing values win: {a:1} combined with {a:2,
		/// b:3} gives {a:1, b:3}.
		/// </summary>
		public void Combine(WebFormData source)
		{

			foreach (string name in source.Data.Keys)
			{
				if (!data.ContainsKey(name))
				{
					data.Add(name,source.data[name]);					
				}
			}

		}

        public Dictionary<string, string> Data
        {
            get { return data; }
            set { data = value; }
        }
    }
    
}
