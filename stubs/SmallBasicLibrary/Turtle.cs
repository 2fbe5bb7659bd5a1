// Stands in for Microsoft Small Basic's library (SmallBasicLibrary.dll), which no package registry serves.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.SmallBasic.Library
{
    // Small Basic's turtle: it starts at the window's centre facing up, its pen down, and turns clockwise in degrees.
    public static class Turtle
    {
        private const int ShapeSize = 10;
        private static readonly Pen pen = new Pen(Color.Black, 2);
        private static Control shape;
        private static double x, y, angle;

        public static Primitive Angle
        {
            set { angle = (double)value.Number; }
        }

        public static void Show()
        {
            GraphicsWindow.Invoke(() =>
            {
                Form window = GraphicsWindow.Window;
                if (shape == null)
                {
                    x = window.ClientSize.Width / 2;
                    y = window.ClientSize.Height / 2;
                    // A green square stands in for the turtle picture that Small Basic draws.
                    shape = new Panel { Size = new Size(ShapeSize, ShapeSize), BackColor = Color.Green };
                    window.Controls.Add(shape);
                    Place();
                }

                window.Show();
            });
        }

        public static void Move(Primitive distance)
        {
            // The line is drawn at once; Small Basic's turtle moves there step by step at its
            // Speed.
            GraphicsWindow.Invoke(() =>
            {
                double radians = angle * Math.PI / 180, step = (double)distance.Number, fromX = x, fromY = y;
                x += step * Math.Sin(radians);
                y -= step * Math.Cos(radians);
                using (Graphics trail = Graphics.FromImage(GraphicsWindow.Window.BackgroundImage))
                {
                    trail.DrawLine(pen, (float)fromX, (float)fromY, (float)x, (float)y);
                }

                Place();
                GraphicsWindow.Window.Invalidate();
            });
        }

        private static void Place()
        {
            shape.Location = new Point((int)Math.Round(x) - ShapeSize / 2, (int)Math.Round(y) - ShapeSize / 2);
        }
    }
}
