/*
 * Local declarations of the PowerPoint members that PowerPointDocument needs: creating the
 * application, setting its window state, opening a presentation and reaching it through
 * ActivePresentation. They also cover running inspectors, removing document information, saving,
 * closing and quitting. Enum values and DispIds go to PowerPoint unchanged, so they must equal
 * PowerPoint's own numbers.
 */
namespace Microsoft.Office.Interop.PowerPoint
{
    using Microsoft.Office.Core;
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ppRDIAll is the member PowerPointDocument passes, asking for every category to be removed in
    /// one call.
    /// </summary>
    [CompilerGenerated, Guid("3B006E87-E68C-4933-9095-BBB3336FE234"), TypeIdentifier("91493440-5a91-11cf-8700-00aa0060263b", "Microsoft.Office.Interop.PowerPoint.PpRemoveDocInfoType")]
    public enum PpRemoveDocInfoType
    {
        ppRDIAll = 0x63,
        ppRDIComments = 1,
        ppRDIContentType = 0x10,
        ppRDIDocumentManagementPolicy = 15,
        ppRDIDocumentProperties = 8,
        ppRDIDocumentServerProperties = 14,
        ppRDIDocumentWorkspace = 10,
        ppRDIInkAnnotations = 11,
        ppRDIPublishPath = 13,
        ppRDIRemovePersonalInformation = 4,
        ppRDISlideUpdateInformation = 0x11
    }

    [Guid("B2CD8E94-209B-4FB7-8FA1-D3F682EFBEDA"), CompilerGenerated, TypeIdentifier("91493440-5a91-11cf-8700-00aa0060263b", "Microsoft.Office.Interop.PowerPoint.PpWindowState")]
    public enum PpWindowState
    {
        ppWindowMaximized = 3,
        ppWindowMinimized = 2,
        ppWindowNormal = 1
    }

    [ComImport, DefaultMember("Item"), TypeIdentifier, CompilerGenerated, Guid("91493462-5A91-11CF-8700-00AA0060263B")]
    public interface Presentations : Collection
    {
        /// <summary>
        /// C# applies these defaults at the call site; PowerPointDocument passes all three anyway,
        /// with the same values as the defaults.
        /// </summary>
        [DispId(0x7d5), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Presentation Open([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In] MsoTriState ReadOnly = MsoTriState.msoFalse, [In] MsoTriState Untitled = MsoTriState.msoFalse, [In] MsoTriState WithWindow = MsoTriState.msoTrue);
    }

    /// <summary>
    /// Empty base; Presentations derives from it and declares Open itself.
    /// </summary>
    [ComImport, Guid("91493450-5A91-11CF-8700-00AA0060263B"), TypeIdentifier, CompilerGenerated]
    public interface Collection
    {
    }

    [ComImport, Guid("9149349D-5A91-11CF-8700-00AA0060263B"), TypeIdentifier, CompilerGenerated]
    public interface _Presentation
    {
        [DispId(0x7f3), MethodImpl(MethodImplOptions.InternalCall)]
        void Save();
        [DispId(0x7f7), MethodImpl(MethodImplOptions.InternalCall)]
        void Close();
        [DispId(0x82e), MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveDocumentInformation([In] PpRemoveDocInfoType Type);

        /// <summary>
        /// Returns the Core DocumentInspectors type, so Word, Excel and PowerPoint all go through
        /// the same indexer and Fix.
        /// </summary>
        [DispId(0x835)]
        DocumentInspectors DocumentInspectors { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x835)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    [ComImport, Guid("9149349D-5A91-11CF-8700-00AA0060263B"), TypeIdentifier, CompilerGenerated]
    public interface Presentation : _Presentation
    {
    }

    /// <summary>
    /// CoClass makes new Application() start PowerPoint even though the type is an interface.
    /// </summary>
    [ComImport, CoClass(typeof(ApplicationClass)), Guid("91493442-5A91-11CF-8700-00AA0060263B"), TypeIdentifier, CompilerGenerated]
    public interface Application : _Application
    {
    }

    [ComImport, TypeIdentifier, CompilerGenerated, DefaultMember("Name"), Guid("91493442-5A91-11CF-8700-00AA0060263B")]
    public interface _Application
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7e5)]
        void Quit();

        [DispId(0x7d1)]
        Presentations Presentations { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7d1)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0x7d5)]
        Presentation ActivePresentation { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7d5)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// The interface declares WindowState but no Visible property, which is why
        /// PowerPointDocument minimizes the window instead of hiding it.
        /// </summary>
        [DispId(0x7ed)]
        PpWindowState WindowState { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7ed)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7ed)] [param: In] set; }

        [DispId(0)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }
}
