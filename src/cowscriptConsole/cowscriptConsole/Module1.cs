/*
 * Runs an interactive loop that reads one line per prompt, expands percent placeholders for time,
 * date, version and machine name into a copy, then dispatches on the raw line's prefix. Depending
 * on the prefix it prints, shows message boxes, downloads a file, sends keystrokes, sets the
 * console title or clipboard, or waits for input. Prefix tests use the unexpanded command, while
 * output uses the expanded copy with the prefix cut off by its literal length. Failures are
 * reported through printErr in red.
 */
using System;
using Microsoft.VisualBasic;
using cowscriptConsole.My;


namespace cowscriptConsole
{
    internal static class Module1
    {

        /// <summary>
        /// Holds only the current raw input line and is overwritten on every pass of the loop.
        /// </summary>
        static string command;
        [STAThread]
        public static void Main()
        {
            Console.WriteLine("Cowscript Console. Cowscript Version v1.7.0 used.");
            while (true)
            {
                Console.WriteLine("");
                Console.Write("Cowscript> ");
                command = Console.ReadLine();
                // ReadLine returns null when input ends, such as when piped input runs out, which
                // leaves the loop and ends Main.
                if (command == null)
                    break;
                string text = command;
                // Each placeholder reads DateTime.Now separately, so values can straddle a second
                // boundary; at 14:05, "%hours%:%minutes%" becomes "14:05".
                text = text.Replace("%hours%", DateTime.Now.ToString("HH"));
                text = text.Replace("%minutes%", DateTime.Now.ToString("mm"));
                text = text.Replace("%seconds%", DateTime.Now.ToString("ss"));
                text = text.Replace("%year%", DateTime.Now.ToString("yyyy"));
                text = text.Replace("%month%", DateTime.Now.ToString("MM"));
                text = text.Replace("%day%", DateTime.Now.ToString("dd"));
                text = text.Replace("%cowversion%", "1.7.0");
                text = text.Replace("%pcname%", Environment.MachineName);

                // Branch order decides matches: any line starting with "file" or "exit" is taken
                // first, "print " is tested before "print.", and "waitforenter" must match
                // exactly.
                if (command.StartsWith("file")) { }
                else if (command.StartsWith("exit"))
                    Environment.Exit(0);
                else if (command == "waitforenter")
                    Console.ReadLine();
                else if (command.StartsWith("print "))
                {
                    text = text.Substring("print ".Length);
                    Console.WriteLine(text);
                }
                else if (command.StartsWith("msgbox "))
                {
                    text = text.Substring("msgbox ".Length);
                    Interaction.MsgBox(text);
                }
                else if (command.StartsWith("errorbox "))
                {
                    text = text.Substring("errorbox ".Length);
                    Interaction.MsgBox(text, MsgBoxStyle.Critical);
                }
                else if (command.StartsWith("infobox "))
                {
                    text = text.Substring("infobox ".Length);
                    Interaction.MsgBox(text, MsgBoxStyle.Information);
                }
                else if (command.StartsWith("download "))
                {
                    text = text.Substring("download ".Length);
                    // Splitting on single spaces means a path containing a space, or a double
                    // space, yields a count other than 2; "download a b" gives ["a","b"].
                    string[] arguments = text.Split(' ');
                    if (arguments.Length == 2)
                    {
                        try
                        {
                            My.MyProject.Computer.Network.DownloadFile(arguments[0], arguments[1]);
                        }
                        catch (Exception exp)
                        {
                            Console.WriteLine(exp.Message);
                            // The exception message is printed first, so this line points back to
                            // it.
                            printErr("Got Error from above");
                        }
                    }
                    else
                    {
                        printErr("needed 2 Arguments but got " + arguments.Length.ToString() + ". See docs for help.");
                    }
                }
                else if (command.StartsWith("presskeys "))
                {
                    text = text.Substring("presskeys ".Length);
                    // Passing true makes the call wait until the keystrokes are processed.
                    My.MyProject.Computer.Keyboard.SendKeys(text, true);
                }
                else if (command.StartsWith("title "))
                {
                    text = text.Substring("title ".Length);
                    Console.Title = text;
                }
                else if (command.StartsWith("setclip "))
                {
                    text = text.Substring("setclip ".Length);
                    // "setclip " with nothing after it leaves an empty string and reports the
                    // error instead.
                    if (text.Length > 0)
                        My.MyProject.Computer.Clipboard.SetText(text);
                    else
                        printErr("needed 1 Argument but got 0. See docs for help.");
                }
                else if (command.StartsWith("'") || command.StartsWith("//") || command.StartsWith("REM"))
                {
                    // Lines starting with ', // or REM do nothing and go straight back to the
                    // prompt.
                    continue;
                }
                else if (command.StartsWith("print."))
                    Console.WriteLine("");
                else if (command.StartsWith("waitforkey"))
                    Console.ReadKey();
                else
                {
                    printErr("Unknown Command");
                }
            }
        }

        public static void printErr(string reason)
        {
            Console.ForegroundColor = ConsoleColor.Red;
            Console.WriteLine("Error at command > " + reason);
            // Resets the colour to White rather than to whatever colour was set before.
            Console.ForegroundColor = ConsoleColor.White;
        }
    }
}
