// Stands in for Microsoft Small Basic's library (SmallBasicLibrary.dll), which no package registry serves.
namespace Microsoft.SmallBasic.Library.Internal
{
    public static class SmallBasicApplication
    {
        // The console and the graphics window need nothing set up before the program starts.
        public static void BeginProgram()
        {
        }
    }
}
