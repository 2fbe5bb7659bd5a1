/*
 * Runs the built update.exe under mono as a separate process for each test and writes a whole
 * session to its standard input. The input is then closed, so that the program ends once the typed
 * lines run out. Each test then checks the printed output. Most tests expect the output to end
 * with the prompt, which the program shows when it waits for the next command.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

// Each test runs the built program as a user does, with its lines typed on standard input.
public class CommandTests
{
    /// <summary>
    /// A run ends just after this line is printed, once the input is used up.
    /// </summary>
    private const string Prompt = "Type help for menu\n";

    private static string Run(string input)
    {
        var start = new ProcessStartInfo("mono", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "update.exe"))
        {
            UseShellExecute = false,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        using (Process program = Process.Start(start))
        {
            program.StandardInput.Write(input);
            program.StandardInput.Close();
            // All output is read before WaitForExit, so the program cannot stall on a full output
            // pipe while the test waits for it to end.
            string output = program.StandardOutput.ReadToEnd();
            program.WaitForExit();
            return output;
        }
    }

    [Fact]
    public void HelpShowsTheMenuUntilReturn()
    {
        string output = Run("help\nplus\nreturn\n");

        // While the help menu is open, plus starts no sum and the menu is shown again, so the menu
        // appears twice before return.
        Assert.Equal(2, Regex.Matches(output, "Available Commands:").Count);
        Assert.EndsWith("type return to return to command prompt\n" + Prompt, output);
    }

    /// <summary>
    /// Each input gives the command, a count of 2 and two pairs; for example ab plus 1 joins as
    /// text because ab is no number, and 2.5 times 2 prints 5, not 5.0.
    /// </summary>
    [Theory]
    [InlineData("plus\n2\n3\n4\nab\n1\n", "3 + 4 = 7\n", "ab + 1 = ab1\n")]
    [InlineData("minus\n2\n10\n15\n7.5\n2\n", "10 - 15 = -5\n", "7.5 - 2 = 5.5\n")]
    [InlineData("times\n2\n1.5\n3\n2.5\n2\n", "1.5 x 3 = 4.5\n", "2.5 x 2 = 5\n")]
    public void SumsAreWorkedOutOneAfterAnother(string input, string first, string second)
    {
        string output = Run(input);

        // After the first sum the program asks at once for the next pair's first number.
        Assert.Contains(first + "please enter the first number\n", output);
        Assert.EndsWith(second + Prompt, output);
    }

    [Fact]
    public void ClearGoesBackToThePrompt()
    {
        Assert.Equal(Prompt + Prompt, Run("clear\n"));
    }

    [Fact]
    public void TimeThenDateShowsToday()
    {
        DateTime today = DateTime.Now;

        string output = Run("time\ndate\n");

        // The date is printed as year/month/day without leading zeros, so 5 March prints as 3/5.
        Assert.EndsWith($"{today.Year}/{today.Month}/{today.Day}\nPress any key to continue...\n" + Prompt, output);
    }

    [Fact]
    public void DefaultGradesAskAgainAfterAnUnknownSetting()
    {
        // Asks about the setting again after xyz; def then reads 5 grades, and 100, 80, 70, 50 and
        // 30 give A, A, B, C and D.
        string output = Run("gradec\nxyz\ndef\n5\n100\n80\n70\n50\n30\n");

        Assert.Equal(2, Regex.Matches(output, "what setting do you perfer").Count);
        Assert.EndsWith("A\nplease enter a grade\nA\nplease enter a grade\nB\nplease enter a grade\nC\nplease enter a grade\nD\n" + Prompt, output);
    }

    [Fact]
    public void CustomGradesUseTheGivenValues()
    {
        // The custom bounds are 90, 80 and 70, so 95, 85, 75 and 65 give A, B, C and D.
        string output = Run("gradec\ncus\n90\n80\n70\n4\n95\n85\n75\n65\n");

        Assert.EndsWith("A\nplease enter a grade\nB\nplease enter a grade\nC\nplease enter a grade\nD\n" + Prompt, output);
    }

    [Fact]
    public void AnUnknownCommandOrAnEmptyCountBringsThePromptBack()
    {
        // An unknown command, foo, just shows the prompt again; an empty count after plus does the
        // same.
        Assert.Equal(Prompt + Prompt + "how many sums do you want calculated?\n" + Prompt, Run("foo\nplus\n\n"));
    }
}
