// Stand-in for Office, the host program (no Office and no COM on this machine): the classes that
// `new Application` creates for Word, Excel and PowerPoint. Each opens one file as an OfficeDocument.
namespace Microsoft.Office.Interop.Word
{
    internal class ApplicationClass : OfficeStandIn.Host, Application, Documents
    {
        public string Name { get { return "Word"; } }
        public Documents Documents { get { return this; } }
        public Document ActiveDocument { get { return active; } }

        public Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles, ref object PasswordDocument, ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument, ref object WritePasswordTemplate, ref object Format, ref object Encoding, ref object Visible, ref object OpenAndRepair, ref object DocumentDirection, ref object NoEncodingDialog, ref object XMLTransform)
        {
            // Only FileName is used; ReadOnly, both passwords and every other option are ignored
            // here, whereas Word acts on them.
            return OpenFile(FileName);
        }

        /// <summary>
        /// SaveChanges is ignored and the document is dropped unsaved, whereas Word saves, discards
        /// or prompts as that argument asks.
        /// </summary>
        public void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument) { Quit(); }
    }
}

namespace Microsoft.Office.Interop.Excel
{
    internal class ApplicationClass : OfficeStandIn.Host, Application, Workbooks
    {
        public string _Default { get { return "Excel"; } }
        public Workbooks Workbooks { get { return this; } }
        public Workbook ActiveWorkbook { get { return active; } }

        public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password, object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable, object Notify, object Converter, object AddToMru, object Local, object CorruptLoad)
        {
            return OpenFile(Filename);
        }

        public System.Collections.IEnumerator GetEnumerator() { return new[] { active }.GetEnumerator(); }
    }
}

namespace Microsoft.Office.Interop.PowerPoint
{
    internal class ApplicationClass : OfficeStandIn.Host, Application, Presentations
    {
        public string Name { get { return "PowerPoint"; } }
        public Presentations Presentations { get { return this; } }
        public Presentation ActivePresentation { get { return active; } }
        public PpWindowState WindowState { get; set; }

        public Presentation Open(string FileName, Core.MsoTriState ReadOnly, Core.MsoTriState Untitled, Core.MsoTriState WithWindow)
        {
            return OpenFile(FileName);
        }
    }
}
