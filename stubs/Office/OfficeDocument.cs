// Stand-in for Office, the host program (no Office and no COM on this machine): one open
// Word document, Excel workbook or PowerPoint presentation, held in memory as an Office Open XML
// package, with Office's four document inspectors. Only the members MStool calls.
namespace OfficeStandIn
{
    using Microsoft.Office.Core;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.IO.Packaging;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Text;

    /// <summary>
    /// What the three ApplicationClass stand-ins share: the open file, Visible and Quit.
    /// </summary>
    internal abstract class Host
    {
        protected OfficeDocument active;

        public bool Visible { get; set; }

        protected OfficeDocument OpenFile(object fileName)
        {
            return active = new OfficeDocument((string)fileName);
        }

        public void Quit()
        {
            if (active != null)
                active.Close();
            active = null;
        }
    }

    internal class OfficeDocument : Microsoft.Office.Interop.Word.Document, Microsoft.Office.Interop.Excel.Workbook, Microsoft.Office.Interop.PowerPoint.Presentation
    {
        static readonly byte[] CompoundFile = { 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1 };
        static readonly byte[] Zip = { 0x50, 0x4B, 0x03, 0x04 };

        readonly string path;
        readonly MemoryStream stream = new MemoryStream();
        Package package;

        /// <summary>
        /// Reads the file into memory; the file on disk changes only on Save. A protected file
        /// is a Compound File holding an EncryptedPackage stream, and fails as Office does.
        /// </summary>
        public OfficeDocument(string fileName)
        {
            path = fileName;
            byte[] data = File.ReadAllBytes(fileName);
            if (data.Take(8).SequenceEqual(CompoundFile) && Encoding.Unicode.GetString(data).Contains("EncryptedPackage"))
                throw new COMException("The file " + fileName + " is password protected.");

            try
            {
                // Mono's Package.Open starts a new package over bytes it cannot read.
                if (!data.Take(4).SequenceEqual(Zip))
                    throw new InvalidDataException("no ZIP signature.");
                stream.Write(data, 0, data.Length);
                package = Package.Open(stream, FileMode.Open, FileAccess.ReadWrite);
            }
            catch (Exception ex)
            {
                throw new COMException("The file " + fileName + " is not an Office Open XML package: " + ex.Message);
            }
        }

        public DocumentInspectors DocumentInspectors { get { return new Inspectors(this); } }

        public void RemoveDocumentInformation(Microsoft.Office.Interop.Word.WdRemoveDocInfoType RemoveDocInfoType) { RemoveDocumentInformation((int)RemoveDocInfoType); }
        public void RemoveDocumentInformation(Microsoft.Office.Interop.Excel.XlRemoveDocInfoType RemoveDocInfoType) { RemoveDocumentInformation((int)RemoveDocInfoType); }
        public void RemoveDocumentInformation(Microsoft.Office.Interop.PowerPoint.PpRemoveDocInfoType Type) { RemoveDocumentInformation((int)Type); }

        /// <summary>
        /// All (0x63 in the three applications) empties the core properties.
        /// </summary>
        void RemoveDocumentInformation(int type)
        {
            if (type != 0x63)
                return;
            PackageProperties p = package.PackageProperties;
            p.Creator = p.LastModifiedBy = p.Title = p.Subject = p.Keywords = p.Description = p.Category = null;
            p.ContentStatus = p.ContentType = p.Identifier = p.Language = p.Revision = p.Version = null;
            p.Created = p.Modified = p.LastPrinted = null;
        }

        public void Save()
        {
            package.Flush();
            File.WriteAllBytes(path, stream.ToArray());
        }

        /// <summary>
        /// Drops the package unwritten.
        /// </summary>
        public void Close()
        {
            package = null;
        }

        public void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument) { Close(); }
        public void Close(object SaveChanges, object Filename, object RouteWorkbook) { Close(); }

        /// <summary>
        /// Removes the parts whose lower-case name matches, with the relationships that point at
        /// them, and answers their names.
        /// </summary>
        internal List<string> RemoveParts(Func<string, bool> matches)
        {
            var removed = new List<string>();
            foreach (var uri in package.GetParts().Select(p => p.Uri).Where(u => !IsRelationships(u) && matches(u.OriginalString.ToLowerInvariant())).ToList())
            {
                foreach (var r in package.GetRelationships().Where(r => Targets(r, uri)).ToList())
                    package.DeleteRelationship(r.Id);
                foreach (var part in package.GetParts().Where(p => !IsRelationships(p.Uri)).ToList())
                    foreach (var r in part.GetRelationships().Where(r => Targets(r, uri)).ToList())
                        part.DeleteRelationship(r.Id);
                package.DeletePart(uri);
                removed.Add(uri.OriginalString);
            }
            return removed;
        }

        /// <summary>
        /// Mono's PackUriHelper.IsRelationshipPartUri knows only the package's own /_rels/.rels.
        /// </summary>
        static bool IsRelationships(Uri part)
        {
            return part.OriginalString.EndsWith(".rels");
        }

        static bool Targets(PackageRelationship r, Uri part)
        {
            return r.TargetMode == TargetMode.Internal && PackUriHelper.ComparePartUri(PackUriHelper.ResolvePartUri(r.SourceUri, r.TargetUri), part) == 0;
        }
    }

    /// <summary>
    /// Office's inspectors, 1-based, the same list in the three applications.
    /// </summary>
    internal class Inspectors : DocumentInspectors
    {
        readonly OfficeDocument document;

        public Inspectors(OfficeDocument document) { this.document = document; }

        public DocumentInspector this[int Index] { get { return new Inspector(document, Index); } }

        public IEnumerator GetEnumerator() { return Enumerable.Range(1, 4).Select(i => this[i]).GetEnumerator(); }
    }

    internal class Inspector : DocumentInspector
    {
        static readonly string[] Names = { "Comments", "Custom Document Properties", "Custom XML Data", "Headers and Footers" };
        static readonly Func<string, bool>[] Parts =
        {
            n => n.Contains("comment"),
            n => n == "/docprops/custom.xml",
            n => n.StartsWith("/customxml/"),
            n => n.Contains("header") || n.Contains("footer")
        };

        readonly OfficeDocument document;
        readonly int index;

        public Inspector(OfficeDocument document, int index) { this.document = document; this.index = index; }

        public string Name { get { return Names[index - 1]; } }

        public void Fix(out MsoDocInspectorStatus Status, out string Results)
        {
            Results = Name + " removed: " + string.Join(", ", document.RemoveParts(Parts[index - 1]));
            Status = MsoDocInspectorStatus.msoDocInspectorStatusDocOk;
        }
    }
}
