/*
 * Declares managed views of COM types so .NET code can drive them through runtime-callable
 * wrappers: three collection interfaces (a string name list, a category collection and an operator
 * collection) and one creatable operator class. No member has a managed body, so every call
 * crosses into the COM object, and behaviour, validation and failing HRESULTs (which surface as
 * managed exceptions) all come from that side. Collections hand out items through Item, ItemByID
 * and a custom-marshaled enumerator, and Operators.Item returns Operator objects of the kind
 * OperatorClass creates. Member order, dispatch ids and marshaling attributes must match the COM
 * type, since the runtime binds calls by them.
 */
namespace lannerix {
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;
    
    /// <summary />
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1018:MarkAttributesWithAttributeUsage", Justification="Follows Office primary interoperability assembly generation conventions.")]
    [ComImport()]
    [TypeLibType((System.Int16)4288)]
    [Guid("10022406-E260-11CF-AE68-00AA004A34D5")]
    [DefaultMember("Item")]
    public interface NameList : _IVSQLDMOStdObject, System.Collections.IEnumerable {
        
        /// <summary>
        /// Application, Parent, UserData and TypeOf repeat the members of _IVSQLDMOStdObject
        /// because a .NET COM interface does not carry its base interface's vtable slots; they must
        /// stay first and in this order so later slots line up.
        /// </summary>
        [DispId(1)]
        Application Application {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1)]
            get;
        }
        
        /// <summary>
        /// Typed as the shared base interface, so callers cast to a specific interface, which
        /// performs a QueryInterface and throws InvalidCastException if the parent does not support
        /// it.
        /// </summary>
        [DispId(2)]
        _IVSQLDMOStdObject Parent {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(2)]
            get;
        }
        
        /// <summary>
        /// The int is stored and returned by the COM object; [In] on the setter marks the value as
        /// input only.
        /// </summary>
        [DispId(3)]
        int UserData {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(3)]
            [param: In()]
            set;
        }
        
        [DispId(4)]
        SQLDMO_OBJECT_TYPE TypeOf {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
        }
        
        /// <summary>
        /// DispId 0 together with DefaultMember("Item") makes this the default member for
        /// late-bound callers; C# still calls Item(...) explicitly. Index travels as a VARIANT, so
        /// which kinds of key are accepted is decided by the COM object, not by this signature.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string Item([In()] [MarshalAs(UnmanagedType.Struct)] object Index);
        
        /// <summary>
        /// DispId -4 is the standard COM enumerator id; the custom marshaler wraps the returned
        /// IEnumVARIANT as a managed IEnumerator, which is what lets foreach run over the
        /// collection. Elements arrive as object and need casting.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [TypeLibFunc((System.Int16)1)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cust" +
            "omMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50" +
            "a3a")]
        System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Each read is a call across the COM boundary, so loops that test Count repeatedly pay
        /// that cost every time.
        /// </summary>
        [DispId(5)]
        int Count {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(5)]
            get;
        }
        
        /// <summary>
        /// Unlike the other two collections, this Refresh takes no ReleaseMemberObjects argument,
        /// although it shares dispatch id 102.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(102)]
        void Refresh();
        
        /// <summary>
        /// The name goes out as a BSTR (a null string becomes a null BSTR) and the int result is
        /// computed entirely by the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(105)]
        int FindName([In()] [MarshalAs(UnmanagedType.BStr)] string Name);
    }
    
    /// <summary />
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1018:MarkAttributesWithAttributeUsage", Justification="Follows Office primary interoperability assembly generation conventions.")]
    [ComImport()]
    [TypeLibType((System.Int16)4288)]
    [Guid("10041509-E260-11CF-AE68-00AA004A34D5")]
    [DefaultMember("Item")]
    public interface OperatorCategories : _IVSQLDMOStdObject, System.Collections.IEnumerable {
        
        /// <summary>
        /// The base members are declared again here for the same vtable reason as in NameList; each
        /// interface maps its own slots.
        /// </summary>
        [DispId(1)]
        Application Application {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1)]
            get;
        }
        
        [DispId(2)]
        _IVSQLDMOStdObject Parent {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(2)]
            get;
        }
        
        [DispId(3)]
        int UserData {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(3)]
            [param: In()]
            set;
        }
        
        [DispId(4)]
        SQLDMO_OBJECT_TYPE TypeOf {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
        }
        
        /// <summary>
        /// Returns the item as a Category interface wrapper rather than a string as NameList.Item
        /// does.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Category Item([In()] [MarshalAs(UnmanagedType.Struct)] object Index);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [TypeLibFunc((System.Int16)1)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cust" +
            "omMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50" +
            "a3a")]
        System.Collections.IEnumerator GetEnumerator();
        
        [DispId(5)]
        int Count {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(5)]
            get;
        }
        
        /// <summary>
        /// Looks up by an int ID, while Item takes a VARIANT index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Category ItemByID([In()] int ID);
        
        /// <summary>
        /// Object is marshaled as an interface pointer, so it must be a COM-visible object
        /// implementing Category, such as an existing wrapper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(100)]
        void Add([In()] [MarshalAs(UnmanagedType.Interface)] Category Object);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(101)]
        void Remove([In()] [MarshalAs(UnmanagedType.Struct)] object Index);
        
        /// <summary>
        /// When ReleaseMemberObjects is omitted, C# passes Type.Missing, which reaches the COM
        /// object as a missing VARIANT argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(102)]
        void Refresh([In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object ReleaseMemberObjects);
    }
    
    /// <summary>
    /// ComImport with this Guid makes new OperatorClass() activate the COM class of that CLSID, so
    /// construction fails if the class is not registered. ClassInterfaceType.None means no class
    /// interface is generated; callers use the _Operator and Operator interfaces.
    /// </summary>
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("10040200-E260-11CF-AE68-00AA004A34D5")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class OperatorClass : _Operator, Operator {
        
        /// <summary>
        /// virtual extern with InternalCall leaves the body to the runtime, which forwards the call
        /// to the COM object; AlertName goes as a BSTR and NotifyMethod as the enum value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(100)]
        public virtual extern void AddNotification([In()] [MarshalAs(UnmanagedType.BStr)] string AlertName, [In()] SQLDMO_NOTIFY_TYPE NotifyMethod);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(101)]
        public virtual extern void UpdateNotification([In()] [MarshalAs(UnmanagedType.BStr)] string AlertName, [In()] SQLDMO_NOTIFY_TYPE NotifyMethod);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(102)]
        public virtual extern void RemoveNotification([In()] [MarshalAs(UnmanagedType.BStr)] string AlertName);
        
        /// <summary>
        /// AlertName is an optional VARIANT, so leaving it out sends a missing argument rather than
        /// a null string; the result is a QueryResults wrapper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(103)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern QueryResults EnumNotifications([In()] SQLDMO_NOTIFY_TYPE NotifyMethod, [In()] SQLDMO_ENUMNOTIFY_TYPE AlertsToEnum, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object AlertName);
        
        /// <summary>
        /// NewName is an optional VARIANT; omitting it passes Type.Missing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(104)]
        public virtual extern void Remove([In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object NewName);
        
        /// <summary>
        /// BeginAlter, DoAlter and CancelAlter have no managed body, so nothing on this side
        /// enforces an order between them; any sequencing rule is kept by the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(105)]
        public virtual extern void BeginAlter();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(106)]
        public virtual extern void DoAlter();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(107)]
        public virtual extern void CancelAlter();
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(108)]
        public virtual extern void Refresh();
        
        /// <summary>
        /// ScriptType falls back to SQLDMOScript_Default through DefaultParameterValue, Script2Type
        /// through a C# default, and an omitted ScriptFilePath is sent as a missing VARIANT; the
        /// script text comes back as a BSTR converted to string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(109)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string Script([In()] [Optional()] [DefaultParameterValue(SQLDMO_SCRIPT_TYPE.SQLDMOScript_Default)] SQLDMO_SCRIPT_TYPE ScriptType, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object ScriptFilePath, [In()] SQLDMO_SCRIPT2_TYPE Script2Type = SQLDMO_SCRIPT2_TYPE.SQLDMOScript2_Default);
        
        /// <summary>
        /// Takes no arguments and returns a QueryResults wrapper, like EnumNotifications.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(110)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern QueryResults EnumJobNotifications();
    }

    
    /// <summary />
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1018:MarkAttributesWithAttributeUsage", Justification="Follows Office primary interoperability assembly generation conventions.")]
    [ComImport()]
    [TypeLibType((System.Int16)4288)]
    [Guid("10040203-E260-11CF-AE68-00AA004A34D5")]
    [DefaultMember("Item")]
    public interface Operators : _IVSQLDMOStdObject, System.Collections.IEnumerable {
        
        /// <summary>
        /// Same base members as the other collections, redeclared first so the vtable slots match.
        /// </summary>
        [DispId(1)]
        Application Application {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1)]
            get;
        }
        
        [DispId(2)]
        _IVSQLDMOStdObject Parent {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(2)]
            get;
        }
        
        [DispId(3)]
        int UserData {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(3)]
            [param: In()]
            set;
        }
        
        [DispId(4)]
        SQLDMO_OBJECT_TYPE TypeOf {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
        }
        
        /// <summary>
        /// Returns an Operator interface wrapper for the entry selected by the VARIANT Index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Operator Item([In()] [MarshalAs(UnmanagedType.Struct)] object Index);
        
        /// <summary>
        /// DispId and TypeLibFunc appear in the reverse order from the other collections, which
        /// makes no difference to the attributes applied.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [TypeLibFunc((System.Int16)1)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cust" +
            "omMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50" +
            "a3a")]
        System.Collections.IEnumerator GetEnumerator();
        
        [DispId(5)]
        int Count {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(5)]
            get;
        }
        
        /// <summary>
        /// Looks up an operator by int ID instead of the VARIANT index used by Item.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Operator ItemByID([In()] int ID);
        
        /// <summary>
        /// The operator is passed as an interface pointer, so an OperatorClass instance or other
        /// Operator wrapper fits here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(100)]
        void Add([In()] [MarshalAs(UnmanagedType.Interface)] Operator Object);
        
        /// <summary>
        /// Index selects the entry as a VARIANT, and NewName is optional in the same way as on
        /// OperatorClass.Remove; omitted, it goes as a missing VARIANT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(101)]
        void Remove([In()] [MarshalAs(UnmanagedType.Struct)] object Index, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object NewName);
        
        /// <summary>
        /// ReleaseMemberObjects is optional; omitting it passes Type.Missing to the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(102)]
        void Refresh([In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object ReleaseMemberObjects);
        
        /// <summary>
        /// Same optional-argument handling as OperatorClass.Script: ScriptType and Script2Type take
        /// their default enum values and an omitted ScriptFilePath is sent as a missing VARIANT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(103)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string Script([In()] [Optional()] [DefaultParameterValue(SQLDMO_SCRIPT_TYPE.SQLDMOScript_Default)] SQLDMO_SCRIPT_TYPE ScriptType, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object ScriptFilePath, [In()] SQLDMO_SCRIPT2_TYPE Script2Type = SQLDMO_SCRIPT2_TYPE.SQLDMOScript2_Default);
    }
}
