/*
 * Removes hidden data and document information from Office files in place by automating Word,
 * Excel or PowerPoint over COM. Each document method starts its application hidden or minimized,
 * opens the file, and runs a range of the file's document inspectors picked by the shared
 * operacion field. It then removes all document information and saves over the original. A finally
 * block closes the file, quits the application and releases the COM references, and each method
 * reports its outcome as a returned string instead of throwing. IsFileLocked is a separate
 * exclusive-access check used before cleaning.
 */
using System;
using System.IO;
using Microsoft.Office.Interop.Word;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Interop.Excel;
using Application = Microsoft.Office.Interop.Word.Application;

namespace MStool
{
    class BorraMetadatos
    {
        /// <summary>
        /// Each document method reads this at call time, so it must be set before the call. The
        /// default empty string matches none of "1", "2" or "3" and so selects the widest range,
        /// inspectors 1 to 4.
        /// </summary>
        public string operacion = "";

        /// <summary>
        /// Returns "correcto" on success or "Error: " plus the exception message. A failure
        /// anywhere from startup to Save lands in the catch, and finally still runs; because Close
        /// is told not to save, edits made before the failure are not written.
        /// </summary>
        public string WordDocument(string fileName)
        {
            Microsoft.Office.Interop.Word._Application app = null;
            _Document doc = null;

            string resultado = "correcto";

            try
            {
                app = new Application { Visible = false };

                // Word's Open takes ref object arguments, so the path is boxed and Missing.Value
                // marks each later argument as omitted; the literal false is ConfirmConversions.
                Object file = fileName;
                Object nullobj = System.Reflection.Missing.Value;

                app.Documents.Open(ref file, false, ref nullobj, ref nullobj, ref nullobj,
                ref nullobj, ref nullobj, ref nullobj, ref nullobj, ref nullobj,
                ref nullobj, ref nullobj, ref nullobj, ref nullobj, ref nullobj, ref nullobj);
                doc = app.ActiveDocument;

                MsoDocInspectorStatus MsoDocInspectorStatus;
                string results;

                // The branches are substring tests tried in this order, and the first match wins:
                // "1" runs inspectors 1 to 2, "2" runs only 2, "3" runs 1 to 3, and anything else
                // runs 1 to 4. For example, "23" contains "2" and runs only inspector 2, while
                // "31" contains "1" and runs 1 to 2.
                if (operacion.Contains("1"))
                {
                    for (int i = 1; i <= 2; i++)
                    {
                        // The inspector collection counts from 1. Each Fix overwrites the same
                        // status and results variables and neither is checked, so the loop
                        // continues whatever an inspector reports.
                        doc.DocumentInspectors[i].Fix(out MsoDocInspectorStatus, out results);
                    }
                }
                else if (operacion.Contains("2"))
                {
                    for (int i = 2; i <= 2; i++)
                    {
                        doc.DocumentInspectors[i].Fix(out MsoDocInspectorStatus, out results);
                    }
                }
                else if (operacion.Contains("3"))
                {
                    for (int i = 1; i <= 3; i++)
                    {
                        doc.DocumentInspectors[i].Fix(out MsoDocInspectorStatus, out results);
                    }
                }
                else
                {
                    for (int i = 1; i <= 4; i++)
                    {
                        doc.DocumentInspectors[i].Fix(out MsoDocInspectorStatus, out results);
                    }
                }

                // Runs after the inspectors and removes every category in one call; Save then
                // writes back to the file it was opened from, since no new path is given.
                doc.RemoveDocumentInformation(WdRemoveDocInfoType.wdRDIAll);
                doc.Save();
            }

            catch (Exception ex)
            {
                resultado = "Error: " + ex.Message;
            }

            finally
            {
                // If the application never started, there is nothing to release. doc is checked on
                // its own because Open or ActiveDocument can fail after the application is up,
                // leaving only Quit and the application release to do.
                if (app != null)
                {
                    if (doc != null)
                    {
                        // SaveChanges false: on success Save has already written the changes,
                        // and after a failure Word closes without a save prompt.
                        doc.Close(false);
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(doc);
                    }

                    app.Quit();
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(app);
                    doc = null;
                    app = null;
                    // Forcing a collection and waiting for finalizers lets the runtime drop any
                    // remaining COM wrappers, so no leftover reference keeps the background Office
                    // process alive.
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                }
            }

            return resultado;
        }

