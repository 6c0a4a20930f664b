using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Generic;

using Microsoft.Win32;
using Microsoft.Win32.TaskScheduler;

using Reason.rsEngine;
using Reason.rsEngine.Utilities;

using Reason.rsUtils;

using Reason.rsUI.Managers;


using Reason.rsUICtls.BaseControls;

namespace Reason.rsUI.Features
{
    partial class ctlFeature_Startups
    {
        #region Fixing

            //Fix ASEP function
            private void fixASEPs_thd(List<ListViewItem> ListViewItems, int count) {

                //Mark threading as active
                Program.setIsThreadingActive(true);

                try {

                    //Try-catch to prevent fatal crashes
                    try {

                        //Prepare variables
                        int item = 0;

                        //Loop all items
                        foreach(ListViewItem LVI in ListViewItems) {

                            //Delay
                            Thread.Sleep(50);

                            //Check if item holds an ASEP
                            if(LVI.Tag is ASEPObject) {

                                //Cast ASEP
                                ASEPObject aSEPObject = (ASEPObject)LVI.Tag;

                                //Generate new quarantine identifier
                                aSEPObject.QuarantineGUID = Guid.NewGuid().ToString();

                                //Quarantine service or ASEP
                                if(aSEPObject.ASEP == Localization.ServicesText && aSEPObject.ResourceObjectServices.Count > 0)
                                    ASEPQuarantine.quarantineService(aSEPObject.QuarantineGUID, Localization.ServicesText, aSEPObject.FilePath, aSEPObject.ResourceObjectServices[0].ServiceName, aSEPObject.ResourceObjectServices[0], ServiceUtils.ServiceStartupModes.Disabled);
                                else
                                    ASEPQuarantine.quarantineASEP(aSEPObject.QuarantineGUID, aSEPObject.FilePath, aSEPObject.ASEP, new List<ASEPObject>() { aSEPObject }, false);

                                //Log
                                EventLogManager.addQueuedEventLog(new EventLogManager.EventLog(Localization.ASEPFixedText, aSEPObject.FileObject.SHA1, aSEPObject.FilePath, Localization.ASEPText, aSEPObject.ASEP, 0, 0, aSEPObject.Risk == ScanObject.Risks.Malicious ? 1 : 0, aSEPObject.Risk == ScanObject.Risks.High ? 1 : 0, aSEPObject.Risk == ScanObject.Risks.Medium ? 1 : 0, aSEPObject.Risk == ScanObject.Risks.Low ? 1 : 0, 0, Program.CurrentVersion, ConfigurationManager.FeaturesActive));

                                //Add to removed items
                                HistoryManager.AddHistory(new HistoryManager.HistoryObject(HistoryManager.HistoryObject.HistoryTypes.Removal_ASEP, aSEPObject.ASEP, aSEPObject.FilePath, ""));
                            }

                            //Remove entry from list
                            if(!this.IsDisposed) this.listViewItems.Invoke(new MethodInvoker(delegate() { this.removeEntryForStartup(LVI); }));

                            //Update ProgressBar
                            if(!this.IsDisposed) this.progressBar.Invoke(new MethodInvoker(delegate() { this.updateProgressBar((int)(((double)(item++) / (double)count) * 100.0)); }));
                        }

                        //Enable list
                        if(!this.IsDisposed) this.listViewItems.Invoke(new MethodInvoker(delegate() { this.listViewItems.Enabled = true; }));

                        //Hide loader
                        if(!this.IsDisposed) this.loadingRemove.Invoke(new MethodInvoker(delegate() { this.loadingRemove.Visible = false; }));

                        //Show button
                        if(!this.IsDisposed) this.cmdRemove.Invoke(new MethodInvoker(delegate() { this.cmdRemove.Visible = true; }));

                        //Auto-hide ProgressBar
                        if(!this.IsDisposed) this.progressBar.Invoke(new MethodInvoker(delegate() { this.progressBar.Visible = false; }));

                        //Enable details
                        if(!this.IsDisposed) this.toggleShowWindows.Invoke(new MethodInvoker(delegate() { this.toggleShowWindows.Enabled = true; }));

                        //Show SnackBar (Delayed)
                        if(LanguageManager.hasLocalization()) Program.showSnackbar((count == 1 ?  Localization.StartupMessageASEPRemoved : Localization.StartupMessageASEPsRemoved).Replace(@"%num%", count.ToString()), 3000);

                        //Update buttons
                        this.updateButtons();

                    } catch(Exception ex) {

                        //Add error log
                        LogManager.logError("rsUI", "ctlFeature_Startups", "fixASEPs_thd", "ASEP fixing", ex);
                    }

                } finally {

                    //Mark threading as inactive
                    Program.setIsThreadingActive(false);
                }
            }

        #endregion
    }
}
