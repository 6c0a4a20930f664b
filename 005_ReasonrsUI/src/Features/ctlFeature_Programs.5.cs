/*
 * Updates the programs view from a worker thread by wrapping each control change in a delegate run
 * on the UI thread through Invoke. That delegate resets the list, shows the loading indicators and
 * reports progress text. Items can be added to the cleared list afterwards, and Invoke blocks each
 * caller until the change is applied.
 */
namespace Reason.rsUI.Features
{
    using Managers;
    using rsEngine;
    using System.Windows.Forms;

    internal partial class ctlFeature_Programs : UserControl
    {
        #region 2016 Code Refactoring
        #region Local Methods.
        #region Methods
        private void initializeFeature()
        {
            // Stays at zero here, so NotifyLoad always receives 1 from this method.
            int currentpercent = 0;
            MethodInvoker invoker = delegate {
                // Scrolling is turned off and the list, details panel and icon list are emptied,
                // so a fresh load starts with no earlier entries.
                this.listViewItems.Scrollable = false;
                this.listViewItems.Items.Clear();
                this.panelDetails.Visible = false;
                // Already on the UI thread here, so this nested Invoke runs its delegate at once.
                if (!this.IsDisposed) {
                    MethodInvoker invoker3 = delegate {
                        this.pictLoading.Visible = true;
                    };
                    this.pictLoading.Invoke(invoker3);
                }
                if (!this.IsDisposed) {
                    MethodInvoker invoker2 = delegate {
                        this.lblLoading.Visible = true;
                    };
                    this.lblLoading.Invoke(invoker2);
                }
                this.imageListIcons.Images.Clear();
                this.NotifyLoad(currentpercent + 1);
                this.progressBar.Visible = true;
                this.cmdRemove.Enabled = false;
                this.lblProgress.Text = LanguageManager.GetTraduction("NO_MORE_AVAILABLE_PROGRAMS");
                this.lblProgress.Visible = true;
            };
            base.Invoke(invoker);
        }

        private void showCheckingProgram(ProgramsManager.Program oProgram)
        {
            MethodInvoker invoker = delegate {
                // For a program whose DisplayName is "Editor", the label reads the translated
                // text, a space, then "Editor...".
                this.lblProgress.Text = LanguageManager.GetTraduction("CHECKING_PROGRAM") + " " + oProgram.DisplayName + "...";
            };
            base.Invoke(invoker);
        }

        private void showProgramName(ProgramsManager.Program oProgram)
        {
            MethodInvoker invoker = delegate {
                this.lblProgress.Text = oProgram.DisplayName;
            };
            base.Invoke(invoker);
        }

        private void addProgramItem(ListViewItem listViewItem)
        {
            MethodInvoker invoker = delegate {
                this.listViewItems.Items.Add(listViewItem);
            };
            base.Invoke(invoker);
        }

        private void showDetails(string details)
        {
            MethodInvoker invoker = delegate {
                // Appends an ellipsis, so "Scanning" is shown as "Scanning...".
                this.lblProgress.Text = details + "...";
            };
            base.Invoke(invoker);
        }
        #endregion
        #endregion
        #endregion
    }
}
