/*
 * Command-line entry point that checks a target Office file and cleans it through BorraMetadatos,
 * printing one status token or message. Main checks in turn that the file exists, is writable, is
 * not locked and is not protected. It then routes by extension to the Word, Excel or PowerPoint
 * method, with args[1] copied into operacion. Each early stop exits with code 0, so callers read
 * the outcome from the printed text.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace MStool
{
    class Program
    {

        //Comprueba si el fichero es de solo lectura.
        static bool IsFileReadOnly(string FileName)
        {

            FileInfo oInfo = new FileInfo(FileName);
            return oInfo.IsReadOnly;
        }

        /// <summary>
        /// Returns true only for compound-file documents that hit one of the markers tested below;
        /// ZIP-based OpenXML files and unrecognised formats return false. The whole file is read
        /// into memory.
        /// </summary>
        public static bool IsPassworded(string file)
    {

        byte[] data = File.ReadAllBytes(file);
        // The first two bytes are decoded with Windows-1252, where D0 CF reads "ÐÏ" on any
        // machine. "PK" marks a ZIP package, the container of OpenXML files.
        string detectHex = Encoding.GetEncoding(1252).GetString(data.Take(2).ToArray());

        if (detectHex == "PK")
        {
            //OpenXML files..
            return false;

        }
        else if (detectHex == "ÐÏ")
        {
            //MS CFB-based files
            if (data.Skip(524).Take(1).ToArray()[0] == 0x2f) return true;
            if (data.Skip(532).Take(1).ToArray()[0] == 0x2f) return true;
            if (data.Skip(523).Take(1).ToArray()[0] == 0x13) return true;

            // Any single-byte hit above has already returned true. Files under 2000 bytes skip the
            // text search and count as unprotected.
            if (data.Length < 2000)
                return false;
            else
            {
                // Code page 1252 maps each byte to one char. Compound-file stream names are stored
                // as UTF-16LE, so each ASCII letter is followed by a zero byte; replacing NULs
                // with spaces turns such a name into the spaced form searched for below.
                var enc = Encoding.GetEncoding(1252).GetString(data.Take(2000).ToArray());
                enc = enc.Replace("\0", " ");
                if (enc.Contains("E n c r y p t e d P a c k a g e"))
                    return true;

                else return false;

            }
        }
        else
            return false; //Unknown..

    }

        static void Main(string[] args)
        {
            try
            {
                // args[0] is the path and needs at least 8 characters, args[1] is the selection,
                // and args[2] must contain "metaclean"; otherwise only the version line is
                // printed.
                if (args.Length == 3 && args[0].Length >= 8 && args[2].Contains("metaclean"))
                {

                    // Parámetros

                    string docCrudo = args[0];
                    string seleccion = args[1];
                    string extension = null;
                    string resultado = null;

                    // Comprobaciones de fichero

                    if (!File.Exists(docCrudo))
                    {
                        Console.WriteLine("ficheroNoExiste");
                        Environment.Exit(0);
                    }
                    else if (IsFileReadOnly(docCrudo))
                    {
                        Console.WriteLine("PermisosEscritura");
                        Environment.Exit(0);
                    }

                    extension = Path.GetExtension(docCrudo).ToLower();

                    //Comprueba si esta abierto
                    BorraMetadatos comprueba = new BorraMetadatos();
                    comprueba.operacion = seleccion;

                    if (comprueba.IsFileLocked(docCrudo))
                    {
                        Console.WriteLine("ficheroAbierto");
                        Environment.Exit(0);
                    }
                    else if (IsPassworded(docCrudo))
                    {
                        Console.WriteLine("ficheroProtegido");
                        Environment.Exit(0);
                    }

                    // EJECUCIÓN DEL LIMPIADOR

                    if (extension.Contains(".doc") || extension.Contains(".dot") || extension.Contains(".docx") || extension.Contains(".docm") || extension.Contains(".dotx") || extension.Contains(".dotm"))
                    {

                        // Matching is by substring, so ".doc" alone already accepts ".docx" or
                        // ".docm", and the Word list is tried before Excel and PowerPoint.
                        resultado = comprueba.WordDocument(docCrudo);
                    }

                    else if (extension.Contains(".xls") || extension.Contains(".xlt") || extension.Contains(".xlsx") || extension.Contains(".xlsm") || extension.Contains(".xltx") || extension.Contains(".xltm") || extension.Contains(".xlsb"))
                    {

                        resultado = comprueba.ExcelDocument(docCrudo);
                    }

                    else if (extension.Contains(".ppt") || extension.Contains(".pot") || extension.Contains(".pps") || extension.Contains(".pptx") || extension.Contains(".pptm") || extension.Contains(".potx") || extension.Contains(".potm") || extension.Contains(".ppsx") || extension.Contains(".ppsm"))
                    {

                        resultado = comprueba.PowerPointDocument(docCrudo);
                    }

                   

                    // Results containing "protected" or "protegido", in any letter case, print the
                    // same token as the IsPassworded check, so callers get one signal whichever
                    // step detected protection.
                    if (resultado.ToLower().Contains("protected") || resultado.ToLower().Contains("protegido"))
                    {
                        Console.WriteLine("ficheroProtegido");
                    }
                    else
                        Console.WriteLine(resultado);


                }
                else
                {
                    Console.WriteLine("MetaClean Tool v.2.1.3");
                    Environment.Exit(0);
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine("Error: " + ex.Message);
            }

        }
    }
}
