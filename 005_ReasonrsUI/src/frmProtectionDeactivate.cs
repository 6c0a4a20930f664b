using System.Windows.Forms;

namespace Reason.rsUI
{
    /// <summary>Asks how long real-time protection pauses: some minutes, or until the next restart.</summary>
    internal class frmProtectionDeactivate : frmMessageBox
    {
        internal CheckBox miPauseProtectionUntilReboot = new CheckBox { Text = "Until the computer restarts", AutoSize = true };
        internal NumericUpDown nudProtectAfterMinutes = new NumericUpDown { Minimum = 1, Maximum = 1440, Value = 15, Width = 80 };

        internal frmProtectionDeactivate()
            : base("Pause real-time protection for how many minutes?", "Pause protection", MessageBoxButtons.OKCancel, MessageBoxDefaultButton.Button2, MessageBoxIcon.Warning, true, "Pause", 0, 0, null)
        {
            addControl(nudProtectAfterMinutes);
            addControl(miPauseProtectionUntilReboot);
            miPauseProtectionUntilReboot.CheckedChanged += (s, e) => nudProtectAfterMinutes.Enabled = !miPauseProtectionUntilReboot.Checked;
        }
    }
}
