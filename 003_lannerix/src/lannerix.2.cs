/*
 * Declares COM interop interfaces through which managed code drives objects of an external COM
 * server: job schedules and steps, keys, languages, linked servers and their logins, log files,
 * logins and merge articles. Each interface is marked ComImport with a fixed GUID, so casting a
 * COM object to it queries the object for that interface ID. Each method also carries a DispId for
 * late-bound calls. Each numbered "2" interface extends its base and redeclares all of the base's
 * own members first, in the base order, before adding any new ones. This is needed because the
 * runtime lays out a ComImport interface's vtable only from its own declared members, in order.
 */
using System;
using System.Runtime.InteropServices;

namespace lannerix
{
    /// <summary>
    /// No InterfaceType attribute is given, so the runtime treats this as a dual interface and
    /// calls go through vtable slots in declaration order; reordering these methods would make a
    /// call land on a different native method.
    /// </summary>
    [ComImport, TypeLibType((short)0x10c0), Guid("10041606-E260-11CF-AE68-00AA004A34D5")]
    public interface _JobSchedule : _IVSQLDMOStdObject
    {
        /// <summary>
        /// DispId 100 is 0x64, so the five methods here take the consecutive IDs 100 through 104
        /// (0x68).
        /// </summary>
        [DispId(100)]
        void Remove();
        [DispId(0x65)]
        void BeginAlter();
        [DispId(0x66)]
        void DoAlter();
        [DispId(0x67)]
        void CancelAlter();
        [DispId(0x68)]
        void Refresh();
    }

    /// <summary>
    /// Same member shape and DispIds as _JobSchedule but a different GUID, so a COM object answers
    /// to one or the other by interface ID and the two cannot stand in for each other in a cast.
    /// </summary>
    [ComImport, Guid("10040906-E260-11CF-AE68-00AA004A34D5"), TypeLibType((short)0x10c0)]
    public interface _JobStep : _IVSQLDMOStdObject
    {
        [DispId(100)]
        void Remove();
        [DispId(0x65)]
        void BeginAlter();
        [DispId(0x66)]
        void DoAlter();
        [DispId(0x67)]
        void CancelAlter();
        [DispId(0x68)]
        void Refresh();
    }

    [ComImport, TypeLibType((short)0x10c0), Guid("10020F06-E260-11CF-AE68-00AA004A34D5")]
    public interface _Key : _IVSQLDMOStdObject
    {
        [DispId(100)]
        void Remove();
        /// <summary>
        /// Script() with no arguments is a valid call: ScriptType falls back to
        /// SQLDMOScript_Default through DefaultParameterValue, ScriptFilePath is an optional
        /// VARIANT, and Script2Type has a C# default value; the BSTR result arrives as a managed
        /// string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x65)]
        string Script([Optional, DefaultParameterValue(SQLDMO_SCRIPT_TYPE.SQLDMOScript_Default), In] SQLDMO_SCRIPT_TYPE ScriptType, [Optional, MarshalAs(UnmanagedType.Struct), In] object ScriptFilePath, [In] SQLDMO_SCRIPT2_TYPE Script2Type = SQLDMO_SCRIPT2_TYPE.SQLDMOScript2_Default);
        [DispId(0x66)]
        void RebuildIndex();
    }

