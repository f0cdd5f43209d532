/*
 * Local declarations of the part of the Excel object model that ExcelDocument calls: starting the
 * application, opening a workbook, running its inspectors, removing document information, saving,
 * closing and quitting. Enum values and DispIds are sent to Excel as they are, so they must match
 * Excel's own numbers.
 */
namespace Microsoft.Office.Interop.Excel
{
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Each member's value is what RemoveDocumentInformation receives; xlRDIAll asks for every
    /// category at once.
    /// </summary>
    [CompilerGenerated, TypeIdentifier("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.XlRemoveDocInfoType")]
    public enum XlRemoveDocInfoType
    {
        xlRDIAll = 0x63,
        xlRDIComments = 1,
        xlRDIContentType = 0x10,
        xlRDIDefinedNameComments = 0x12,
        xlRDIDocumentManagementPolicy = 15,
        xlRDIDocumentProperties = 8,
        xlRDIDocumentServerProperties = 14,
        xlRDIDocumentWorkspace = 10,
        xlRDIEmailHeader = 5,
        xlRDIExcelDataModel = 0x17,
        xlRDIInactiveDataConnections = 0x13,
        xlRDIInkAnnotations = 11,
        xlRDIInlineWebExtensions = 0x15,
        xlRDIPrinterPath = 20,
        xlRDIPublishInfo = 13,
        xlRDIRemovePersonalInformation = 4,
        xlRDIRoutingSlip = 6,
        xlRDIScenarioComments = 12,
        xlRDISendForReview = 7,
        xlRDITaskpaneWebExtensions = 0x16
    }

    /// <summary>
    /// The CoClass attribute is what lets new Application in ExcelDocument create a running Excel
    /// instance even though Application is an interface.
    /// </summary>
    [ComImport, CoClass(typeof(ApplicationClass)), Guid("000208D5-0000-0000-C000-000000000046"), TypeIdentifier, CompilerGenerated]
    public interface Application : _Application
    {
    }

    [ComImport, Guid("000208D5-0000-0000-C000-000000000046"), DefaultMember("_Default"), TypeIdentifier, CompilerGenerated]
    public interface _Application
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12e)]
        void Quit();

        [DispId(0x134)]
        Workbook ActiveWorkbook { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x134)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0x23c)]
        Workbooks Workbooks { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x23c)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// LCIDConversion(0) makes each accessor pass a locale id as the first unmanaged argument,
        /// ahead of the value.
        /// </summary>
        [DispId(0x22e)]
        bool Visible { [MethodImpl(MethodImplOptions.InternalCall), LCIDConversion(0), DispId(0x22e)] get; [MethodImpl(MethodImplOptions.InternalCall), LCIDConversion(0), DispId(0x22e)] [param: In] set; }

        [DispId(0)]
        string _Default { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }

    [ComImport, Guid("000208DA-0000-0000-C000-000000000046"), TypeIdentifier, CompilerGenerated]
    public interface _Workbook
    {
        /// <summary>
        /// All three arguments are optional objects, and ExcelDocument passes only SaveChanges;
        /// LCIDConversion(3) places the locale id after them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), LCIDConversion(3), DispId(0x115)]
        void Close([In, Optional, MarshalAs(UnmanagedType.Struct)] object SaveChanges, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Filename, [In, Optional, MarshalAs(UnmanagedType.Struct)] object RouteWorkbook);
        [DispId(0x11b), LCIDConversion(0), MethodImpl(MethodImplOptions.InternalCall)]
        void Save();
        [DispId(0x9d2), MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveDocumentInformation([In] XlRemoveDocInfoType RemoveDocInfoType);


        [DispId(0x9d9)]
        Microsoft.Office.Core.DocumentInspectors DocumentInspectors { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x9d9)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    }

    /// <summary>
    /// Workbook derives from _Workbook and adds nothing, so the Workbook that ActiveWorkbook
    /// returns fits the _Workbook variable in ExcelDocument.
    /// </summary>
    [ComImport, Guid("000208DA-0000-0000-C000-000000000046"), TypeIdentifier, CompilerGenerated]
    public interface Workbook : _Workbook
    {
    }

    /// <summary>
    /// Open takes the path as a string plus fourteen optional objects in Excel's fixed order;
    /// ExcelDocument fills every optional slot with Type.Missing so Excel applies its defaults.
    /// LCIDConversion(15) puts the locale id after the last of them.
    /// </summary>
    [ComImport, Guid("000208DB-0000-0000-C000-000000000046"), TypeIdentifier, CompilerGenerated, DefaultMember("_Default")]
    public interface Workbooks : IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall), LCIDConversion(15), DispId(0x783)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Workbook Open([In, MarshalAs(UnmanagedType.BStr)] string Filename, [In, Optional, MarshalAs(UnmanagedType.Struct)] object UpdateLinks, [In, Optional, MarshalAs(UnmanagedType.Struct)] object ReadOnly, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Format, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Password, [In, Optional, MarshalAs(UnmanagedType.Struct)] object WriteResPassword, [In, Optional, MarshalAs(UnmanagedType.Struct)] object IgnoreReadOnlyRecommended, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Origin, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Delimiter, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Editable, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Notify, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Converter, [In, Optional, MarshalAs(UnmanagedType.Struct)] object AddToMru, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Local, [In, Optional, MarshalAs(UnmanagedType.Struct)] object CorruptLoad);
    }
}
