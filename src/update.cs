/*
 * Runs a text-window command prompt that never ends: each pass reads one command word into answer,
 * then an if/else chain sends it to a help menu, repeated addition, subtraction or multiplication,
 * a window clear, a time and date screen, a grade calculator, or a turtle mode. All working values
 * live in static Primitive fields shared by _Main and onbuttonclick, and every counted loop reuses
 * the single counter a. The turtle command adds buttons and hooks onbuttonclick to
 * Controls.ButtonClicked. That handler compares the last clicked button with the stored button
 * names to steer the turtle or hide the graphics window.
 */
using Microsoft.SmallBasic.Library;

internal sealed class _SmallBasicProgram
{
    /// <summary>
    /// Command word read at the top of each prompt pass. It is matched against exact literals such
    /// as "help", "plus" and "turtle". Any other word falls through every branch, so the prompt
    /// simply repeats.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive answer;

    /// <summary>
    /// Reply read inside the help menu; only "return" leaves it, and any other reply shows the menu
    /// again.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive menuanswer;

    /// <summary>
    /// Number of additions requested. The loop runs while a &lt;= repeatp, so 3 gives passes for a
    /// = 1, 2 and 3, and 0 gives none because a starts at 1.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive repeatp;

    /// <summary>
    /// Loop counter shared by the plus, minus, times and both grade loops. Each branch sets it to 1
    /// before its loop, so a value left over from an earlier command never carries into the next
    /// one.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive a;

    private static Microsoft.SmallBasic.Library.Primitive answer1;

    private static Microsoft.SmallBasic.Library.Primitive answer2;

    private static Microsoft.SmallBasic.Library.Primitive answer3;

    private static Microsoft.SmallBasic.Library.Primitive repeatm;

    private static Microsoft.SmallBasic.Library.Primitive minanswer;

    private static Microsoft.SmallBasic.Library.Primitive min2answer;

    private static Microsoft.SmallBasic.Library.Primitive minanswer3;

    /// <summary>
    /// Reply in the time screen: "date" prints the date and leaves, "return" leaves at once, and
    /// anything else shows the time again.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive date1;

    /// <summary>
    /// Grade mode chosen: "def" uses fixed cut-offs and "cus" asks for them. Any other text shows
    /// the mode menu again.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive setting;

    private static Microsoft.SmallBasic.Library.Primitive defgradecount;

    private static Microsoft.SmallBasic.Library.Primitive defgrade;

    /// <summary>
    /// Custom cut-off for an A: a grade must be strictly greater than this to print A. bvalue and
    /// cvalue work the same way for B and C.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive avalue;

    private static Microsoft.SmallBasic.Library.Primitive bvalue;

    private static Microsoft.SmallBasic.Library.Primitive cvalue;

    private static Microsoft.SmallBasic.Library.Primitive cusgradecount;

    private static Microsoft.SmallBasic.Library.Primitive cusgrade;

    private static Microsoft.SmallBasic.Library.Primitive repeatt;

    private static Microsoft.SmallBasic.Library.Primitive timanswer;

    private static Microsoft.SmallBasic.Library.Primitive tim2answer;

    private static Microsoft.SmallBasic.Library.Primitive timanswer3;

    /// <summary>
    /// Names returned by Controls.AddButton for the turtle buttons. onbuttonclick compares
    /// Controls.LastClickedButton against these, so they must be set before any click arrives.
    /// </summary>
    private static Microsoft.SmallBasic.Library.Primitive butu;

    private static Microsoft.SmallBasic.Library.Primitive butd;

    private static Microsoft.SmallBasic.Library.Primitive butl;

    private static Microsoft.SmallBasic.Library.Primitive butr;

    private static Microsoft.SmallBasic.Library.Primitive bute;

