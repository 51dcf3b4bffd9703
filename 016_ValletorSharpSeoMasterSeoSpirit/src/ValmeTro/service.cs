/*
 * Defines the shapes that XmlSerializer reads and writes for a remote service under one XML
 * namespace, and the result wrappers that its asynchronous calls hand back. The two data classes,
 * a monitored site and a licence record, are plain property bags: each public property reads or
 * writes one private field, with no checks or copies. Each event-args class stores the reply's
 * object array and exposes typed values read from fixed positions in it. Every Result getter first
 * calls RaiseExceptionIfNecessary, so reading a result after a failed or cancelled call throws
 * instead of returning data.
 */
namespace Valletor.SharpSeoMaster.SeoSpirit.ValmeTro {
    /// <remarks/>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.valmetro.com/")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [global::System.SerializableAttribute()]
    public class SuperMonitorSiteInfo {
        
        /// <summary>
        /// Holds the site's ID as a string; like every reference field here it starts null and
        /// stays null if the XML has no matching element.
        /// </summary>
        private string idField;
        
        private string nameField;
        
        private string hostField;
        
        /// <summary>
        /// Keywords and FriendLinks are arrays that the getters return by reference, so a caller
        /// changing an element changes this object too; an empty array and null are different
        /// states after deserialization.
        /// </summary>
        private string[] keywordsField;
        
        /// <summary>
        /// Setting this to null is accepted; XmlSerializer then writes no element for it.
        /// </summary>
        private string[] friendLinksField;
        
        /// <remarks/>
        public string ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public string Host {
            get {
                return this.hostField;
            }
            set {
                this.hostField = value;
            }
        }
        
        /// <remarks/>
        public string[] Keywords {
            get {
                return this.keywordsField;
            }
            set {
                this.keywordsField = value;
            }
        }
        
        /// <remarks/>
        public string[] FriendLinks {
            get {
                return this.friendLinksField;
            }
            set {
                this.friendLinksField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.valmetro.com/")]
    public class tb_licence {
        
        /// <summary>
        /// Value type, so a missing element leaves it at 0 rather than null, which cannot be told
        /// apart from a real id of 0.
        /// </summary>
        private int idField;
        
        private string usernameField;
        
        private string deviceidField;
        
        private string licenceidField;
        
        private string productnameField;
        
        /// <summary>
        /// The only nullable member of either data class; together with IsNullable=true on its
        /// property, a null value is written as an element marked xsi:nil rather than being left
        /// out.
        /// </summary>
        private System.Nullable<System.DateTime> updatetimeField;
        
        /// <summary>
        /// Not nullable, so when the reply lacks this element it keeps DateTime.MinValue; test for
        /// that value before using it in date arithmetic.
        /// </summary>
        private System.DateTime buydateField;
        
        /// <summary>
        /// Same rule as buydate: a missing value reads as DateTime.MinValue, which compares as
        /// earlier than any real date.
        /// </summary>
        private System.DateTime expireddateField;
        
        private string adminField;
        
        private string agentCodeField;
        
        private string ordernumField;
        
        /// <remarks/>
        public int id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        public string username {
            get {
                return this.usernameField;
            }
            set {
                this.usernameField = value;
            }
        }
        
        /// <remarks/>
        public string deviceid {
            get {
                return this.deviceidField;
            }
            set {
                this.deviceidField = value;
            }
        }
        
        /// <remarks/>
        public string licenceid {
            get {
                return this.licenceidField;
            }
            set {
                this.licenceidField = value;
            }
        }
        
        /// <remarks/>
        public string productname {
            get {
                return this.productnameField;
            }
            set {
                this.productnameField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> updatetime {
            get {
                return this.updatetimeField;
            }
            set {
                this.updatetimeField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime buydate {
            get {
                return this.buydateField;
            }
            set {
                this.buydateField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime expireddate {
            get {
                return this.expireddateField;
            }
            set {
                this.expireddateField = value;
            }
        }
        
        /// <remarks/>
        public string admin {
            get {
                return this.adminField;
            }
            set {
                this.adminField = value;
            }
        }
        
        /// <remarks/>
        public string agentCode {
            get {
                return this.agentCodeField;
            }
            set {
                this.agentCodeField = value;
            }
        }
        
        /// <remarks/>
        public string ordernum {
            get {
                return this.ordernumField;
            }
            set {
                this.ordernumField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetAllSiteCompletedEventArgs : global::System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// Reply values from the service call, in reply order; this class reads only index 0.
        /// </summary>
        private object[] results;
        
        /// <summary>
        /// Internal, so only code in this assembly builds these args; the array reference is kept
        /// as given, not copied.
        /// </summary>
        internal GetAllSiteCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public SuperMonitorSiteInfo[] Result {
            get {
                // Throws if the call failed, wrapping the stored exception, or if it was
                // cancelled, so the cast below only runs on a completed call.
                this.RaiseExceptionIfNecessary();
                // A null entry yields a null array rather than throwing; a value of another type
                // throws InvalidCastException.
                return ((SuperMonitorSiteInfo[])(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class RemoveSiteCompletedEventArgs : global::System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal RemoveSiteCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Unboxing to bool throws if the entry is null or is not a boxed bool, so a reply
                // must always carry a value at index 0.
                return ((bool)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class UpdateSiteCompletedEventArgs : global::System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal UpdateSiteCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Same check-then-unbox pattern as the other boolean results: true or false comes
                // straight from the reply, and no default is supplied when it is missing.
                return ((bool)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class AddSiteCompletedEventArgs : global::System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal AddSiteCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Reads the single boolean the reply carries; an empty results array throws
                // IndexOutOfRangeException here.
                return ((bool)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetAllLicenseCompletedEventArgs : global::System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// Holds the reply for the call whose result is a string array, read from index 0.
        /// </summary>
        private object[] results;
        
        internal GetAllLicenseCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                // May return null if the reply held no array; callers should check before
                // iterating.
                return ((string[])(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetAllLicense2CompletedEventArgs : global::System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal GetAllLicense2CompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public byte[][] Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Each inner byte array is one item of the reply; the outer array and its inner
                // arrays are returned as stored, not copied.
                return ((byte[][])(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetLicense2CompletedEventArgs : global::System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal GetLicense2CompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public tb_licence Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Returns the deserialized licence object or null; its date members follow the
                // defaults noted on tb_licence.
                return ((tb_licence)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class QueryScoreCompletedEventArgs : global::System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal QueryScoreCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Unboxing to int throws if index 0 holds null or a boxed type other than int,
                // such as long.
                return ((int)(results[0]));
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class LoginCompletedEventArgs : global::System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal LoginCompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Read only after RaiseExceptionIfNecessary passes; a cancelled call throws
                // InvalidOperationException instead of returning false.
                return ((bool)(results[0]));
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Login2CompletedEventArgs : global::System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// Unlike the other wrappers, this array carries two reply values: the boolean at index 0
        /// and a date at index 1, and that order must hold.
        /// </summary>
        private object[] results;
        
        internal Login2CompletedEventArgs(object[] results, global::System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Index 0 is the boolean result; both getters check for errors independently, so
                // either can be read first.
                return ((bool)(results[0]));
            }
        }
        
        /// <remarks/>
        public System.DateTime regdate {
            get {
                this.RaiseExceptionIfNecessary();
                // The second reply value; an array with only one entry throws
                // IndexOutOfRangeException here, and a null entry throws on unboxing.
                return ((System.DateTime)(results[1]));
            }
        }
    }
}
