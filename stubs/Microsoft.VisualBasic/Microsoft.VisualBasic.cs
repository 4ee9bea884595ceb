// Stand-in for Microsoft.VisualBasic: Debian's Mono ships it only as a reference assembly,
// and no package registry serves a runtime for net48. It holds only the members that
// Cowscript Console calls, each handing on to Windows Forms or System.Net.
using System.Net;
using System.Reflection;
using System.Windows.Forms;


namespace Microsoft.VisualBasic
{
    public enum MsgBoxStyle
    {
        OkOnly = 0,
        Critical = 16,
        Information = 64
    }

    public static class Interaction
    {
        /// <summary>
        /// Returns void, unlike the Visual Basic MsgBox, which returns a MsgBoxResult.
        /// </summary>
        public static void MsgBox(object Prompt, MsgBoxStyle Buttons = MsgBoxStyle.OkOnly)
        {
            // The icon values are those of MessageBoxIcon: Error 16, Information 64.
            MessageBox.Show(Prompt.ToString(), Assembly.GetEntryAssembly().GetName().Name, MessageBoxButtons.OK, (MessageBoxIcon)Buttons);
        }
    }
}

namespace Microsoft.VisualBasic.Devices
{
    public class Computer
    {
        public Network Network { get; } = new Network();
        public Keyboard Keyboard { get; } = new Keyboard();
        public ClipboardProxy Clipboard { get; } = new ClipboardProxy();
    }

    public class Network
    {
        public void DownloadFile(string address, string destinationFileName)
        {
            using (var client = new WebClient())
            {
                // Overwrites an existing file, unlike Visual Basic's DownloadFile, which throws
                // when it exists.
                client.DownloadFile(address, destinationFileName);
            }
        }
    }

    public class Keyboard
    {
        public void SendKeys(string keys, bool wait)
        {
            if (wait)
                System.Windows.Forms.SendKeys.SendWait(keys);
            else
                System.Windows.Forms.SendKeys.Send(keys);
        }
    }

    public class ClipboardProxy
    {
        public void SetText(string text)
        {
            System.Windows.Forms.Clipboard.SetText(text);
        }
    }
}
