// Stand-in for the one Marshal call BorraMetadatos makes on Office's objects. Inside MStool.exe the
// compiler takes it over mscorlib's (warning CS0436), whose ReleaseComObject throws for anything that
// is not a COM wrapper, as the stand-ins in stubs/Office are not.
namespace System.Runtime.InteropServices
{
    internal static class Marshal
    {
        /// <summary>
        /// A stand-in holds no COM reference, so none is left once it is released.
        /// </summary>
        public static int ReleaseComObject(object o)
        {
            return 0;
        }
    }
}
