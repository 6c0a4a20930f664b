using System;
using System.Windows.Forms;
using Reason.rsEngine;

namespace Reason.rsUI.Managers
{
    /// <summary>The vendor's messages to the user: the API serves the current one at api/messages.</summary>
    internal static class MessageManager
    {
        /// <summary>Shows the API's current message when it is new (or always with force); source names the caller in the log.</summary>
        internal static void CheckMessages(bool force, object owner, object source)
        {
            try
            {
                string message = APIManager.downloadText("api/messages").Trim();
                if (message.Length == 0 || (!force && message == Settings.getSettingString("LastMessageText"))) return;
                Settings.setSetting("LastMessageText", message);
                ShowMessage(message, owner == null);
            }
            catch (Exception ex)
            {
                LogManager.logError("MessageManager", "CheckMessages", Convert.ToString(source), "", ex);
            }
        }

        /// <summary>Shows the message as a pop-up alert, or (asAlert false) in a message box.</summary>
        internal static void ShowMessage(object message, bool asAlert)
        {
            if (asAlert) AlertManager.AddAlert(AlertManager.AlertTypes.GenericDefault, message);
            else Manager.ShowMsgBox(null, Convert.ToString(message), Manager.Product, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1, MessageBoxIcon.Information, true);
        }
    }
}
