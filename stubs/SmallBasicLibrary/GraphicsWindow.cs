// Stands in for Microsoft Small Basic's library (SmallBasicLibrary.dll), which no package registry serves.
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Microsoft.SmallBasic.Library
{
    public delegate void SmallBasicCallback();

    // Small Basic's graphics window: one Windows Forms window, made at its first use, with its own message loop
    // on its own thread, so that the program's thread stays free for the text window.
    public static class GraphicsWindow
    {
        private static Form window;

        internal static Form Window
        {
            get
            {
                if (window == null)
                {
                    var made = new ManualResetEvent(false);
                    var thread = new Thread(() =>
                    {
                        var form = new Form { ClientSize = new Size(640, 480), BackgroundImageLayout = ImageLayout.None };
                        form.BackgroundImage = new Bitmap(form.ClientSize.Width, form.ClientSize.Height);
                        IntPtr handle = form.Handle; // made on this thread, so that Invoke runs on it
                        window = form;
                        made.Set();
                        Application.Run();
                    });
                    thread.IsBackground = true;
                    thread.SetApartmentState(ApartmentState.STA);
                    thread.Start();
                    made.WaitOne();
                }

                return window;
            }
        }

        // Runs an action on the window's thread.
        internal static void Invoke(Action action)
        {
            Window.Invoke(action);
        }

        public static void Hide()
        {
            Invoke(Window.Hide);
        }
    }
}
