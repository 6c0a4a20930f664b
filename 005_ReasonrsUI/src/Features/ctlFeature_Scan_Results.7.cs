/*
 * Quarantines the detections held in uf.scanDetectionObjects, then refreshes the results UI and
 * reports the outcome to the user. up marks the program busy and working and subscribes two
 * quarantine event handlers on uf.ue. It logs risk counts, may send file paths, and runs
 * quarantineObjects. It then unsubscribes, updates per-detection state, handles browser reset, and
 * picks a safe-mode, reboot or summary message. The small static predicates feed LINQ counts and
 * List.FindAll through delegate fields that are filled on first use. The wrappers at the end set
 * the two program flags, attach the handlers and read the list's Count.
 */
using static Reason.rsEngine.ScanManager;
using Reason.rsEngine.ScanObject;
using Reason.rsUICtls;
using static Reason.rsUtils.EventLogManager;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
namespace Reason.rsUI.Features
{
    internal partial class ctlFeature_Scan_Results
    {
        private sealed partial class cr
        {
            /// <summary>
            /// Runs the whole quarantine sequence once; ignoredState is never read. The steps run
            /// in a fixed order: subscribe, count and log, optional upload, quarantine,
            /// unsubscribe, refresh, browser reset, restart prompt, final summary.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void up(object ignoredState)
            {
                // The finally clears both flags however the method leaves, whether through the
                // early return, a swallowed exception or normal completion.
                try
                {
                    // An InvalidOperationException is dropped without logging. Any other exception
                    // goes to Y10TGsBn69sJV1rygn6Y. In both cases every step after the failing one
                    // is skipped, apart from the finally.
                    try
                    {
                        // The flags are raised here, lowered again right after quarantineObjects
                        // returns, and lowered a third time in the finally.
                        SetProgramBusy(true);
                        SetIsWorking(true);
                        // The handlers must be attached before quarantineObjects runs, so that
                        // events raised during the quarantine reach uf.ue.mZn77vgF0G and
                        // uf.ue.mPh7O8yqYm.
                        AddQuarantineDetailHandler(new rsEngine.ScanManager.Quarantine.QuarantineDetailEventHandler(uf.ue.mZn77vgF0G));
                        AddQuarantineObjectCompleteHandler(new rsEngine.ScanManager.Quarantine.QuarantineObjectCompleteEventHandler(uf.ue.mPh7O8yqYm));
                        // Both counters are reset before the quarantine starts. The total is the
                        // list's Count at this moment, so 5 detections give a total of 5 with 0
                        // removed.
                        uf.ue.QuarantiningCountRemoved = 0;
                        uf.ue.QuarantiningCountTotal = GetDetectionCount(uf.scanDetectionObjects);
                        // These two calls are made only when uf.restorepoint is true, and they
                        // come before any quarantine work.
                        if (uf.restorepoint)
                        {
                            sjEHg4BnuKhDlq25uQ7G(Program.ofrmMain, G9qcr4BnGiSZQ6OQBAqo(nXppQ2BnQco73gZ6cSbL(494210), nXppQ2BnQco73gZ6cSbL(494304)), uf.ue.QuarantiningCountTotal, 1);
                            NyWE0pBnAuNg2NN31kP2(nXppQ2BnQco73gZ6cSbL(494358));
                        }
                        // With an empty list this call is skipped. The rest still runs:
                        // quarantineObjects receives the empty list and all four risk counts come
                        // out as 0.
                        if (uf.ue.QuarantiningCountTotal > 0)
                        {
                            sjEHg4BnuKhDlq25uQ7G(Program.ofrmMain, G9qcr4BnGiSZQ6OQBAqo(nXppQ2BnQco73gZ6cSbL(494426), nXppQ2BnQco73gZ6cSbL(494512)), uf.ue.QuarantiningCountTotal, 1);
                        }
                        try
                        {
                            // The first string is chosen only when the count is exactly 1. A count
                            // of 0, or of 2 or more, takes the second string.
                            string objectLabel = (string)(GetDetectionCount(uf.scanDetectionObjects) == 1 ? nXppQ2BnQco73gZ6cSbL(255200) : nXppQ2BnQco73gZ6cSbL(425890));
                            // Each delegate is built once and kept in its field for later calls.
                            // Each Count(predicate) call walks the whole list, so counting takes
                            // four passes.
                            if (ug == null)
                            {
                                ug = new Func<ScanDetectionObject, bool>(IsCriticalRisk);
                            }
                            // A detection whose Risk is none of the four tested levels is counted
                            // nowhere, so the four counts can add up to less than the total.
                            int criticalCount = uf.scanDetectionObjects.Count(ug);
                            if (uh == null)
                            {
                                uh = new Func<ScanDetectionObject, bool>(IsHighRisk);
                            }
                            int highCount = uf.scanDetectionObjects.Count(uh);
                            if (ui == null)
                            {
                                ui = new Func<ScanDetectionObject, bool>(IsMediumRisk);
                            }
                            int mediumCount = uf.scanDetectionObjects.Count(ui);
                            if (uj == null)
                            {
                                uj = new Func<ScanDetectionObject, bool>(IsLowRisk);
                            }
                            int lowCount = uf.scanDetectionObjects.Count(uj);
                            // If building or writing this entry fails, the catch below only logs
                            // the error and the quarantine still goes ahead.
                            PeDcAJBn483m01Ib51lc(new EventLog((string)nXppQ2BnQco73gZ6cSbL(240716), "", "", "", objectLabel, 0, 0, criticalCount, highCount, mediumCount, lowCount, 0, (string)xZ7dpJBnxgq4Fwgo8StO(), (string)nN9OsoBnW6m5cbEs9gfK()));
                        }
                        catch (Exception logException)
                        {
                            Y10TGsBn69sJV1rygn6Y(nXppQ2BnQco73gZ6cSbL(86), nXppQ2BnQco73gZ6cSbL(243978), nXppQ2BnQco73gZ6cSbL(246392), nXppQ2BnQco73gZ6cSbL(425950), logException);
                        }
                        // The path upload has its own try, so a failure while collecting or
                        // sending paths does not stop the quarantine that follows.
                        try
                        {
                            // In debug mode the path list is neither built nor sent.
                            if (!rsEngine.Manager.DebugMode)
                            {
                                List<string> filePaths = new List<string>();
                                // Only FILE detections contribute a path. Each path goes through
                                // HpK0ydBn19Hpt54wvWj1 and is added once, with List.Contains
                                // comparing exact strings. For example, two FILE detections with
                                // the same result and one REGISTRY-type detection yield one entry.
                                foreach (ScanDetectionObject detection in uf.scanDetectionObjects)
                                {
                                    if (detection.ObjectType != ScanDetectionObject.ObjectTypes.FILE)
                                    {
                                        continue;
                                    }
                                    if (filePaths.Contains((string)HpK0ydBn19Hpt54wvWj1(detection.DetectionObjectPath)))
                                    {
                                        continue;
                                    }
                                    filePaths.Add((string)HpK0ydBn19Hpt54wvWj1(detection.DetectionObjectPath));
                                }
                                // sendNetworkStackFiles is called only when OI7QSJBnJ8xYr2m28vG6
                                // returns more than zero for the list.
                                if (OI7QSJBnJ8xYr2m28vG6(filePaths) > 0)
                                {
                                    rsEngine.APIManager.sendNetworkStackFiles(filePaths, true);
                                }
                            }
                        }
                        catch (Exception sendException)
                        {
                            Y10TGsBn69sJV1rygn6Y(nXppQ2BnQco73gZ6cSbL(86), nXppQ2BnQco73gZ6cSbL(424624), nXppQ2BnQco73gZ6cSbL(494554), nXppQ2BnQco73gZ6cSbL(116), sendException);
                        }
                        {
                            // The result object supplies SuccessScanDetectionObjects,
                            // SafeModeRequired and RebootRequired, which are all read further
                            // down.
                            var results = rsEngine.ScanManager.Quarantine.quarantineObjects(uf.scanDetectionObjects, false);
                            // New delegates built from the same target and method compare equal to
                            // the ones subscribed earlier, so these calls can detach the earlier
                            // subscriptions.
                            pMYcL9BnnxBcLS7DDRUC(new rsEngine.ScanManager.Quarantine.QuarantineDetailEventHandler(uf.ue.mZn77vgF0G));
                            K32MnEBnXpBsVOV1Jjvs(new rsEngine.ScanManager.Quarantine.QuarantineObjectCompleteEventHandler(uf.ue.mPh7O8yqYm));
                            // The flags are lowered here, so the refresh and any dialogs shown
                            // later run with the program no longer marked busy.
                            SetProgramBusy(false);
                            SetIsWorking(false);
                            try
                            {
                                // Only detections for which uf.ue.Aq47wupY5i returns true are
                                // considered. Those that also pass WY2bn0BnY7jPODJti4GE are
                                // skipped, and the rest get aMR7eIdue5(id, true). An exception
                                // ends the loop early and is only logged.
                                foreach (ScanDetectionObject detection in uf.scanDetectionObjects)
                                {
                                    if (uf.ue.Aq47wupY5i(detection.id))
                                    {
                                        if (WY2bn0BnY7jPODJti4GE(detection, false))
                                        {
                                            continue;
                                        }
                                        uf.ue.aMR7eIdue5(detection.id, true);
                                    }
                                }
                            }
                            catch (Exception listException)
                            {
                                Y10TGsBn69sJV1rygn6Y(nXppQ2BnQco73gZ6cSbL(86), nXppQ2BnQco73gZ6cSbL(243978), nXppQ2BnQco73gZ6cSbL(246392), nXppQ2BnQco73gZ6cSbL(181448), listException);
                            }
                            // Each control gets its own XyvilyBnZqtFo5AeK0Yt check, evaluated
                            // afresh. The MethodInvoker calls OZhNdbBX7XK6efZtJyxV with true on
                            // that one control.
                            if (!XyvilyBnZqtFo5AeK0Yt(uf.ue))
                            {
                                jne1BMBnOE7fngt01E6q(uf.ue.listScanResults, new MethodInvoker(delegate
                                    {
                                        OZhNdbBX7XK6efZtJyxV(uf.ue.listScanResults, true);
                                    }));
                            }
                            if (!XyvilyBnZqtFo5AeK0Yt(uf.ue))
                            {
                                jne1BMBnOE7fngt01E6q(uf.ue.ckHeader, new MethodInvoker(delegate
                                    {
                                        OZhNdbBX7XK6efZtJyxV(uf.ue.ckHeader, true);
                                    }));
                            }
                            if (!XyvilyBnZqtFo5AeK0Yt(uf.ue))
                            {
                                jne1BMBnOE7fngt01E6q(uf.ue.cmdQuarantine, new MethodInvoker(delegate
                                    {
                                        OZhNdbBX7XK6efZtJyxV(uf.ue.cmdQuarantine, true);
                                    }));
                            }
                            // The same method that served as the detail handler is called directly
                            // with ALLCOMPLETE, after the handlers were removed, so it receives
                            // the completion notice without any event.
                            uf.ue.mZn77vgF0G(rsEngine.ScanManager.Quarantine.QuarantineDetails.ALLCOMPLETE, null, "");
                            // oPJ7RQDpSJ runs only when sC27ho4ncY returns 0. m2q7BP0CRf and
                            // emn9ZSBnMPXD7thO8kNj run in every case.
                            if (uf.ue.sC27ho4ncY() == 0)
                            {
                                uf.ue.oPJ7RQDpSJ();
                            }
                            uf.ue.m2q7BP0CRf();
                            emn9ZSBnMPXD7thO8kNj(Program.ofrmMain);
                            {
                                List<ScanDetectionObject> resetBrowsers;
                                try
                                {
                                    // Everything in this block depends on DoResetBrowserProvider.
                                    // Any error is caught at its two levels, so the restart and
                                    // summary steps still follow.
                                    if (DoResetBrowserProvider)
                                    {
                                        try
                                        {
                                            if (uk == null)
                                            {
                                                uk = new Predicate<ScanDetectionObject>(IsBrowserObject);
                                            }
                                            // The success list only decides whether the loop runs.
                                            // The loop itself logs every BROWSER detection in the
                                            // input list.
                                            resetBrowsers = results.SuccessScanDetectionObjects.FindAll(uk);
                                            if (resetBrowsers != null)
                                            {
                                                foreach (ScanDetectionObject detection in uf.scanDetectionObjects)
                                                {
                                                    if (detection.ObjectType != ScanDetectionObject.ObjectTypes.BROWSER)
                                                    {
                                                        continue;
                                                    }
                                                    // If oqjySHBn0TolEVfiNLQt returns something that is
                                                    // not a DetectionBrowserObject, the cast throws. The
                                                    // catch below ends the logging, but the reset call
                                                    // after it still runs.
                                                    ScanDetectionObject.DetectionBrowserObject browserObject = (ScanDetectionObject.DetectionBrowserObject)oqjySHBn0TolEVfiNLQt(detection);
                                                    PeDcAJBn483m01Ib51lc(new EventLog((string)nXppQ2BnQco73gZ6cSbL(494600), browserObject.URL, "", (string)cOwdWABnohHm3krStfId(browserObject), (string)oqywObBntOSiXGZxeRtX(browserObject), 0, 0, 0, 0, 0, 0, 0, (string)xZ7dpJBnxgq4Fwgo8StO(), (string)nN9OsoBnW6m5cbEs9gfK()));
                                                }
                                            }
                                        }
                                        catch (Exception browserLogException)
                                        {
                                            Y10TGsBn69sJV1rygn6Y(nXppQ2BnQco73gZ6cSbL(86), nXppQ2BnQco73gZ6cSbL(243978), nXppQ2BnQco73gZ6cSbL(246392), nXppQ2BnQco73gZ6cSbL(494642), browserLogException);
                                        }
                                        // This call sits outside the inner try, so it runs even
                                        // when browser logging failed. Its own exceptions are
                                        // caught by the outer catch.
                                        rsUI.Managers.BrowserManager.ohcPKTro8A(ResetBrowserProvider, HijackedWebBrowsers, nXppQ2BnQco73gZ6cSbL(245440));
                                    }
                                }
                                catch (Exception browserResetException)
                                {
                                    Y10TGsBn69sJV1rygn6Y(nXppQ2BnQco73gZ6cSbL(86), nXppQ2BnQco73gZ6cSbL(243978), nXppQ2BnQco73gZ6cSbL(246392), nXppQ2BnQco73gZ6cSbL(494670), browserResetException);
                                }
                                // This receives the size of the input list, not the number of
                                // detections that were quarantined successfully.
                                Qn2nZ4BncH9WCl57MIWo(GetDetectionCount(uf.scanDetectionObjects));
                                {
                                    // Safe mode is tested first, so when both flags are set only
                                    // the safe-mode dialog and its two follow-up calls run. Either
                                    // branch sets restartPending, which later blocks the summary
                                    // dialog.
                                    bool restartPending = false;
                                    if (results.SafeModeRequired)
                                    {
                                        restartPending = true;
                                        // This dialog uses the Hand icon and ends with 250. The
                                        // reboot dialog uses Asterisk and has no such trailing
                                        // value.
                                        TjLK9IBnyQml2QxJm8RY(Program.ofrmMain, tj8i7RBngyJpQqDeHGeH(G9qcr4BnGiSZQ6OQBAqo(nXppQ2BnQco73gZ6cSbL(424758), nXppQ2BnQco73gZ6cSbL(424852)), nXppQ2BnQco73gZ6cSbL(134754), G9qcr4BnGiSZQ6OQBAqo(nXppQ2BnQco73gZ6cSbL(425094), "")), G9qcr4BnGiSZQ6OQBAqo(nXppQ2BnQco73gZ6cSbL(425154), nXppQ2BnQco73gZ6cSbL(194418)), MessageBoxButtons.OK, MessageBoxDefaultButton.Button1, MessageBoxIcon.Hand, false, 250);
                                        aWsMMUBnelYfgJNvRnQM(true);
                                        BQRJZxBn2Ig3sPXbleIj();
                                    }
                                    else if (results.RebootRequired)
                                    {
                                        restartPending = true;
                                        HqcrqHBnq8yksxIFl7go(Program.ofrmMain, G9qcr4BnGiSZQ6OQBAqo(nXppQ2BnQco73gZ6cSbL(494700), nXppQ2BnQco73gZ6cSbL(425350)), G9qcr4BnGiSZQ6OQBAqo(nXppQ2BnQco73gZ6cSbL(425254), nXppQ2BnQco73gZ6cSbL(425808)), MessageBoxButtons.OK, MessageBoxDefaultButton.Button1, MessageBoxIcon.Asterisk, false);
                                        LuMRQxBnsqZCTbHG4rGm(true);
                                    }
                                    try
                                    {
                                        // The counts are taken again from the same input list as
                                        // the pre-quarantine entry, not from the success list.
                                        // This entry differs from the first in its fourth
                                        // argument.
                                        string objectLabel = (string)(GetDetectionCount(uf.scanDetectionObjects) == 1 ? nXppQ2BnQco73gZ6cSbL(255200) : nXppQ2BnQco73gZ6cSbL(425890));
                                        if (ul == null)
                                        {
                                            ul = new Func<ScanDetectionObject, bool>(IsCriticalResult);
                                        }
                                        int criticalCount = uf.scanDetectionObjects.Count(ul);
                                        if (um == null)
                                        {
                                            um = new Func<ScanDetectionObject, bool>(IsHighResult);
                                        }
                                        int highCount = uf.scanDetectionObjects.Count(um);
                                        if (un == null)
                                        {
                                            un = new Func<ScanDetectionObject, bool>(IsMediumResult);
                                        }
                                        int mediumCount = uf.scanDetectionObjects.Count(un);
                                        if (uo == null)
                                        {
                                            uo = new Func<ScanDetectionObject, bool>(IsLowResult);
                                        }
                                        int lowCount = uf.scanDetectionObjects.Count(uo);
                                        PeDcAJBn483m01Ib51lc(new EventLog((string)nXppQ2BnQco73gZ6cSbL(240716), "", "", (string)nXppQ2BnQco73gZ6cSbL(203272), objectLabel, 0, 0, criticalCount, highCount, mediumCount, lowCount, 0, (string)xZ7dpJBnxgq4Fwgo8StO(), (string)nN9OsoBnW6m5cbEs9gfK()));
                                    }
                                    catch (Exception resultLogException)
                                    {
                                        Y10TGsBn69sJV1rygn6Y(nXppQ2BnQco73gZ6cSbL(86), nXppQ2BnQco73gZ6cSbL(243978), nXppQ2BnQco73gZ6cSbL(246392), nXppQ2BnQco73gZ6cSbL(425950), resultLogException);
                                    }
                                    // This runs on every path that gets this far, whether or not a
                                    // restart is pending.
                                    jAhIvKBnzAn2B3R9S87p(false);
                                    {
                                        int remainingCount;
                                        // Every condition must hold. For example, if
                                        // W5aJZDBXBpM350QAMHaM returns 10 and ae7KZyBX8wq4DGnVCXrS
                                        // returns 3, that test passes, while equal values fail it.
                                        // The SafeModeRequired and RebootRequired tests repeat
                                        // what restartPending already covers.
                                        if (!restartPending && !Sg6wT3BXR0tfPU9Tcfuc() && rFA2BWBXUxp9D8bu5FEV() && W5aJZDBXBpM350QAMHaM() > ae7KZyBX8wq4DGnVCXrS() && nMliRPBX5Okrj4D1Cf4q() != global::Reason.rsUtils.SubscriptionManager.SubscriptionStatuses.LID_INVALID && !results.SafeModeRequired && !results.RebootRequired)
                                        {
                                            PeDcAJBn483m01Ib51lc(new EventLog((string)nXppQ2BnQco73gZ6cSbL(249540), GetDetectionCount(uf.scanDetectionObjects).ToString(), ae7KZyBX8wq4DGnVCXrS().ToString(), (string)nXppQ2BnQco73gZ6cSbL(249582), (string)nXppQ2BnQco73gZ6cSbL(494790), 0, 0, 0, 0, 0, 0, 0, (string)xZ7dpJBnxgq4Fwgo8StO(), (string)nN9OsoBnW6m5cbEs9gfK()));
                                            // There are three message forms. The first, used when
                                            // KmZVMXBXERBuiR7W4kbs returns true, is built from
                                            // string pieces. The single form is used when the
                                            // count is exactly 1, and the plural form otherwise.
                                            if (KmZVMXBXERBuiR7W4kbs(HpK0ydBn19Hpt54wvWj1(o5Wcj2BXv2xgTSuxV5gR()), nXppQ2BnQco73gZ6cSbL(133354)))
                                            {
                                                // The count is read once here for the joined
                                                // message. The other branches call
                                                // ae7KZyBX8wq4DGnVCXrS again.
                                                remainingCount = ae7KZyBX8wq4DGnVCXrS();
                                                // The literal "hacked files" is used only when
                                                // remainingCount is exactly 1. Any other value,
                                                // including 0, takes the other string.
                                                bEPuxeBXIXBFAPBmr0qN(GBP9TMBXT8jZ5uuOtRfQ(uf.ue), FiAIZnBXKdbdEf9u7NSs(new string[] { (string)nXppQ2BnQco73gZ6cSbL(246562), ColorTable.HTMLRisk, (string)nXppQ2BnQco73gZ6cSbL(246606), (string)NPPqWlBXFiN70qs1mFDL(), (string)nXppQ2BnQco73gZ6cSbL(494808), remainingCount.ToString(), (string)nXppQ2BnQco73gZ6cSbL(495078), (string)(remainingCount == 1 ? "hacked files" : nXppQ2BnQco73gZ6cSbL(249750)), (string)nXppQ2BnQco73gZ6cSbL(495130) }), G9qcr4BnGiSZQ6OQBAqo(nXppQ2BnQco73gZ6cSbL(249422), nXppQ2BnQco73gZ6cSbL(153640)), MessageBoxButtons.OK, MessageBoxDefaultButton.Button1, MessageBoxIcon.Asterisk, true);
                                            }
                                            else if (ae7KZyBX8wq4DGnVCXrS() == 1)
                                            {
                                                // XKIyKuBXjNL7aiR3ROsA is applied twice, each time
                                                // with a key and a value: first the remaining count,
                                                // then the total number of input detections.
                                                bEPuxeBXIXBFAPBmr0qN(GBP9TMBXT8jZ5uuOtRfQ(uf.ue), XKIyKuBXjNL7aiR3ROsA(XKIyKuBXjNL7aiR3ROsA(G9qcr4BnGiSZQ6OQBAqo(nXppQ2BnQco73gZ6cSbL(495884), nXppQ2BnQco73gZ6cSbL(496010)), nXppQ2BnQco73gZ6cSbL(135482), ae7KZyBX8wq4DGnVCXrS().ToString()), nXppQ2BnQco73gZ6cSbL(250770), GetDetectionCount(uf.scanDetectionObjects).ToString()), G9qcr4BnGiSZQ6OQBAqo(nXppQ2BnQco73gZ6cSbL(249422), nXppQ2BnQco73gZ6cSbL(153640)), MessageBoxButtons.OK, MessageBoxDefaultButton.Button1, MessageBoxIcon.Asterisk, true);
                                            }
                                            else
                                            {
                                                bEPuxeBXIXBFAPBmr0qN(GBP9TMBXT8jZ5uuOtRfQ(uf.ue), XKIyKuBXjNL7aiR3ROsA(XKIyKuBXjNL7aiR3ROsA(G9qcr4BnGiSZQ6OQBAqo(nXppQ2BnQco73gZ6cSbL(496892), nXppQ2BnQco73gZ6cSbL(497004)), nXppQ2BnQco73gZ6cSbL(135482), ae7KZyBX8wq4DGnVCXrS().ToString()), nXppQ2BnQco73gZ6cSbL(250770), GetDetectionCount(uf.scanDetectionObjects).ToString()), G9qcr4BnGiSZQ6OQBAqo(nXppQ2BnQco73gZ6cSbL(249422), nXppQ2BnQco73gZ6cSbL(153640)), MessageBoxButtons.OK, MessageBoxDefaultButton.Button1, MessageBoxIcon.Asterisk, true);
                                            }
                                            // The return leaves through the finally, which clears
                                            // both flags again.
                                            zSLYA0BXmwkA1GjMXM29(false, nXppQ2BnQco73gZ6cSbL(248156), nXppQ2BnQco73gZ6cSbL(254138));
                                            return;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (InvalidOperationException)
                    { }
                    catch (Exception ds)
                    {
                        Y10TGsBn69sJV1rygn6Y(nXppQ2BnQco73gZ6cSbL(86), nXppQ2BnQco73gZ6cSbL(243978), nXppQ2BnQco73gZ6cSbL(246392), nXppQ2BnQco73gZ6cSbL(185584), ds);
                    }
                }
                finally
                {
                    SetProgramBusy(false);
                    SetIsWorking(false);
                }
            }
            /// <summary>
            /// This predicate and the next three feed the pre-quarantine counts, while
            /// IsCriticalResult and the three after it feed the second log. Each pair tests the
            /// same Risk value, so the two sets count identically.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private static bool IsCriticalRisk(ScanDetectionObject r)
            {
                return r.Risk == Risks.CRITICAL;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private static bool IsHighRisk(ScanDetectionObject r)
            {
                return r.Risk == Risks.HIGH;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private static bool IsMediumRisk(ScanDetectionObject r)
            {
                return r.Risk == Risks.MEDIUM;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private static bool IsLowRisk(ScanDetectionObject r)
            {
                return r.Risk == Risks.LOW;
            }
            /// <summary>
            /// Used with List.FindAll on the success list. FindAll returns every match, or an empty
            /// list if none match.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private static bool IsBrowserObject(ScanDetectionObject s)
            {
                return s.ObjectType == ScanDetectionObject.ObjectTypes.BROWSER;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private static bool IsCriticalResult(ScanDetectionObject r)
            {
                return r.Risk == Risks.CRITICAL;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private static bool IsHighResult(ScanDetectionObject r)
            {
                return r.Risk == Risks.HIGH;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private static bool IsMediumResult(ScanDetectionObject r)
            {
                return r.Risk == Risks.MEDIUM;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private static bool IsLowResult(ScanDetectionObject r)
            {
                return r.Risk == Risks.LOW;
            }
            /// <summary>
            /// Called in pairs with SetIsWorking, with true at the start and false at both exits.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetProgramBusy(bool a)
            {
                Program.OT1jAD8s5T(a);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetIsWorking(bool a)
            {
                Program.IsWorking = a;
            }
            /// <summary>
            /// The handler arrives as object and is cast back. Passing a delegate of any other type
            /// throws InvalidCastException, which up's outer catch logs.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void AddQuarantineDetailHandler(object a)
            {
                rsEngine.ScanManager.Quarantine.QuarantineDetailEvent += (rsEngine.ScanManager.Quarantine.QuarantineDetailEventHandler)a;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void AddQuarantineObjectCompleteHandler(object a)
            {
                rsEngine.ScanManager.Quarantine.QuarantineObjectCompleteEvent += (rsEngine.ScanManager.Quarantine.QuarantineObjectCompleteEventHandler)a;
            }
            /// <summary>
            /// The argument is cast to List&lt;ScanDetectionObject&gt; on every call, so each call
            /// reads the current Count. A null argument makes Count throw a NullReferenceException.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static int GetDetectionCount(object a)
            {
                return ((List<ScanDetectionObject>)a).Count;
            }
        }
    }
}
