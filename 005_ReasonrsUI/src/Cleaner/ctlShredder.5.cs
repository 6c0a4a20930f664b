/*
 * Finishes a shred job on a worker and reports back to the ctlShredder control. q.hn has hm
 * process the files and folders in hl, waits, then checks which of those paths still exist. It
 * builds a result text and pushes every control change through Invoke, so each change runs on the
 * control's own thread. ShredOutcome carries the count text and a leftover flag into the delegates
 * that run there. u holds one file path and the control, and its methods act on the list entry
 * keyed by that path and on the progress label. Display text, patterns and tokens are fetched by
 * number through GetText and LanguageManager.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Reason.rsEngine;
using Reason.rsUI.Managers;

namespace Reason.rsUI.Cleaner
{
    partial class ctlShredder : UserControl
    {
        private sealed partial class q
        {
            /// <summary>
            /// Expects the job in hl and the control in hm to be set before the call. Each control
            /// change is skipped once hm is disposed. The finally block repeats the resets, so the
            /// loading image, progress label and add buttons come back even if an earlier step
            /// throws.
            /// </summary>
            public void hn(object ignoredState)
            {
                try
                {
                    try
                    {
                        // Holds the values read by the UI-thread methods below; owner lets them
                        // reach hm.
                        ShredOutcome outcome = new ShredOutcome();
                        outcome.owner = this;
                        outcome.request = hl;
                        // The returned count feeds the result text; what counts as shredded is
                        // decided inside hm.
                        int shredded = hm.PVDl7E08RI(hl.Files, hl.Folders);
                        // The leftover check below runs only after this two-second pause, which
                        // blocks this worker thread, not the UI thread.
                        Thread.Sleep(2000);
                        outcome.remaining = false;
                        // Collects each requested path that survived the job.
                        List<string> leftovers = new List<string>();
                        try
                        {
                            // A file counts as left over if it still exists.
                            foreach (string file in hl.Files)
                            {
                                if (File.Exists(file))
                                {
                                    leftovers.Add(file);
                                }
                            }
                            // A folder counts only if it still exists and holds at least one
                            // top-level file matching the pattern from GetText(1084); an existing
                            // folder with no matching file is not reported.
                            foreach (string folder in hl.Folders)
                            {
                                if (Directory.Exists(folder))
                                {
                                    // A failure reading one folder skips only that folder; the
                                    // outer catch ends the scan but keeps whatever was already
                                    // collected.
                                    try
                                    {
                                        if (Directory.GetFiles(folder, GetText(1084), SearchOption.TopDirectoryOnly).Length > 0)
                                        {
                                            leftovers.Add(folder);
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }
                        catch
                        {
                        }
                        // remaining was set to false above, so it ends true only when some path
                        // survived.
                        if (leftovers.Count > 0)
                        {
                            outcome.remaining = true;
                        }
                        // The count is inserted by replacing the token from GetText(135482) in the
                        // localized text. For a count of exactly 1, the next step swaps in a
                        // separate text that has no number.
                        outcome.shredresults = ((string)LanguageManager.zd94RQp3kH(GetText(485330), GetText(485412))).Replace(GetText(135482), shredded.ToString());
                        if (shredded == 1)
                        {
                            outcome.shredresults = (string)LanguageManager.zd94RQp3kH(GetText(485508), GetText(485604));
                        }
                        // Skipped when the localized text came back empty.
                        if (outcome.shredresults.Length > 0 && !hm.IsDisposed)
                        {
                            hm.listViewItems.Invoke(new MethodInvoker(outcome.ShowResults));
                        }
                        if (!hm.IsDisposed)
                        {
                            // The list is cleared whether or not any paths remained.
                            hm.listViewItems.Invoke((MethodInvoker)delegate
                            {
                                hm.listViewItems.Items.Clear();
                            });
                        }
                        if (!hm.IsDisposed)
                        {
                            hm.cmdShred.Invoke(new MethodInvoker(outcome.UpdateShredButton));
                        }
                        if (!hm.IsDisposed)
                        {
                            hm.pictLoading.Invoke((MethodInvoker)delegate
                            {
                                hm.pictLoading.Visible = false;
                            });
                        }
                        if (!hm.IsDisposed)
                        {
                            hm.lblProgress.Invoke((MethodInvoker)delegate
                            {
                                hm.lblProgress.Visible = false;
                            });
                        }
                        if (!hm.IsDisposed)
                        {
                            hm.cmdShred.Invoke((MethodInvoker)delegate
                            {
                                hm.cmdShred.Enabled = false;
                            });
                        }
                        if (!hm.IsDisposed)
                        {
                            hm.cmdAddFiles.Invoke((MethodInvoker)delegate
                            {
                                hm.cmdAddFiles.Visible = true;
                            });
                        }
                        if (!hm.IsDisposed)
                        {
                            hm.cmdAddFolders.Invoke((MethodInvoker)delegate
                            {
                                hm.cmdAddFolders.Visible = true;
                            });
                        }
                        // The dialog appears only when at least one path survived.
                        if (leftovers.Count > 0)
                        {
                            message = (string)LanguageManager.zd94RQp3kH(GetText(485658), GetText(485736)) + GetText(157436);
                            int listed = 0;
                            // Lists at most ten paths, each on its own line. With 14 leftovers,
                            // the tenth pass finds listed = 10 and 14 > 10, so it adds a line with
                            // 4 in place of the token and stops. With exactly 10, every path is
                            // listed and no extra line is added.
                            foreach (string leftover in leftovers)
                            {
                                message = message + GetText(485864) + leftover;
                                listed++;
                                if (listed < 10)
                                {
                                    continue;
                                }
                                if (leftovers.Count <= 10)
                                {
                                    continue;
                                }
                                message = message + GetText(485864) + ((string)LanguageManager.zd94RQp3kH(GetText(485892), GetText(485972))).Replace(GetText(135482), (leftovers.Count - 10).ToString());
                                break;
                            }
                            // Shown over hm's parent form with an OK button, the asterisk icon and
                            // an upper-cased caption.
                            Program.Kkm6Y8OjIa(hm.ParentForm, message, ((string)LanguageManager.zd94RQp3kH(GetText(131614), GetText(131660))).ToUpper(), MessageBoxButtons.OK, MessageBoxDefaultButton.Button1, MessageBoxIcon.Asterisk, false, 250);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors from any step above are logged rather than rethrown, so the
                        // worker ends quietly and the finally block still runs.
                        LogManager.logError(GetText(86), GetText(132762), GetText(135968), GetText(173032), ex);
                    }
                }
                finally
                {
                    if (!hm.IsDisposed)
                    {
                        hm.pictLoading.Invoke((MethodInvoker)delegate
                        {
                            hm.pictLoading.Visible = false;
                        });
                    }
                    if (!hm.IsDisposed)
                    {
                        hm.cmdShred.Invoke((MethodInvoker)delegate
                        {
                            hm.cmdShred.Enabled = false;
                        });
                    }
                    if (!hm.IsDisposed)
                    {
                        hm.cmdAddFiles.Invoke((MethodInvoker)delegate
                        {
                            hm.cmdAddFiles.Visible = true;
                        });
                    }
                    if (!hm.IsDisposed)
                    {
                        hm.cmdAddFolders.Invoke((MethodInvoker)delegate
                        {
                            hm.cmdAddFolders.Visible = true;
                        });
                    }
                    if (!hm.IsDisposed)
                    {
                        hm.lblProgress.Invoke((MethodInvoker)delegate
                        {
                            hm.lblProgress.Visible = false;
                        });
                    }
                }
            }

            /// <summary>
            /// Returns the string for a numeric id from a lookup held in another class. Every text,
            /// pattern and token in this code goes through it.
            /// </summary>
            internal static string GetText(int id)
            {
                return (string)PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.MY5Ftdox5e(id);
            }

            /// <summary>
            /// Carries the result text and leftover flag from the worker into the methods that hn
            /// runs on the UI thread; its fields are set before those methods are invoked.
            /// </summary>
            internal sealed class ShredOutcome
            {
                public ctlShredder.q owner;
                public ctlShredder.p request;
                public bool remaining;
                public string shredresults;

                /// <summary>
                /// Invoked on the UI thread by hn; puts the result text into the empty-list label
                /// and makes that label visible.
                /// </summary>
                public void ShowResults()
                {
                    owner.hm.lblEmpty.Text = shredresults;
                    owner.hm.lblEmpty.Visible = true;
                }

                /// <summary>
                /// Enables the shred button only when some path survived.
                /// </summary>
                public void UpdateShredButton()
                {
                    owner.hm.cmdShred.Enabled = remaining;
                }
            }
        }

        private sealed partial class u
        {
            /// <summary>
            /// Path used as the key for the list entry these methods act on.
            /// </summary>
            public string file;
            public ctlShredder ib;

            /// <summary>
            /// Acts on the entry keyed by file only when the lookup by that key returns non-null,
            /// so a missing entry is skipped.
            /// </summary>
            public void ic()
            {
                if (V3Ubs5BVGI1FsQySGn5Y(VuCsxZBVPUHQSAOrZb1F(ib.listViewItems), YalXtEBVQaimyuYZanYE(file)) != null)
                {
                    hZ6VJlBV4xFo56unVVTR(V3Ubs5BVGI1FsQySGn5Y(VuCsxZBVPUHQSAOrZb1F(ib.listViewItems), YalXtEBVQaimyuYZanYE(file)), YcmKQMBVWULIkMYt8LF5(MxbVw1BVu9HqZEPvTrUl(212270), N35FDFBVAw3DD522gfw2(MxbVw1BVu9HqZEPvTrUl(132530), MxbVw1BVu9HqZEPvTrUl(132580)), MxbVw1BVu9HqZEPvTrUl(480364), IvtTv1BVxlMwS8xxPD1o(V3Ubs5BVGI1FsQySGn5Y(VuCsxZBVPUHQSAOrZb1F(ib.listViewItems), YalXtEBVQaimyuYZanYE(file)))));
                }
            }

            /// <summary>
            /// Sets the progress label's text from looked-up strings combined with a value derived
            /// from file.
            /// </summary>
            public void ie()
            {
                koSAWgBVJNB14DhMGulC(ib.lblProgress, YcmKQMBVWULIkMYt8LF5(uFAoIyBV65M8GDSIXgpw(N35FDFBVAw3DD522gfw2(MxbVw1BVu9HqZEPvTrUl(132530), MxbVw1BVu9HqZEPvTrUl(132580)), MxbVw1BVu9HqZEPvTrUl(148106), ""), MxbVw1BVu9HqZEPvTrUl(131560), DkIGXKBV13DEijdi6YGG(file), MxbVw1BVu9HqZEPvTrUl(148106)));
            }

            /// <summary>
            /// Passes the list view's items and the key built from file to a single call.
            /// </summary>
            public void ig()
            {
                mibj5bBVnFQk1G5upLHe(VuCsxZBVPUHQSAOrZb1F(ib.listViewItems), YalXtEBVQaimyuYZanYE(file));
            }

            /// <summary>
            /// Looks up the entry by file without a null check, so the entry must already be in the
            /// list; ii runs the same expression.
            /// </summary>
            public void ih()
            {
                hZ6VJlBV4xFo56unVVTR(V3Ubs5BVGI1FsQySGn5Y(VuCsxZBVPUHQSAOrZb1F(ib.listViewItems), YalXtEBVQaimyuYZanYE(file)), YcmKQMBVWULIkMYt8LF5(MxbVw1BVu9HqZEPvTrUl(212270), N35FDFBVAw3DD522gfw2(MxbVw1BVu9HqZEPvTrUl(486014), MxbVw1BVu9HqZEPvTrUl(363012)), MxbVw1BVu9HqZEPvTrUl(480364), uFAoIyBV65M8GDSIXgpw(IvtTv1BVxlMwS8xxPD1o(V3Ubs5BVGI1FsQySGn5Y(VuCsxZBVPUHQSAOrZb1F(ib.listViewItems), YalXtEBVQaimyuYZanYE(file))), eR4PVvBVXeIFQruP51sN(MxbVw1BVu9HqZEPvTrUl(212270), uFAoIyBV65M8GDSIXgpw(N35FDFBVAw3DD522gfw2(MxbVw1BVu9HqZEPvTrUl(132530), MxbVw1BVu9HqZEPvTrUl(132580)), MxbVw1BVu9HqZEPvTrUl(148106), ""), MxbVw1BVu9HqZEPvTrUl(480364)), "")));
            }

            public void ii()
            {
                hZ6VJlBV4xFo56unVVTR(V3Ubs5BVGI1FsQySGn5Y(VuCsxZBVPUHQSAOrZb1F(ib.listViewItems), YalXtEBVQaimyuYZanYE(file)), YcmKQMBVWULIkMYt8LF5(MxbVw1BVu9HqZEPvTrUl(212270), N35FDFBVAw3DD522gfw2(MxbVw1BVu9HqZEPvTrUl(486014), MxbVw1BVu9HqZEPvTrUl(363012)), MxbVw1BVu9HqZEPvTrUl(480364), uFAoIyBV65M8GDSIXgpw(IvtTv1BVxlMwS8xxPD1o(V3Ubs5BVGI1FsQySGn5Y(VuCsxZBVPUHQSAOrZb1F(ib.listViewItems), YalXtEBVQaimyuYZanYE(file))), eR4PVvBVXeIFQruP51sN(MxbVw1BVu9HqZEPvTrUl(212270), uFAoIyBV65M8GDSIXgpw(N35FDFBVAw3DD522gfw2(MxbVw1BVu9HqZEPvTrUl(132530), MxbVw1BVu9HqZEPvTrUl(132580)), MxbVw1BVu9HqZEPvTrUl(148106), ""), MxbVw1BVu9HqZEPvTrUl(480364)), "")));
            }
        }
    }
}
