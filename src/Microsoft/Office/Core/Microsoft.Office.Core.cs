/*
 * Local COM declarations of the shared Office types the tool uses: the document inspector
 * collection, a single inspector, the status an inspector reports, and the tri-state flag. The
 * Guid and TypeIdentifier attributes tie each type to Office's own definition. Each DispId must
 * match the member number Office expects, since calls are dispatched by it.
 */
namespace Microsoft.Office.Core
{
    using Microsoft.Office.Interop.PowerPoint;
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [CompilerGenerated, TypeIdentifier("2df8d04c-5bfa-101b-bde5-00aa0044de52", "Microsoft.Office.Core.MsoDocInspectorStatus")]
    public enum MsoDocInspectorStatus
    {
        msoDocInspectorStatusDocOk = 0,
        msoDocInspectorStatusError = 2,
        msoDocInspectorStatusIssueFound = 1
    }

    [ComImport, Guid("000C0393-0000-0000-C000-000000000046"), DefaultMember("Name"), TypeIdentifier, CompilerGenerated]
    public interface DocumentInspector : _IMsoDispObj
    {
        [DispId(0)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// Fix reports its outcome only through the two out parameters; BorraMetadatos discards
        /// both.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void Fix(out MsoDocInspectorStatus Status, [MarshalAs(UnmanagedType.BStr)] out string Results);
    }

    [ComImport, Guid("000C0392-0000-0000-C000-000000000046"), TypeIdentifier, CompilerGenerated]
    public interface DocumentInspectors : _IMsoDispObj, IEnumerable
    {
        /// <summary>
        /// Indexed by int position; BorraMetadatos asks for positions 1 to 4 depending on
        /// operacion.
        /// </summary>
        [DispId(0)]
        DocumentInspector this[[In] int Index] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    [TypeIdentifier("2df8d04c-5bfa-101b-bde5-00aa0044de52", "Microsoft.Office.Core.MsoTriState"), CompilerGenerated]
    public enum MsoTriState
    {
        msoFalse = 0,
        /// <summary>
        /// msoTrue is -1, the COM convention for true, and is the value PowerPointDocument passes
        /// for WithWindow.
        /// </summary>
        msoTrue = -1,
        msoCTrue = 1,
        msoTriStateMixed = -2,
        msoTriStateToggle = -3
    }

    [ComImport, Guid("000C0300-0000-0000-C000-000000000046"), TypeIdentifier, CompilerGenerated]
    public interface _IMsoDispObj
    {
    }
}
