/*
 * Supplies the plug-in set of data getters, which read values out of an HtmlDocument into
 * WebFormData. The doozer creates each getter from the add-in tree by instantiating the class
 * named in the codon's "class" property. DataGetters builds the list under one tree path on first
 * use and caches it for every later call.
 */
using System.Collections.Generic;
using ICSharpCode.Core;

namespace Valletor.SharpShooter.Core
{
    //获取HtmlDocument中的内容
    public sealed class HtmlDocumentDataGetterDoozer : IDoozer
    {
        static List<HtmlDocumentDataGetter> _dataGetters;

        public bool HandleConditions
        {
            get { return false; }
        }

        public object BuildItem(object caller, Codon codon, System.Collections.ArrayList subItems)
        {
            return codon.AddIn.CreateObject((string)codon.Properties["class"]);
        }

        public static List<HtmlDocumentDataGetter> DataGetters
        {
            get
            {
                try
                {
                    if (_dataGetters == null)
                    {
                        _dataGetters = AddInTree.BuildItems<HtmlDocumentDataGetter>("/SharpDevelop/WebForm/HtmlDocumentDataGetter", null);
                    }
                    return _dataGetters;
                }
                catch
                {
                    // If building fails, a new empty list is returned and nothing is cached, so
                    // the next call tries the add-in tree again.
                    return new List<HtmlDocumentDataGetter>();
                }
            }
        }
    }

    public abstract class HtmlDocumentDataGetter
    {
        public abstract string Name { get ; }

        string fieldName;
        public string FieldName
        {
            get { return fieldName; }
            set { fieldName = value; }
        }

        bool afterSubmit;
        public bool AfterSubmit
        {
            get { return afterSubmit; }
            set { afterSubmit = value; }
        }	
	
        public abstract void GetData(System.Windows.Forms.HtmlDocument document, WebFormData data);

        public abstract bool ShowEditor();

        public abstract HtmlDocumentDataGetter NewInstance(); 

        public abstract string Description { get; }

        /// <summary>
        /// ToString returns Name, so a list control that holds getters displays their names.
        /// </summary>
        public override string ToString()
        {
            return this.Name;
        }
    }
    
}