    [ComImport, Guid("10021406-E260-11CF-AE68-00AA004A34D5"), TypeLibType((short)0x10c0)]
    public interface _Language : _IVSQLDMOStdObject
    {
        /// <summary>
        /// A parameterized COM property getter exposed as a plain method: the int index goes in by
        /// value and the BSTR result comes back as a string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x17)]
        string get_ShortMonth([In] int Month);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x18)]
        string get_Day([In] int Day);
    }

    [TypeLibType((short)0x10c0), Guid("10023306-E260-11CF-AE68-00AA004A34D5"), ComImport]
    public interface _LinkedServer : _IVSQLDMOStdObject
    {
        [DispId(100)]
        void Remove();
        /// <summary>
        /// Length is an optional VARIANT, so callers may leave it out or pass any boxed value; a
        /// boxed int crosses as a VARIANT holding an integer.
        /// </summary>
        [DispId(0x65)]
        void ExecuteImmediate([In, MarshalAs(UnmanagedType.BStr)] string Command, [In, MarshalAs(UnmanagedType.Struct), Optional] object Length);
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x66)]
        QueryResults ExecuteWithResults([In, MarshalAs(UnmanagedType.BStr)] string Command, [In, MarshalAs(UnmanagedType.Struct), Optional] object Length);
        /// <summary>
        /// Messages is an out BSTR, so callers must supply an out variable even when they only want
        /// the returned results.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x67)]
        QueryResults ExecuteWithResultsAndMessages([In, MarshalAs(UnmanagedType.BStr)] string Command, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Length, [Out, MarshalAs(UnmanagedType.BStr)] out string Messages);
        [DispId(0x68)]
        void SetOptions([In] SQLDMO_SRVOPTION_TYPE Options, [In] bool Setting);
        /// <summary>
        /// All four filters are optional VARIANTs taken by position; to give only CatalogName, a
        /// caller names that argument or passes Type.Missing for TableName and SchemaName.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x69)]
        QueryResults EnumTables([Optional, In, MarshalAs(UnmanagedType.Struct)] object TableName, [Optional, MarshalAs(UnmanagedType.Struct), In] object SchemaName, [Optional, MarshalAs(UnmanagedType.Struct), In] object CatalogName, [Optional, In, MarshalAs(UnmanagedType.Struct)] object TableType);
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x6a)]
        QueryResults EnumColumns([Optional, MarshalAs(UnmanagedType.Struct), In] object TableName, [In, Optional, MarshalAs(UnmanagedType.Struct)] object SchemaName, [In, Optional, MarshalAs(UnmanagedType.Struct)] object CatalogName, [Optional, MarshalAs(UnmanagedType.Struct), In] object ColumnName);
    }

    [TypeLibType((short)0x10c0), Guid("10023316-E260-11CF-AE68-00AA004A34D5"), ComImport]
    public interface _LinkedServer2 : _LinkedServer
    {
        [DispId(100)]
        void Remove();
        [DispId(0x65)]
        void ExecuteImmediate([In, MarshalAs(UnmanagedType.BStr)] string Command, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Length);
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x66)]
        QueryResults ExecuteWithResults([In, MarshalAs(UnmanagedType.BStr)] string Command, [In, MarshalAs(UnmanagedType.Struct), Optional] object Length);
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x67)]
        QueryResults ExecuteWithResultsAndMessages([In, MarshalAs(UnmanagedType.BStr)] string Command, [Optional, MarshalAs(UnmanagedType.Struct), In] object Length, [Out, MarshalAs(UnmanagedType.BStr)] out string Messages);
        [DispId(0x68)]
        void SetOptions([In] SQLDMO_SRVOPTION_TYPE Options, [In] bool Setting);
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x69)]
        QueryResults EnumTables([MarshalAs(UnmanagedType.Struct), In, Optional] object TableName, [Optional, MarshalAs(UnmanagedType.Struct), In] object SchemaName, [MarshalAs(UnmanagedType.Struct), In, Optional] object CatalogName, [Optional, In, MarshalAs(UnmanagedType.Struct)] object TableType);
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x6a)]
        QueryResults EnumColumns([Optional, MarshalAs(UnmanagedType.Struct), In] object TableName, [MarshalAs(UnmanagedType.Struct), In, Optional] object SchemaName, [In, Optional, MarshalAs(UnmanagedType.Struct)] object CatalogName, [MarshalAs(UnmanagedType.Struct), In, Optional] object ColumnName);
        /// <summary>
        /// Unlike DispId 0x67, this variant puts the out Messages ahead of the optional Length, so
        /// callers can omit Length and still receive the messages.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x6b)]
        QueryResults ExecuteWithResultsAndMessages2([In, MarshalAs(UnmanagedType.BStr)] string Command, [MarshalAs(UnmanagedType.BStr), Out] out string Messages, [Optional, MarshalAs(UnmanagedType.Struct), In] object Length);
        /// <summary>
        /// Refresh takes 0x6c, after the base's last ID 0x6a, and is declared last so the
        /// redeclared base members keep their earlier vtable slots.
        /// </summary>
        [DispId(0x6c)]
        void Refresh();
    }

    [TypeLibType((short)0x10c0), Guid("10023406-E260-11CF-AE68-00AA004A34D5"), ComImport]
    public interface _LinkedServerLogin : _IVSQLDMOStdObject
    {
        [DispId(100)]
        void Remove();
    }

    [ComImport, TypeLibType((short)0x10c0), Guid("10022E06-E260-11CF-AE68-00AA004A34D5")]
    public interface _LogFile : _IVSQLDMOStdObject
    {
        [DispId(0x65)]
        void Shrink([In] int NewSizeInMB, [In] SQLDMO_SHRINK_TYPE Truncate);
    }

    [TypeLibType((short)0x10c0), ComImport, Guid("10022E16-E260-11CF-AE68-00AA004A34D5")]
    public interface _LogFile2 : _LogFile
    {
        /// <summary>
        /// Shrink is redeclared first so it keeps the slot it has in _LogFile; Remove is new here
        /// even though its DispId 100 is lower than Shrink's 0x65, since declaration order, not
        /// DispId, sets the vtable slot.
        /// </summary>
        [DispId(0x65)]
        void Shrink([In] int NewSizeInMB, [In] SQLDMO_SHRINK_TYPE Truncate);
        [DispId(100)]
        void Remove();
    }

    /// <summary>
    /// Here Remove uses DispId 0x66 rather than the 100 used by the other interfaces, because
    /// DispIds are numbered per interface.
    /// </summary>
    [TypeLibType((short)0x10c0), ComImport, Guid("10021306-E260-11CF-AE68-00AA004A34D5")]
    public interface _Login : _IVSQLDMOStdObject
    {
        [DispId(0x66)]
        void Remove();
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x67)]
        string Script([In, Optional, DefaultParameterValue(SQLDMO_SCRIPT_TYPE.SQLDMOScript_Default)] SQLDMO_SCRIPT_TYPE ScriptType, [MarshalAs(UnmanagedType.Struct), Optional, In] object ScriptFilePath, [In] SQLDMO_SCRIPT2_TYPE Script2Type = SQLDMO_SCRIPT2_TYPE.SQLDMOScript2_Default);
        /// <summary>
        /// Both passwords cross as BSTRs and nothing is returned; because PreserveSig is not set, a
        /// failing HRESULT from the server is raised as an exception.
        /// </summary>
        [DispId(0x68)]
        void SetPassword([In, MarshalAs(UnmanagedType.BStr)] string OldPassword, [In, MarshalAs(UnmanagedType.BStr)] string NewPassword);
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x69)]
        QueryResults EnumDatabaseMappings();
        [DispId(0x6a)]
        [return: MarshalAs(UnmanagedType.Interface)]
        NameList ListMembers();
        /// <summary>
        /// In COM interop calls a bool return defaults to VARIANT_BOOL, which the runtime turns
        /// into a managed true or false.
        /// </summary>
        [DispId(0x6b)]
        bool IsMember([In, MarshalAs(UnmanagedType.BStr)] string ServerRole);
        [DispId(0x6c)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetUserName([In, MarshalAs(UnmanagedType.BStr)] string DatabaseName);
        [return: MarshalAs(UnmanagedType.BStr)]
        [TypeLibFunc((short)0x40), DispId(0x6d)]
        string GetAliasName([In, MarshalAs(UnmanagedType.BStr)] string DatabaseName);
    }

    /// <summary>
    /// Redeclares all eight _Login members with the same DispIds and adds none, so its vtable
    /// matches the base's layout under a new interface ID.
    /// </summary>
    [TypeLibType((short)0x10c0), Guid("10021316-E260-11CF-AE68-00AA004A34D5"), ComImport]
    public interface _Login2 : _Login
    {
        [DispId(0x66)]
        void Remove();
        [DispId(0x67)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string Script([In, Optional, DefaultParameterValue(SQLDMO_SCRIPT_TYPE.SQLDMOScript_Default)] SQLDMO_SCRIPT_TYPE ScriptType, [In, Optional, MarshalAs(UnmanagedType.Struct)] object ScriptFilePath, [In] SQLDMO_SCRIPT2_TYPE Script2Type = SQLDMO_SCRIPT2_TYPE.SQLDMOScript2_Default);
        [DispId(0x68)]
        void SetPassword([In, MarshalAs(UnmanagedType.BStr)] string OldPassword, [MarshalAs(UnmanagedType.BStr), In] string NewPassword);
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x69)]
        QueryResults EnumDatabaseMappings();
        [DispId(0x6a)]
        [return: MarshalAs(UnmanagedType.Interface)]
        NameList ListMembers();
        [DispId(0x6b)]
        bool IsMember([In, MarshalAs(UnmanagedType.BStr)] string ServerRole);
        [DispId(0x6c)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetUserName([MarshalAs(UnmanagedType.BStr), In] string DatabaseName);
        [return: MarshalAs(UnmanagedType.BStr)]
        [TypeLibFunc((short)0x40), DispId(0x6d)]
        string GetAliasName([In, MarshalAs(UnmanagedType.BStr)] string DatabaseName);
    }

    [TypeLibType((short)0x10c0), ComImport, Guid("10030506-E260-11CF-AE68-00AA004A34D5")]
    public interface _MergeArticle : _IVSQLDMOStdObject
    {
        [DispId(100)]
        void Remove();
        [DispId(0x68)]
        void BeginAlter();
        [DispId(0x69)]
        void DoAlter();
        [DispId(0x6a)]
        void CancelAlter();
        /// <summary>
        /// Unlike _Key and _Login, ScriptType here is an optional VARIANT rather than the enum, so
        /// any boxed value is accepted and both arguments may be omitted.
        /// </summary>
        [DispId(0x6b)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string Script([MarshalAs(UnmanagedType.Struct), In, Optional] object ScriptType, [MarshalAs(UnmanagedType.Struct), Optional, In] object ScriptFilePath);
        /// <summary>
        /// All three arguments are optional VARIANTs, so Script2Type too is passed as a boxed value
        /// rather than typed as SQLDMO_SCRIPT2_TYPE.
        /// </summary>
        [DispId(0x6c)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ScriptDestinationObject([MarshalAs(UnmanagedType.Struct), In, Optional] object ScriptType, [Optional, MarshalAs(UnmanagedType.Struct), In] object ScriptFilePath, [MarshalAs(UnmanagedType.Struct), Optional, In] object Script2Type);
    }
}
