// Stands in for Microsoft Small Basic's library (SmallBasicLibrary.dll), which no package registry serves.
using System.Windows.Forms;

namespace Microsoft.SmallBasic.Library
{
    // Buttons on the graphics window, named Button1, Button2, … as they are added.
    public static class Controls
    {
        private static int buttons;
        private static SmallBasicCallback buttonClicked;

        public static Primitive LastClickedButton { get; private set; }

        // A Small Basic event holds one handler: handing one on replaces the one before.
        public static event SmallBasicCallback ButtonClicked
        {
            add { buttonClicked = value; }
            remove { buttonClicked = null; }
        }

        public static Primitive AddButton(Primitive caption, Primitive left, Primitive top)
        {
            string name = "Button" + ++buttons;
            GraphicsWindow.Invoke(() =>
            {
                var button = new Button { Text = caption.ToString(), Left = (int)left.Number, Top = (int)top.Number, AutoSize = true };
                button.Click += (sender, e) =>
                {
                    LastClickedButton = name;
                    buttonClicked?.Invoke();
                };
                GraphicsWindow.Window.Controls.Add(button);
                button.BringToFront();
            });
            return name;
        }
    }
}