    /// <summary>
    /// Entry point. Its outer while(true) has no exit, so the program keeps prompting until the
    /// window is closed.
    /// </summary>
    internal static void _Main()
    {
        // Runs once before the loop, so the library is set up before the first window call.
        Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.BeginProgram();
        while (true)
        {
            Microsoft.SmallBasic.Library.TextWindow.Title = " Command Prompt ";
            Microsoft.SmallBasic.Library.TextWindow.WriteLine("Type help for menu");
            // Read blocks until the user enters a line and returns that line as text, which drives
            // the dispatch below.
            answer = Microsoft.SmallBasic.Library.TextWindow.Read();
            // Help loop: it runs only while answer is "help", showing the menu and reading a reply
            // on each pass. After "return" the loop ends, but answer still holds "help", so no
            // branch below matches and control goes back to the prompt.
            while (true)
            {
                if (!Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(answer == "help"))
                {
                    break;
                }

                Microsoft.SmallBasic.Library.TextWindow.Title = "help menu";
                Microsoft.SmallBasic.Library.TextWindow.WriteLine("Available Commands:");
                Microsoft.SmallBasic.Library.TextWindow.WriteLine("");
                Microsoft.SmallBasic.Library.TextWindow.WriteLine("turtle -     interact with turtle graphics");
                Microsoft.SmallBasic.Library.TextWindow.WriteLine("times  -     X x X ");
                Microsoft.SmallBasic.Library.TextWindow.WriteLine("Plus   -     X + X ");
                Microsoft.SmallBasic.Library.TextWindow.WriteLine("Minus  -     X - X ");
                Microsoft.SmallBasic.Library.TextWindow.WriteLine("Clear  -     clears window");
                Microsoft.SmallBasic.Library.TextWindow.WriteLine("Time   -     shows current time/date");
                Microsoft.SmallBasic.Library.TextWindow.WriteLine("gradec -     grade calculator");
                Microsoft.SmallBasic.Library.TextWindow.WriteLine("");
                Microsoft.SmallBasic.Library.TextWindow.WriteLine("type return to return to command prompt");
                menuanswer = Microsoft.SmallBasic.Library.TextWindow.Read();
                if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(menuanswer == "return"))
                {
                    break;
                }
            }

            // Plus branch: asks for a count, then reads and adds that many pairs of numbers.
            if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(answer == "plus"))
            {
                Microsoft.SmallBasic.Library.TextWindow.Title = "plus";
                Microsoft.SmallBasic.Library.TextWindow.WriteLine("how many sums do you want calculated?");
                repeatp = Microsoft.SmallBasic.Library.TextWindow.Read();
                // Starts the count at 1 so that exactly repeatp pairs are read.
                a = 1;
                while (true)
                {
                    if (!Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((a <= repeatp)))
                    {
                        break;
                    }

                    Microsoft.SmallBasic.Library.TextWindow.WriteLine("please enter the first number");
                    answer1 = Microsoft.SmallBasic.Library.TextWindow.Read();
                    Microsoft.SmallBasic.Library.TextWindow.WriteLine("please enter the second number");
                    answer2 = Microsoft.SmallBasic.Library.TextWindow.Read();
                    // Primitive addition adds numerically when both entries are numbers, so 3 and
                    // 4 give 7. If either entry is not a number, the two are joined as text.
                    answer3 = answer1 + answer2;
                    // Echoes the whole sum on one line, for example "3 + 4 = 7", with WriteLine
                    // only on the result so that it ends the line.
                    Microsoft.SmallBasic.Library.TextWindow.Write(answer1);
                    Microsoft.SmallBasic.Library.TextWindow.Write(" + ");
                    Microsoft.SmallBasic.Library.TextWindow.Write(answer2);
                    Microsoft.SmallBasic.Library.TextWindow.Write(" = ");
                    Microsoft.SmallBasic.Library.TextWindow.WriteLine(answer3);
                    // Advancing the counter is what ends the loop once a passes the requested
                    // count.
                    a += 1;
                }
            }
            else
            {
                // Minus branch mirrors plus, using its own fields for the count and operands but
                // the same shared counter a.
                if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(answer == "minus"))
                {
                    Microsoft.SmallBasic.Library.TextWindow.Title = "minus";
                    Microsoft.SmallBasic.Library.TextWindow.WriteLine("how many sums do you want calculated?");
                    repeatm = Microsoft.SmallBasic.Library.TextWindow.Read();
                    a = 1;
                    while (true)
                    {
                        if (!Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((a <= repeatm)))
                        {
                            break;
                        }

                        Microsoft.SmallBasic.Library.TextWindow.WriteLine("please enter the first number");
                        minanswer = Microsoft.SmallBasic.Library.TextWindow.Read();
                        Microsoft.SmallBasic.Library.TextWindow.WriteLine("please enter the second number");
                        min2answer = Microsoft.SmallBasic.Library.TextWindow.Read();
                        // The first entry minus the second, so 10 and 4 give 6, while 4 and 10
                        // give -4.
                        minanswer3 = minanswer - min2answer;
                        Microsoft.SmallBasic.Library.TextWindow.Write(minanswer);
                        Microsoft.SmallBasic.Library.TextWindow.Write(" - ");
                        Microsoft.SmallBasic.Library.TextWindow.Write(min2answer);
                        Microsoft.SmallBasic.Library.TextWindow.Write(" = ");
                        Microsoft.SmallBasic.Library.TextWindow.WriteLine(minanswer3);
                        a += 1;
                    }
                }
                else
                {
                    // Clear empties only the text window. The outer loop then prints the prompt
                    // line again.
                    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(answer == "clear"))
                    {
                        Microsoft.SmallBasic.Library.TextWindow.Clear();
                    }
                    else
                    {
                        if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(answer == "time"))
                        {
                            // Time screen loop: each pass reads Clock afresh, so any reply other
                            // than "date" or "return" shows the current time again.
                            while (true)
                            {
                                Microsoft.SmallBasic.Library.TextWindow.Title = "current time";
                                Microsoft.SmallBasic.Library.TextWindow.WriteLine("");
                                // Writes the hour and then the minute on one line, separated by a
                                // colon.
                                Microsoft.SmallBasic.Library.TextWindow.Write(Microsoft.SmallBasic.Library.Clock.Hour);
                                Microsoft.SmallBasic.Library.TextWindow.Write(":");
                                Microsoft.SmallBasic.Library.TextWindow.Write(Microsoft.SmallBasic.Library.Clock.Minute);
                                Microsoft.SmallBasic.Library.TextWindow.WriteLine("");
                                Microsoft.SmallBasic.Library.TextWindow.WriteLine("");
                                Microsoft.SmallBasic.Library.TextWindow.WriteLine("type date for current date");
                                Microsoft.SmallBasic.Library.TextWindow.WriteLine("type return to go to command prompt");
                                date1 = Microsoft.SmallBasic.Library.TextWindow.Read();
                                // "date" prints year/month/day, and Pause then waits for a key, so
                                // the date stays visible before the break returns to the prompt.
                                if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(date1 == "date"))
                                {
                                    Microsoft.SmallBasic.Library.TextWindow.Write(Microsoft.SmallBasic.Library.Clock.Year);
                                    Microsoft.SmallBasic.Library.TextWindow.Write("/");
                                    Microsoft.SmallBasic.Library.TextWindow.Write(Microsoft.SmallBasic.Library.Clock.Month);
                                    Microsoft.SmallBasic.Library.TextWindow.Write("/");
                                    Microsoft.SmallBasic.Library.TextWindow.Write(Microsoft.SmallBasic.Library.Clock.Day);
                                    Microsoft.SmallBasic.Library.TextWindow.WriteLine("");
                                    Microsoft.SmallBasic.Library.TextWindow.Pause();
                                    break;
                                }

                                if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(date1 == "return"))
                                {
                                    break;
                                }
                            }
                        }
                        else
                        {
                            if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(answer == "gradec"))
                            {
                                // Grade menu loop: it repeats until a pass takes the def or cus
                                // branch, each of which ends with a break.
                                while (true)
                                {
                                    Microsoft.SmallBasic.Library.TextWindow.Title = "Grade calculator";
                                    Microsoft.SmallBasic.Library.TextWindow.WriteLine("");
                                    Microsoft.SmallBasic.Library.TextWindow.WriteLine("what setting do you perfer?");
                                    Microsoft.SmallBasic.Library.TextWindow.WriteLine("");
                                    Microsoft.SmallBasic.Library.TextWindow.WriteLine("comand        function");
                                    Microsoft.SmallBasic.Library.TextWindow.WriteLine("");
                                    Microsoft.SmallBasic.Library.TextWindow.WriteLine("def  -        default setting");
                                    Microsoft.SmallBasic.Library.TextWindow.WriteLine("cus  -        custom setting ");
                                    Microsoft.SmallBasic.Library.TextWindow.WriteLine("");
                                    setting = Microsoft.SmallBasic.Library.TextWindow.Read();
                                    // Clearing after the reply removes the mode menu before the
                                    // grade prompts appear.
                                    Microsoft.SmallBasic.Library.TextWindow.Clear();
                                    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(setting == "def"))
                                    {
                                        Microsoft.SmallBasic.Library.TextWindow.WriteLine("how many grades do you want calculated?");
                                        defgradecount = Microsoft.SmallBasic.Library.TextWindow.Read();
                                        // Resets the shared counter, so defgradecount grades are
                                        // read starting from 1.
                                        a = 1;
                                        while (true)
                                        {
                                            if (!Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((a <= defgradecount)))
                                            {
                                                break;
                                            }

                                            Microsoft.SmallBasic.Library.TextWindow.WriteLine("please enter a grade");
                                            defgrade = Microsoft.SmallBasic.Library.TextWindow.Read();
                                            // Default cut-offs use strict greater-than, tested
                                            // from the top. A grade above 75 gives A, so 75 itself
                                            // gives B; above 60 gives B, so 60 gives C; above 45
                                            // gives C.
                                            if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((defgrade > 75)))
                                            {
                                                Microsoft.SmallBasic.Library.TextWindow.WriteLine("A");
                                            }
                                            else
                                            {
                                                if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((defgrade > 60)))
                                                {
                                                    Microsoft.SmallBasic.Library.TextWindow.WriteLine("B");
                                                }
                                                else
                                                {
                                                    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((defgrade > 45)))
                                                    {
                                                        Microsoft.SmallBasic.Library.TextWindow.WriteLine("C");
                                                    }
                                                    else
                                                    {
                                                        // Reached only when the grade is not above 45, so
                                                        // for a numeric grade this test holds and D prints.
                                                        if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((defgrade <= 45)))
                                                        {
                                                            Microsoft.SmallBasic.Library.TextWindow.WriteLine("D");
                                                        }
                                                    }
                                                }
                                            }

                                            a += 1;
                                        }

                                        // Leaves the grade menu loop after the default run, so the
                                        // user returns to the command prompt rather than the mode
                                        // menu.
                                        break;
                                    }

                                    // Custom mode reads three cut-offs and then the count of
                                    // grades, before any grade is read.
                                    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(setting == "cus"))
                                    {
                                        Microsoft.SmallBasic.Library.TextWindow.WriteLine("please enter the value of an A");
                                        avalue = Microsoft.SmallBasic.Library.TextWindow.Read();
                                        Microsoft.SmallBasic.Library.TextWindow.WriteLine("please enter the value of a B");
                                        bvalue = Microsoft.SmallBasic.Library.TextWindow.Read();
                                        Microsoft.SmallBasic.Library.TextWindow.WriteLine("please enter the value of a C");
                                        cvalue = Microsoft.SmallBasic.Library.TextWindow.Read();
                                        Microsoft.SmallBasic.Library.TextWindow.WriteLine("how many grades do you want calculated?");
                                        cusgradecount = Microsoft.SmallBasic.Library.TextWindow.Read();
                                        a = 1;
                                        while (true)
                                        {
                                            if (!Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((a <= cusgradecount)))
                                            {
                                                break;
                                            }

                                            Microsoft.SmallBasic.Library.TextWindow.WriteLine("please enter a grade");
                                            cusgrade = Microsoft.SmallBasic.Library.TextWindow.Read();
                                            // Tests run in order A, B, C. With avalue 90, bvalue
                                            // 80 and cvalue 70, a grade of 85 fails the A test and
                                            // prints B, and 70 prints D because it is not above
                                            // cvalue. If the cut-offs are not descending, the
                                            // first test that passes still decides the letter.
                                            if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((cusgrade > avalue)))
                                            {
                                                Microsoft.SmallBasic.Library.TextWindow.WriteLine("A");
                                            }
                                            else
                                            {
                                                if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((cusgrade > bvalue)))
                                                {
                                                    Microsoft.SmallBasic.Library.TextWindow.WriteLine("B");
                                                }
                                                else
                                                {
                                                    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((cusgrade > cvalue)))
                                                    {
                                                        Microsoft.SmallBasic.Library.TextWindow.WriteLine("C");
                                                    }
                                                    else
                                                    {
                                                        if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((cusgrade <= cvalue)))
                                                        {
                                                            Microsoft.SmallBasic.Library.TextWindow.WriteLine("D");
                                                        }
                                                    }
                                                }
                                            }

                                            a += 1;
                                        }

                                        // Like the default branch, this leaves the grade menu loop
                                        // after the run.
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // Times branch mirrors plus, with its own fields for the count and
                                // operands.
                                if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(answer == "times"))
                                {
                                    Microsoft.SmallBasic.Library.TextWindow.Title = "times";
                                    Microsoft.SmallBasic.Library.TextWindow.WriteLine("how many sums do you want calculated?");
                                    repeatt = Microsoft.SmallBasic.Library.TextWindow.Read();
                                    a = 1;
                                    while (true)
                                    {
                                        if (!Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((a <= repeatt)))
                                        {
                                            break;
                                        }

                                        Microsoft.SmallBasic.Library.TextWindow.WriteLine("please enter the first number");
                                        timanswer = Microsoft.SmallBasic.Library.TextWindow.Read();
                                        Microsoft.SmallBasic.Library.TextWindow.WriteLine("please enter the second number");
                                        tim2answer = Microsoft.SmallBasic.Library.TextWindow.Read();
                                        // Primitive multiplication, so 6 and 7 give 42, which is
                                        // echoed as "6 x 7 = 42".
                                        timanswer3 = timanswer * tim2answer;
                                        Microsoft.SmallBasic.Library.TextWindow.Write(timanswer);
                                        Microsoft.SmallBasic.Library.TextWindow.Write(" x ");
                                        Microsoft.SmallBasic.Library.TextWindow.Write(tim2answer);
                                        Microsoft.SmallBasic.Library.TextWindow.Write(" = ");
                                        Microsoft.SmallBasic.Library.TextWindow.WriteLine(timanswer3);
                                        a += 1;
                                    }
                                }
                                else
                                {
                                    // Turtle mode sets up the graphics window and then returns
                                    // straight to the prompt loop. Movement comes afterwards from
                                    // button clicks handled by onbuttonclick.
                                    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(answer == "turtle"))
                                    {
                                        Microsoft.SmallBasic.Library.Turtle.Show();
                                        // Each button is placed at left/top coordinates in the
                                        // graphics window, with Up above Down, Left and Right on
                                        // either side, and Exit at the top-left corner. The
                                        // returned name is kept so that the handler can tell which
                                        // button was clicked.
                                        butu = Microsoft.SmallBasic.Library.Controls.AddButton("Up", 300, 350);
                                        butd = Microsoft.SmallBasic.Library.Controls.AddButton("Down", 290, 390);
                                        butl = Microsoft.SmallBasic.Library.Controls.AddButton("Left", 200, 380);
                                        butr = Microsoft.SmallBasic.Library.Controls.AddButton("Right", 380, 380);
                                        bute = Microsoft.SmallBasic.Library.Controls.AddButton("Exit", 1, 1);
                                        // The handler is hooked here, so clicks are acted on only
                                        // after "turtle" has been entered at least once.
                                        Controls.ButtonClicked += onbuttonclick;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Click handler: it tests LastClickedButton against each stored name in turn, and a click that
    /// matches none of them does nothing. Each move sets an absolute heading before moving 10, so
    /// the direction never depends on the previous heading.
    /// </summary>
    internal static void onbuttonclick()
    {
        if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Controls.LastClickedButton == butu))
        {
            // Angle 0 points the turtle up the window before it moves 10.
            Microsoft.SmallBasic.Library.Turtle.Angle = 0;
            Microsoft.SmallBasic.Library.Turtle.Move(10);
        }
        else
        {
            if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Controls.LastClickedButton == butd))
            {
                // Angle 180 points down, the opposite of Up.
                Microsoft.SmallBasic.Library.Turtle.Angle = 180;
                Microsoft.SmallBasic.Library.Turtle.Move(10);
            }
            else
            {
                if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Controls.LastClickedButton == butl))
                {
                    // Angle 270 points left.
                    Microsoft.SmallBasic.Library.Turtle.Angle = 270;
                    Microsoft.SmallBasic.Library.Turtle.Move(10);
                }
                else
                {
                    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Controls.LastClickedButton == butr))
                    {
                        // Angle 90 points right.
                        Microsoft.SmallBasic.Library.Turtle.Angle = 90;
                        Microsoft.SmallBasic.Library.Turtle.Move(10);
                    }
                    else
                    {
                        if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Controls.LastClickedButton == bute))
                        {
                            // Exit hides the graphics window, while the text prompt in _Main keeps
                            // running.
                            Microsoft.SmallBasic.Library.GraphicsWindow.Hide();
                        }
                    }
                }
            }
        }
    }
}
