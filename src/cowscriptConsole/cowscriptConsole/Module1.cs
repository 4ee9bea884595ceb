using System;
using Microsoft.VisualBasic;
using cowscriptConsole.My;


namespace cowscriptConsole
{
    internal static class Module1
    {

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
                if (command == null)
                    break;
                string tresh;
                tresh = command;
                tresh = tresh.Replace("%hours%", System.DateTime.Now.ToString("HH"));
                tresh = tresh.Replace("%minutes%", System.DateTime.Now.ToString("mm"));
                tresh = tresh.Replace("%seconds%", System.DateTime.Now.ToString("ss"));
                tresh = tresh.Replace("%year%", System.DateTime.Now.ToString("yyyy"));
                tresh = tresh.Replace("%month%", System.DateTime.Now.ToString("MM"));
                tresh = tresh.Replace("%day%", System.DateTime.Now.ToString("dd"));
                tresh = tresh.Replace("%cowversion%", "1.7.0");
                tresh = tresh.Replace("%pcname%", Environment.MachineName);

                if (command.StartsWith("file")) { }
                else if (command.StartsWith("exit"))
                    Environment.Exit(0);
                else if (command == "waitforenter")
                    Console.ReadLine();
                else if (command.StartsWith("print "))
                {
                    tresh = tresh.Substring("print ".Length);
                    Console.WriteLine(tresh);
                }
                else if (command.StartsWith("msgbox "))
                {
                    tresh = tresh.Substring("msgbox ".Length);
                    Interaction.MsgBox(tresh);
                }
                else if (command.StartsWith("errorbox "))
                {
                    tresh = tresh.Substring("errorbox ".Length);
                    Interaction.MsgBox(tresh, MsgBoxStyle.Critical);
                }
                else if (command.StartsWith("infobox "))
                {
                    tresh = tresh.Substring("infobox ".Length);
                    Interaction.MsgBox(tresh, MsgBoxStyle.Information);
                }
                else if (command.StartsWith("download "))
                {
                    tresh = tresh.Substring("download ".Length);
                    string[] tanger = tresh.Split(' ');
                    if (tanger.Length == 2)
                    {
                        try
                        {
                            My.MyProject.Computer.Network.DownloadFile(tanger[0], tanger[1]);
                        }
                        catch (Exception exp)
                        {
                            Console.WriteLine(exp.Message);
                            printErr("Got Error from above");
                        }
                    }
                    else
                    {
                        printErr("needed 2 Arguments but got " + tanger.Length.ToString() + ". See docs for help.");
                    }
                }
                else if (command.StartsWith("presskeys "))
                {
                    tresh = tresh.Substring("presskeys ".Length);
                    My.MyProject.Computer.Keyboard.SendKeys(tresh, true);
                }
                else if (command.StartsWith("title "))
                {
                    tresh = tresh.Substring("title ".Length);
                    Console.Title = tresh;
                }
                else if (command.StartsWith("setclip "))
                {
                    tresh = tresh.Substring("setclip ".Length);
                    if (tresh.Length > 0)
                        My.MyProject.Computer.Clipboard.SetText(tresh);
                    else
                        printErr("needed 1 Argument but got 0. See docs for help.");
                }
                else if (command.StartsWith("'") || command.StartsWith("//") || command.StartsWith("REM"))
                {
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
            Console.ForegroundColor = ConsoleColor.White;
        }
    }
}
