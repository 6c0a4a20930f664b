using System;
using Reason.rsEngine;

namespace Reason.rsUI.Managers
{
    /// <summary>Errors of the screens: logged, and shown to the user as a pop-up alert (which does not block the screen).</summary>
    internal static class ExceptionManager
    {
        internal static void DynamicException_Button(object title, object code, object text, object details, Exception ex)
        {
            LogManager.logError("rsUI", Convert.ToString(code), Convert.ToString(title), Convert.ToString(details), ex);
            AlertManager.AddAlert(AlertManager.AlertTypes.GenericRisk, Convert.ToString(text) + " (" + ex.Message + ")");
        }
    }
}
