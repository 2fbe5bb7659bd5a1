// Stands in for Microsoft Small Basic's library (SmallBasicLibrary.dll), which no package registry serves.
using System;

namespace Microsoft.SmallBasic.Library
{
    // Small Basic's text window, on the console.
    public static class TextWindow
    {
        public static Primitive Title
        {
            set { Console.Title = value.ToString(); }
        }

        public static void Write(Primitive data)
        {
            Console.Write(data.ToString());
        }

        public static void WriteLine(Primitive data)
        {
            Console.WriteLine(data.ToString());
        }

        // At the end of input the program ends, as when Small Basic's text window is closed.
        public static Primitive Read()
        {
            string line = Console.ReadLine();
            if (line == null)
            {
                Environment.Exit(0);
            }

            return line;
        }

        public static void Clear()
        {
            Console.Clear();
        }

        public static void Pause()
        {
            Console.WriteLine("Press any key to continue...");
            Console.ReadKey(true);
        }
    }
}
