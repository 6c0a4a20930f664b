using System;
using System.Diagnostics;
using System.Windows.Forms;
using Reason.rsEngine;

namespace Reason.rsUI.Managers
{
    /// <summary>Help: the pages of the vendor's help site (Manager.OpenWebPage), or a short text in a message box.</summary>
    internal static class HelpManager
    {
        /// <summary>One page of the multi-step help (frmHelpMulti).</summary>
        internal class HelpMultiStep
        {
            internal string HTML = "";
        }

        /// <summary>Opens the help page of topic; page is a page of the help site or a full web address.</summary>
        internal static void ShowHelp(object owner, object topic, object page)
        {
            string address = Convert.ToString(page);
            try
            {
                if (address.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || address.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                    Process.Start(address);
                else
                    Manager.OpenWebPage(false, "help/" + address.TrimStart('/'), Convert.ToString(topic));
            }
            catch (Exception ex)
            {
                LogManager.logError("HelpManager", "ShowHelp", Convert.ToString(topic), address, ex);
            }
        }

        internal static DialogResult ShowHelpDialog(IWin32Window owner, string title, string text)
        {
            return Manager.ShowMsgBox(owner, text, title, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1, MessageBoxIcon.Information, false);
        }

        /// <summary>Shows the text and offers the help site's page on the topic (title).</summary>
        internal static void PromptExternal(IWin32Window owner, string title, string text)
        {
            if (Manager.ShowMsgBox(owner, text + Environment.NewLine + Environment.NewLine + "Open the help page?", title, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1, MessageBoxIcon.Question, false) == DialogResult.Yes)
                ShowHelp(owner, title, title);
        }
    }
}
