using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

public class TurtleTests
{
    // Gives the program its lines, then keeps the input open: at the end of input the program would end.
    private sealed class KeptOpenInput : TextReader
    {
        private readonly Queue<string> lines;

        public KeptOpenInput(params string[] lines)
        {
            this.lines = new Queue<string>(lines);
        }

        public ManualResetEvent Waiting { get; } = new ManualResetEvent(false);

        public override string ReadLine()
        {
            if (lines.Count > 0)
            {
                return lines.Dequeue();
            }

            // Signals that every line is used and the program waits at its prompt.
            Waiting.Set();
            // Blocks instead of returning null, which would make TextWindow.Read end the whole
            // process.
            Thread.Sleep(Timeout.Infinite);
            return null;
        }
    }

    // turtle is typed twice: its buttons are added again and the click handler is handed on again, not added to.
    [Fact]
    public void ButtonsMoveTheTurtleAndExitHidesTheWindow()
    {
        var input = new KeptOpenInput("turtle", "turtle");
        // Console input is replaced for the whole process, so the program's thread reads these
        // lines.
        System.Console.SetIn(input);
        // A background thread, so the blocked program cannot keep the test process alive.
        new Thread(() => Assembly.Load("update").EntryPoint.Invoke(null, null)) { IsBackground = true }.Start();
        Assert.True(input.Waiting.WaitOne(30000));

        // Only the graphics window is open.
        Form window = Application.OpenForms.Cast<Form>().Single();
        // Controls are read and clicked on the window's own thread.
        window.Invoke((MethodInvoker)(() =>
        {
            // The turtle is the only control that is not a button.
            Control turtle = window.Controls.Cast<Control>().Single(control => !(control is Button));
            var centre = new Point(window.ClientSize.Width / 2, window.ClientSize.Height / 2);
            Assert.Equal(centre, turtle.Location + new Size(turtle.Width / 2, turtle.Height / 2));

            Click(window, "Up");
            Click(window, "Right");
            // Each click moves the turtle 10: up then right ends 10 right of and 10 above the
            // centre.
            Assert.Equal(centre + new Size(10, -10), turtle.Location + new Size(turtle.Width / 2, turtle.Height / 2));

            Click(window, "Exit");
            Assert.False(window.Visible);
        }));
    }

    // Clicks the topmost button with that caption, the one a user's click reaches.
    private static void Click(Form window, string caption)
    {
        // Controls.Add appends and BringToFront moves a button to index 0, so First finds the one
        // added last.
        window.Controls.OfType<Button>().First(button => button.Text == caption).PerformClick();
    }
}
