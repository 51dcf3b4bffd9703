/*
 * Keeps one user-wide list of custom keywords, loaded lazily from a fixed-named XML file under the
 * user's base directory and saved back there.
 */
using System;
using Valletor.ValmeTro.Core;
using System.Collections.Generic;
namespace Valletor.SharpSeoMaster.SeoSpirit
{
    public class CustomKeywords : Locatable
    {
        public List<String> Keywords;

        public void Save()
        {
            string file = this.LocateFile;
            if (String.IsNullOrEmpty(LocateFile))
            {
                // This is the same fixed file that Instance reads, so a list without a LocateFile
                // is saved where it will later be found.
                file = XmlWorkspace.GetFile(UserMagr.BaseDirectory, "定制关键字");
            }
            this.Save(file);
        }

        private static CustomKeywords instance;
        public static CustomKeywords Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new CustomKeywords();
                    if (XmlWorkspace.HasNode(XmlWorkspace.GetFile(UserMagr.BaseDirectory, "定制关键字")))
                    {
                        instance = XmlWorkspace.GetNode(XmlWorkspace.GetFile(UserMagr.BaseDirectory, "定制关键字")) as CustomKeywords;
                    }
                    else
                    {
                        // When no node is stored yet, an empty list is saved at once, so the file
                        // exists on later runs.
                        instance.Keywords = new List<string>();
                        instance.Save();
                    }
                }
                return instance;
            }
        }
        public CustomKeywords()
        { 
        }
    }
}