        /// <summary>
        /// Follows the same flow as WordDocument, for Excel: Open takes Type.Missing by value for
        /// its optional arguments, and removal uses xlRDIAll.
        /// </summary>
        public string ExcelDocument(string fileName)
        {
            Microsoft.Office.Interop.Excel._Application app = null;
            _Workbook doc = null;

            string resultado = "correcto";

            try
            {
                app = new Microsoft.Office.Interop.Excel.Application { Visible = false };

                app.Workbooks.Open(fileName, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                doc = app.ActiveWorkbook;

                MsoDocInspectorStatus MsoDocInspectorStatus;
                string results;

                if (operacion.Contains("1"))
                {
                    for (int i = 1; i <= 2; i++)
                    {
                        doc.DocumentInspectors[i].Fix(out MsoDocInspectorStatus, out results);
                    }
                }
                else if (operacion.Contains("2"))
                {
                    for (int i = 2; i <= 2; i++)
                    {
                        doc.DocumentInspectors[i].Fix(out MsoDocInspectorStatus, out results);
                    }
                }
                else if (operacion.Contains("3"))
                {
                    for (int i = 1; i <= 3; i++)
                    {
                        doc.DocumentInspectors[i].Fix(out MsoDocInspectorStatus, out results);
                    }
                }
                else
                {
                    for (int i = 1; i <= 4; i++)
                    {
                        doc.DocumentInspectors[i].Fix(out MsoDocInspectorStatus, out results);
                    }
                }

                doc.RemoveDocumentInformation(XlRemoveDocInfoType.xlRDIAll);
                doc.Save();
            }

            catch (Exception ex)
            {
                resultado = "Error: " + ex.Message;
            }

            finally
            {
                if (app != null)
                {
                    if (doc != null)
                    {
                        doc.Close(false);
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(doc);
                    }

                    app.Quit();
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(app);
                    doc = null;
                    app = null;
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                }
            }

            return resultado;
        }

        /// <summary>
        /// Follows the same flow as WordDocument, for PowerPoint, except that the window is
        /// minimized rather than hidden and Open takes MsoTriState flags.
        /// </summary>
        public string PowerPointDocument(string fileName)
        {
            Microsoft.Office.Interop.PowerPoint._Application app = null;
            _Presentation doc = null;

            string resultado = "correcto";

            try
            {
                app = new Microsoft.Office.Interop.PowerPoint.Application();
                app.WindowState = PpWindowState.ppWindowMinimized;
                // ReadOnly false, Untitled false and WithWindow true: the presentation opens
                // editable, under its own file name.
                app.Presentations.Open(fileName, MsoTriState.msoFalse, MsoTriState.msoFalse, MsoTriState.msoTrue);
                doc = app.ActivePresentation;

                MsoDocInspectorStatus MsoDocInspectorStatus;
                string results;

                if (operacion.Contains("1"))
                {
                    for (int i = 1; i <= 2; i++)
                    {
                        doc.DocumentInspectors[i].Fix(out MsoDocInspectorStatus, out results);
                    }
                }
                else if (operacion.Contains("2"))
                {
                    for (int i = 2; i <= 2; i++)
                    {
                        doc.DocumentInspectors[i].Fix(out MsoDocInspectorStatus, out results);
                    }
                }
                else if (operacion.Contains("3"))
                {
                    for (int i = 1; i <= 3; i++)
                    {
                        doc.DocumentInspectors[i].Fix(out MsoDocInspectorStatus, out results);
                    }
                }
                else
                {
                    for (int i = 1; i <= 4; i++)
                    {
                        doc.DocumentInspectors[i].Fix(out MsoDocInspectorStatus, out results);
                    }
                }

                doc.RemoveDocumentInformation(PpRemoveDocInfoType.ppRDIAll);
                doc.Save();
            }

            catch (Exception ex)
            {
                resultado = "Error: " + ex.Message;
            }

            finally
            {
                if (app != null)
                {
                    if (doc != null)
                    {
                        // PowerPoint's Close declares no SaveChanges argument, so this call cannot
                        // ask it to discard edits the way the Word and Excel paths do.
                        doc.Close();
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(doc);
                    }

                    app.Quit();
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(app);
                    doc = null;
                    app = null;
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                }
            }

            return resultado;
        }

        /// <summary>
        /// Returns true when the file cannot be opened for read and write with no sharing, as
        /// happens while another process has it open. Every IOException counts,
        /// FileNotFoundException included, so a missing file also reports as locked; other
        /// exceptions, such as UnauthorizedAccessException, are not caught and reach the caller.
        /// </summary>
        public virtual bool IsFileLocked(string fileName)
        {
            FileStream stream = null;
            var file = new FileInfo(fileName);

            try
            {
                stream = file.Open(FileMode.Open, FileAccess.ReadWrite, FileShare.None);
            }
            catch (IOException)
            {
                return true;
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }
            return false;
        }
    }
}
