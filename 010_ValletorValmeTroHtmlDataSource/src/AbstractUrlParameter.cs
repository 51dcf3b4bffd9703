/*
 * Defines the shared base for URL parameters. Subclasses supply the name, the value list, the
 * editor and the string form. The base adds a helper that decodes Base64 and then reads XML, plus
 * a way to create a blank copy of the concrete type.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Valletor.ValmeTro.Core;
using Lorveto.RapidDevelopSuit.Utilities;

namespace Valletor.ValmeTro.HtmlDataSource
{
    public abstract class AbstractUrlParameter : IUrlParameter
    {
        #region IUrlParameter 成员

        public abstract string Name
        {
            get;
        }
        public abstract List<string> GetAllValues(ThreadContext context);

        public abstract IUrlParameter Deserialize(string content);


        public abstract string Serialize();


        public abstract bool ShowEditor();
        #endregion
        public AbstractUrlParameter()
        {
        }
        /// <summary>
        /// The content is Base64-decoded first and only then read as XML of type T. The result is
        /// cast to IUrlParameter, so T must implement that interface or the cast throws.
        /// </summary>
        protected IUrlParameter Deserialize<T>(string content)
        {
            content = XmlSerializationHelper.DecodeBase64(content);
            StringBuilder sb = new StringBuilder(content);
            IUrlParameter parameter = (IUrlParameter)XmlSerializationHelper.DeserializeObject<T>(sb);
            return parameter;
        }



        #region IUrlParameter 成员


        /// <summary>
        /// Creates an instance of the runtime subclass, not of this base. Each subclass therefore
        /// needs a public parameterless constructor.
        /// </summary>
        public IUrlParameter NewInstance()
        {
            return (IUrlParameter)Activator.CreateInstance(this.GetType());
        }

        #endregion
    }
}
