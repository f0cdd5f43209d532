/*
 * Runs the built MStool.exe under Mono against packages and raw byte files made in a fresh
 * temporary folder. Each run checks the word the tool prints and what is left in the file
 * afterwards. Run starts the tool with quoted arguments and returns its trimmed output.
 * NewPackage, Write and CompoundFile build the inputs, while Parts and Author read results back.
 * Two facts call BorraMetadatos.IsFileLocked and Program.IsPassworded directly. xUnit makes a new
 * instance per test, so each test gets its own folder, which Dispose deletes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Text;
using Xunit;

namespace MStool.Tests
{
    public class MStoolTests : IDisposable
    {
        /// <summary>
        /// A Guid in N format, with no dashes, gives every instance its own folder, so tests
        /// running at once never share files.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "mstool-" + Guid.NewGuid().ToString("N"));

        public MStoolTests() { Directory.CreateDirectory(dir); }

        public void Dispose()
        {
            // Clearing the attributes first lets Directory.Delete remove the file ReadOnlyFile
            // marked read-only, which can otherwise make the recursive delete throw.
            foreach (var file in Directory.GetFiles(dir))
                File.SetAttributes(file, FileAttributes.Normal);
            Directory.Delete(dir, true);
        }

        /// <summary>Runs MStool.exe under Mono as a user does and answers what it printed.</summary>
        static string Run(params string[] args)
        {
            // The assembly that holds BorraMetadatos is MStool.exe itself, so its Location is the
            // program to launch.
            string exe = typeof(BorraMetadatos).Assembly.Location;
            // The exe path comes first and every argument is wrapped in double quotes, so a
            // temporary path containing spaces stays one argument.
            var info = new ProcessStartInfo("mono", string.Join(" ", new[] { exe }.Concat(args).Select(a => "\"" + a + "\"")))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            using (var process = Process.Start(info))
            {
                // Reading all output before WaitForExit keeps the child from blocking on a full
                // output pipe.
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                // Trim drops the trailing newline, so assertions compare against the bare word.
                return output.Trim();
            }
        }

        /// <summary>A package whose first part is the main one, related from the package; the others are related from it.</summary>
        string NewPackage(string name, string author, params string[] parts)
        {
            string path = Path.Combine(dir, name);
            using (var package = Package.Open(path, FileMode.Create))
            {
                PackagePart main = null;
                foreach (var part in parts)
                {
                    // Every part gets the same content type, because the inspectors choose parts
                    // by name alone.
                    var created = package.CreatePart(new Uri(part, UriKind.Relative), "application/xml");
                    using (var stream = created.GetStream())
                        stream.Write(Encoding.UTF8.GetBytes("<x/>"), 0, 4);
                    // The first part is related from the package and every later one from it.
                    // Removing a later part therefore also means deleting the main part's
                    // relationship to it.
                    if (main == null)
                        package.CreateRelationship((main = created).Uri, TargetMode.Internal, "urn:main");
                    else
                        main.CreateRelationship(created.Uri, TargetMode.Internal, "urn:part");
                }
                package.PackageProperties.Creator = author;
            }
            // Disposing the package at the end of the using block writes it out, so the returned
            // path already holds the finished file.
            return path;
        }

        /// <summary>
        /// OriginalString keeps the case the part was created with, such as /customXml/item1.xml,
        /// so results compare directly with the names passed to NewPackage.
        /// </summary>
        static string[] Parts(string path)
        {
            using (var package = Package.Open(path, FileMode.Open, FileAccess.Read))
                return package.GetParts().Select(p => p.Uri.OriginalString).ToArray();
        }

        /// <summary>
        /// A cleared Creator reads as null and is mapped to "", which is what the author checks
        /// expect.
        /// </summary>
        static string Author(string path)
        {
            using (var package = Package.Open(path, FileMode.Open, FileAccess.Read))
                return package.PackageProperties.Creator ?? "";
        }

        /// <summary>
        /// Only the first eight bytes carry the Compound File signature; the rest stay zero until a
        /// test writes a marker into them.
        /// </summary>
        static byte[] CompoundFile(int length)
        {
            var data = new byte[length];
            new byte[] { 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1 }.CopyTo(data, 0);
            return data;
        }

        string Write(string name, byte[] data)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllBytes(path, data);
            return path;
        }

        [Fact]
        public void AnyOtherCallPrintsTheBanner()
        {
            Assert.Equal("MetaClean Tool v.2.1.3", Run());
            Assert.Equal("MetaClean Tool v.2.1.3", Run("Informe.docx", "1"));
            // abc.doc has seven characters, and the next assertion shows eight are needed, so a
            // correct third argument alone still gives the banner.
            Assert.Equal("MetaClean Tool v.2.1.3", Run("abc.doc", "1", "metaclean"));
            Assert.Equal("MetaClean Tool v.2.1.3", Run("Informe.docx", "1", "limpiar"));
            // Eight characters pass the gate.
            Assert.Equal("ficheroNoExiste", Run("abcd.doc", "1", "metaclean"));
        }

        [Fact]
        public void MissingFile()
        {
            Assert.Equal("ficheroNoExiste", Run(Path.Combine(dir, "Informe.docx"), "1", "metaclean"));
        }

        [Fact]
        public void ReadOnlyFile()
        {
            string path = NewPackage("Informe.docx", "Ana", "/word/document.xml");
            // The read-only attribute alone makes the tool answer PermisosEscritura; Dispose
            // clears it again.
            File.SetAttributes(path, FileAttributes.ReadOnly);
            Assert.Equal("PermisosEscritura", Run(path, "1", "metaclean"));
        }

        [Fact]
        public void FileHeldByAnotherProgramIsLocked()
        {
            string path = NewPackage("Informe.docx", "Ana", "/word/document.xml");
            var comprueba = new BorraMetadatos();
            // FileShare.None makes the file locked only while this handle is open; once it is
            // disposed, the second check finds it free.
            using (File.Open(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                Assert.True(comprueba.IsFileLocked(path));
            Assert.False(comprueba.IsFileLocked(path));
        }

        [Fact]
        public void WordSelectionOneRemovesAuthorAndComments()
        {
            // Selection 1 removes the author and the comments part only; the custom XML and header
            // parts survive.
            string path = NewPackage("Informe.docx", "Ana", "/word/document.xml", "/word/comments.xml", "/customXml/item1.xml", "/word/header1.xml");
            Assert.Equal("correcto", Run(path, "1", "metaclean"));
            Assert.Equal("", Author(path));
            string[] parts = Parts(path);
            Assert.DoesNotContain("/word/comments.xml", parts);
            Assert.Contains("/customXml/item1.xml", parts);
            Assert.Contains("/word/header1.xml", parts);
        }

        [Fact]
        public void SelectionChoosesTheInspectors()
        {
            string[] all = { "/word/comments.xml", "/docProps/custom.xml", "/customXml/item1.xml", "/word/header1.xml" };
            // Inspectors 1-4 remove these parts in order; a selection with several digits takes the first branch that matches.
            var left = new Dictionary<string, string[]>
            {
                { "2", new[] { all[0], all[2], all[3] } },
                { "32", new[] { all[0], all[2], all[3] } },
                { "3", new[] { all[3] } },
                { "9", new string[0] }
            };
            // Traced through the table: 2 removes only /docProps/custom.xml, and 32 does the same.
            // Selection 3 removes everything but the header part, and 9 removes all four.
            foreach (var seleccion in left)
            {
                // A separate file name per selection keeps each run's file apart from the others.
                string path = NewPackage("Informe" + seleccion.Key + ".docx", "Ana", new[] { "/word/document.xml" }.Concat(all).ToArray());
                Assert.Equal("correcto", Run(path, seleccion.Key, "metaclean"));
                // Intersect keeps the order of all, and Assert.Equal compares sequences in order,
                // so each expected array lists survivors in that order.
                Assert.Equal(seleccion.Value, all.Intersect(Parts(path)));
            }
        }

        [Fact]
        public void ExcelRemovesAuthor()
        {
            string path = NewPackage("Libro.xlsx", "Ana", "/xl/workbook.xml");
            Assert.Equal("correcto", Run(path, "1", "metaclean"));
            Assert.Equal("", Author(path));
        }

        [Fact]
        public void PowerPointRemovesAuthorAndComments()
        {
            // The part under /ppt/comments/ contains "comment" in its lower-case name, so the
            // first inspector removes it.
            string path = NewPackage("Charla.pptx", "Ana", "/ppt/presentation.xml", "/ppt/comments/comment1.xml");
            Assert.Equal("correcto", Run(path, "1", "metaclean"));
            Assert.Equal("", Author(path));
            Assert.DoesNotContain("/ppt/comments/comment1.xml", Parts(path));
        }

        [Fact]
        public void FileThatIsNoPackageIsLeftAsItWas()
        {
            // "texto" has no ZIP signature, so opening fails; the output must start with "Error: "
            // and name the path, and the bytes on disk must be untouched.
            string path = Write("Informe.docx", Encoding.ASCII.GetBytes("texto"));
            string output = Run(path, "1", "metaclean");
            Assert.StartsWith("Error: ", output);
            Assert.Contains(path, output);
            Assert.Equal("texto", File.ReadAllText(path));
        }

        [Fact]
        public void OfficeProtectionErrorIsReportedAsProtected()
        {
            byte[] data = CompoundFile(4096);
            // Encoding.Unicode decodes byte pairs from offset 0, so the name must start at an even
            // offset, such as 2048, to be found in the decoded text.
            Encoding.Unicode.GetBytes("EncryptedPackage").CopyTo(data, 2048);
            Assert.Equal("ficheroProtegido", Run(Write("Informe.docx", data), "1", "metaclean"));
        }

        [Fact]
        public void LegacyDocWithMarkerIsProtectedUnderAnyLocale()
        {
            byte[] data = CompoundFile(1024);
            // Setting byte 523 to 0x13 is the only difference from the unmarked Compound File that
            // IsPasswordedRules expects to be unprotected.
            data[523] = 0x13;
            Assert.Equal("ficheroProtegido", Run(Write("Informe.doc", data), "1", "metaclean"));
        }

        [Fact]
        public void IsPasswordedRules()
        {
            // Bytes that begin with the ZIP signature are never reported as protected.
            Assert.False(Program.IsPassworded(Write("a.docx", Encoding.ASCII.GetBytes("PK\u0003\u0004"))));
            foreach (int at in new[] { 524, 532 })
            {
                byte[] marked = CompoundFile(1024);
                // Either offset, 524 or 532, holding 0x2F is enough on its own.
                marked[at] = 0x2F;
                Assert.True(Program.IsPassworded(Write("b.doc", marked)));
            }
            byte[] legacy = CompoundFile(1024);
            legacy[523] = 0x13;
            Assert.True(Program.IsPassworded(Write("c.doc", legacy)));
            byte[] named = CompoundFile(2048);
            // The name starts at 1024, an even offset, so it decodes whole.
            Encoding.Unicode.GetBytes("EncryptedPackage").CopyTo(named, 1024);
            Assert.True(Program.IsPassworded(Write("d.docx", named)));
            // The signature alone, or an all-zero file with no signature, is not reported as
            // protected.
            Assert.False(Program.IsPassworded(Write("e.doc", CompoundFile(1024))));
            Assert.False(Program.IsPassworded(Write("f.doc", new byte[1024])));
        }
    }
}
