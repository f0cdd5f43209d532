/*
 * Declares the part of Word's COM object model the tool uses. An Application is made with new
 * Application, and its Documents collection opens a file into a Document. That Document offers
 * RemoveDocumentInformation, DocumentInspectors, Save and Close, and the application offers Quit.
 * TypeIdentifier marks each type as an embedded interop type identified by its Guid. Application
 * and Document are empty interfaces that take their members from _Application and _Document, and
 * each shares its base's Guid.
 */
namespace Microsoft.Office.Interop.Word
{
    using Microsoft.Office.Core;
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Only the members this tool uses are declared. Each Guid and DispId must match Word's type
    /// library, or calls reach the wrong member.
    /// </summary>
    [CompilerGenerated, TypeIdentifier("00020905-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Word.WdRemoveDocInfoType")]
    public enum WdRemoveDocInfoType
    {
        /// <summary>
        /// OfficeDocument.RemoveDocumentInformation acts only on this value, 0x63, clearing the
        /// package's core properties; any other value returns with nothing changed.
        /// </summary>
        wdRDIAll = 0x63
    }

    /// <summary>
    /// CoClass lets C# code write new Application(), which creates an ApplicationClass and hands it
    /// back typed as this interface; that class is the Word ApplicationClass declared under
    /// stubs/Office.
    /// </summary>
    [ComImport, CoClass(typeof(ApplicationClass)), Guid("00020970-0000-0000-C000-000000000046"), TypeIdentifier, CompilerGenerated]
    public interface Application : _Application
    {
    }

    /// <summary>
    /// DefaultMember makes Name the default property, matching its DispId of 0, the dispatch id COM
    /// reserves for an object's default member.
    /// </summary>
    [ComImport, Guid("00020970-0000-0000-C000-000000000046"), DefaultMember("Name"), TypeIdentifier, CompilerGenerated]
    public interface _Application
    {
        [DispId(0)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// ApplicationClass answers this with itself, since it also implements Documents.
        /// </summary>
        [DispId(6)]
        Documents Documents { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// In ApplicationClass this is the document opened most recently, and null before any Open
        /// and again after Quit.
        /// </summary>
        [DispId(3)]
        Document ActiveDocument { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// ApplicationClass only stores this value; nothing in the shown code reads it back.
        /// </summary>
        [DispId(0x17)]
        bool Visible { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)] [param: In] set; }

        /// <summary>
        /// Optional by-ref parameters: callers may omit all three.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x451)]
        void Quit([In, Optional, MarshalAs(UnmanagedType.Struct)] ref object SaveChanges, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object OriginalFormat, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object RouteDocument);
    }

    /// <summary>
    /// Only Open is declared; the collection offers no count, indexer or enumeration.
    /// </summary>
    [ComImport, Guid("0002096C-0000-0000-C000-000000000046"), TypeIdentifier, CompilerGenerated]
    public interface Documents
    {
        /// <summary>
        /// Every parameter is by reference; as a COM method it lets callers pass a value without ref.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Document Open([In, MarshalAs(UnmanagedType.Struct)] ref object FileName, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object ConfirmConversions, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object ReadOnly, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object AddToRecentFiles, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object PasswordDocument, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object PasswordTemplate, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object Revert, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object WritePasswordDocument, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object WritePasswordTemplate, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object Format, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object Encoding, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object Visible, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object OpenAndRepair, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object DocumentDirection, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object NoEncodingDialog, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object XMLTransform);
    }

    /// <summary>
    /// Document inherits these members under the same Guid; OfficeDocument implements them together
    /// with Excel's Workbook and PowerPoint's Presentation.
    /// </summary>
    [ComImport, Guid("0002096B-0000-0000-C000-000000000046"), TypeIdentifier, CompilerGenerated]
    public interface _Document
    {
        /// <summary>
        /// OfficeDocument ignores all three arguments and discards its in-memory package, so
        /// anything not written by Save beforehand never reaches the file.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x451)]
        void Close([In, Optional, MarshalAs(UnmanagedType.Struct)] ref object SaveChanges, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object OriginalFormat, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object RouteDocument);
        /// <summary>
        /// OfficeDocument flushes the package into its memory stream, then rewrites the whole file
        /// at the path it was opened from.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6c)]
        void Save();
        /// <summary>
        /// The value arrives as an enum and is cast to int before the 0x63 test in OfficeDocument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1ef)]
        void RemoveDocumentInformation([In] WdRemoveDocInfoType RemoveDocInfoType);

        /// <summary>
        /// Each read builds a new Inspectors over the same document; its items 1 to 4 are Comments,
        /// Custom Document Properties, Custom XML Data and Headers and Footers, in that order.
        /// </summary>
        [DispId(0x1fe)]
        DocumentInspectors DocumentInspectors { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1fe)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    /// <summary>
    /// Callers use this interface; it adds nothing to _Document.
    /// </summary>
    [ComImport, Guid("0002096B-0000-0000-C000-000000000046"), TypeIdentifier, CompilerGenerated]
    public interface Document : _Document
    {
    }
}
