/*
 * Shows three live activity graphs and four counts, each count with a link to a detail page. The
 * constructor styles the designer's controls and gives each graph one line plus one overlay label
 * under the same name. Load calls load(), which starts or restarts a System.Threading.Timer and
 * queues preloadCounts on the thread pool. Each tick runs updateGraphs on a timer thread: it
 * pauses the timer, samples CPU, network and disk under a static lock, pushes the values and then
 * re-arms the timer. Both background paths change labels only through Invoke on lblPrograms. The
 * lazily created counters, the timer and the graphs are released in Dispose.
 */
using Reason.rsEngine;
using Reason.rsEngine.Utilities;
using Reason.rsUI.Managers;
using Reason.rsUICtls;
using Reason.rsUICtls.BaseControls;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace Reason.rsUI.Features
{
    public partial class ctlFeature_Applications_Overview : UserControl
    {
        #region Constructor
        /// <summary>
        /// Turns on double buffering, builds the designer controls, then overrides designer values
        /// (GridSize 8, LineInterval 8, MaxY 24, axis labels hidden) for all three graphs. Any
        /// exception is logged and not rethrown, so the control can still be shown with only part
        /// of this styling applied.
        /// </summary>
        public ctlFeature_Applications_Overview()
        {
            try
            {
                // Setup drawing
                DoubleBuffered = true;

                // Start component initialization
                InitializeComponent();

                // Header
                lblHeader.Font = ResourceManager.Font_Default_Header;
                lblHeader.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                // Each visible text is fetched through LanguageManager.getString and replaces the
                // fixed text the designer set.
                lblHeader.Text = LanguageManager.getString(Program.GetString(167778), Program.GetString(167866));
                lblHeaderSub.Font = ResourceManager.Font_Default;
                lblHeaderSub.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                lblHeaderSub.Text = LanguageManager.getString(Program.GetString(167912), Program.GetString(168006));
                lblHeaderActivity.Font = ResourceManager.Font_Default_Semibold;
                lblHeaderActivity.ForeColor = ColorTable.ColorFaceOnWhiteMedium;
                lblHeaderActivity.Text = LanguageManager.getString(Program.GetString(168142), Program.GetString(168246));

                // CPU Graph
                GraphCPU.BackColor = Color.White;
                // The CPU graph keeps the designer's AutoAdjustPeek = false, so its scale stays
                // fixed between MinPeekMagnitude 0 and MaxPeekMagnitude 100.
                GraphCPU.GridColor = ColorTable.ColorHeaderBackDefault;
                GraphCPU.GridSize = 8;
                GraphCPU.MaxPeekMagnitude = 100;
                GraphCPU.MinPeekMagnitude = 0;
                GraphCPU.MaxY = 24;
                GraphCPU.ShowLabels = false;
                GraphCPU.LineInterval = 8;
                {
                    // Graph
                    GraphCPU_LineHandle = GraphCPU.AddLine(Program.GetString(161910), ColorTable.ColorAccentDefault);
                    GraphCPU_LineHandle.Thickness = 2;

                    // Labels
                    PushGraph.OverlayLabel label = new PushGraph.OverlayLabel();
                    label.Name = Program.GetString(161910);
                    label.TextColor = ColorTable.ColorFaceOnWhiteDefault;
                    label.TextFont = ResourceManager.Font_Default;
                    label.Location = new Point(5, 5);
                    GraphCPU.OverlayLabels.Add(label);
                }

                // Localize GraphCPU
                GraphCPU.OverlayLabels.Find(a => a.Name.Equals(Program.GetString(161910))).Text = Program.GetString(168266);

                // Network Graph
                GraphNetwork.BackColor = Color.White;
                GraphNetwork.GridColor = ColorTable.ColorHeaderBackDefault;
                GraphNetwork.GridSize = 8;
                // Unlike the CPU graph, the network and disk graphs turn on AutoAdjustPeek with a
                // 0.3 scaler and set no MaxPeekMagnitude, because the byte values they plot have
                // no fixed upper bound.
                GraphNetwork.AutoAdjustPeek = true;
                GraphNetwork.AutoAdjustPeekScaler = 0.3;
                GraphNetwork.MaxY = 24;
                GraphNetwork.MinPeekMagnitude = 0;
                GraphNetwork.ShowLabels = false;
                GraphNetwork.LineInterval = 8;
                {
                    // Graph
                    GraphNetwork_LineHandle = GraphNetwork.AddLine(Program.GetString(168284), ColorTable.ColorAccentDefault);
                    GraphNetwork_LineHandle.Thickness = 2;

                    // Labels
                    PushGraph.OverlayLabel label = new PushGraph.OverlayLabel();
                    label.Name = Program.GetString(168284);
                    label.TextColor = ColorTable.ColorFaceOnWhiteDefault;
                    label.TextFont = ResourceManager.Font_Default;
                    label.Location = new Point(5, 5);
                    GraphNetwork.OverlayLabels.Add(label);
                }

                // I/O Graph
                GraphIO.BackColor = Color.White;
                GraphIO.GridColor = ColorTable.ColorHeaderBackDefault;
                GraphIO.GridSize = 8;
                GraphIO.AutoAdjustPeek = true;
                GraphIO.AutoAdjustPeekScaler = 0.3;
                GraphIO.MaxY = 24;
                GraphIO.MinPeekMagnitude = 0;
                GraphIO.ShowLabels = false;
                GraphIO.LineInterval = 8;
                {
                    // Graph
                    GraphIO_LineHandle = GraphIO.AddLine(Program.GetString(168302), ColorTable.ColorAccentDefault);
                    GraphIO_LineHandle.Thickness = 2;

                    // Labels
                    PushGraph.OverlayLabel label = new PushGraph.OverlayLabel();
                    label.Name = Program.GetString(168302);
                    label.TextColor = ColorTable.ColorFaceOnWhiteDefault;
                    label.TextFont = ResourceManager.Font_Default;
                    label.Location = new Point(5, 5);
                    GraphIO.OverlayLabels.Add(label);
                }

                // Tools
                lblHeaderTools.Font = ResourceManager.Font_Default_Semibold;
                lblHeaderTools.ForeColor = ColorTable.ColorFaceOnWhiteMedium;
                lblHeaderTools.Text = LanguageManager.getString(Program.GetString(168310), Program.GetString(168408));

                // Processes
                lblProcesses.Visible = false;
                lblProcesses.Font = ResourceManager.Font_Default_Numbers;
                lblProcesses.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                lblProcessesHeader.Font = ResourceManager.Font_Default_Bold;
                lblProcessesHeader.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                lblProcessesHeader.Text = LanguageManager.getString(Program.GetString(168450), Program.GetString(168556));
                lnkProcesses.Font = ResourceManager.Font_Default;
                // All four links take their text from the same pair of strings.
                lnkProcesses.Text = LanguageManager.getString(Program.GetString(168578), Program.GetString(137716));

                // Startups
                lblStartups.Visible = false;
                lblStartups.Font = ResourceManager.Font_Default_Numbers;
                lblStartups.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                lblStartupsHeader.Font = ResourceManager.Font_Default_Bold;
                lblStartupsHeader.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                lblStartupsHeader.Text = LanguageManager.getString(Program.GetString(168610), Program.GetString(168672));
                lnkStartups.Font = ResourceManager.Font_Default;
                lnkStartups.Text = LanguageManager.getString(Program.GetString(168578), Program.GetString(137716));

                // Programs
                lblPrograms.Visible = false;
                lblPrograms.Font = ResourceManager.Font_Default_Numbers;
                lblPrograms.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                lblProgramsHeader.Font = ResourceManager.Font_Default_Bold;
                lblProgramsHeader.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                lblProgramsHeader.Text = LanguageManager.getString(Program.GetString(168692), Program.GetString(168796));
                lnkPrograms.Font = ResourceManager.Font_Default;
                lnkPrograms.Text = LanguageManager.getString(Program.GetString(168578), Program.GetString(137716));

                // Browsers
                lblBrowsers.Visible = false;
                lblBrowsers.Font = ResourceManager.Font_Default_Numbers;
                lblBrowsers.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                lblBrowsersHeader.Font = ResourceManager.Font_Default_Bold;
                lblBrowsersHeader.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
                lblBrowsersHeader.Text = LanguageManager.getString(Program.GetString(168816), Program.GetString(168920));
                lnkBrowsers.Font = ResourceManager.Font_Default;
                lnkBrowsers.Text = LanguageManager.getString(Program.GetString(168578), Program.GetString(137716));

                // Loading indicators
                pictStartupsLoading.Visible = true;
                pictBrowsersLoading.Visible = true;
            }
            catch (Exception ex)
            {
                // Errors are logged rather than rethrown, so constructing the control does not
                // fail.
                LogManager.logError(Program.GetString(86), Program.GetString(162892), Program.GetString(168954), Program.GetString(116), ex);
            }
        }
        #endregion

        #region Destructor
        /// <summary>
        /// Releases each performance counter with Close and then Dispose, stops and disposes the
        /// timer, and disposes the graphs. Each field is set to null afterwards. base.Dispose sits
        /// in finally, so it runs even if one of these releases throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    // Dispose
                    if (components != null)
                        components.Dispose();

                    // Dispose handles
                    if (pcPercentPrivilegedProcessorTime != null)
                    {
                        pcPercentPrivilegedProcessorTime.Close();
                        pcPercentPrivilegedProcessorTime.Dispose();
                        pcPercentPrivilegedProcessorTime = null;
                    }
                    if (pcPercentUserProcessorTime != null)
                    {
                        pcPercentUserProcessorTime.Close();
                        pcPercentUserProcessorTime.Dispose();
                        pcPercentUserProcessorTime = null;
                    }
                    if (pcDiskReadBytes != null)
                    {
                        pcDiskReadBytes.Close();
                        pcDiskReadBytes.Dispose();
                        pcDiskReadBytes = null;
                    }
                    if (pcDiskWriteBytes != null)
                    {
                        pcDiskWriteBytes.Close();
                        pcDiskWriteBytes.Dispose();
                        pcDiskWriteBytes = null;
                    }
                    if (timerUpdater != null)
                    {
                        // Change(-1, -1) cancels both the due time and the period, so no further
                        // callback is scheduled before Dispose. A callback that is already running
                        // can still finish; updateGraphs checks IsDisposed and a null timer before
                        // it starts sampling.
                        timerUpdater.Change(-1, -1);
                        timerUpdater.Dispose();
                        timerUpdater = null;
                    }
                    if (GraphCPU != null)
                    {
                        GraphCPU.Dispose();
                        GraphCPU = null;
                    }
                    if (GraphNetwork != null)
                    {
                        GraphNetwork.Dispose();
                        GraphNetwork = null;
                    }
                    if (GraphIO != null)
                    {
                        GraphIO.Dispose();
                        GraphIO = null;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.logError(Program.GetString(86), Program.GetString(162892), Program.GetString(131352), Program.GetString(116), ex);
            }
            finally
            {
                // Continue with default handler
                base.Dispose(disposing);
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Forwards to the public load() so that other code can restart updates in the same way.
        /// </summary>
        private void ctlFeature_Applications_Overview_Load(object sender, EventArgs e)
        {
            try
            {
                load();
            }
            catch (Exception ex)
            {
                LogManager.logError(Program.GetString(86), Program.GetString(162892), Program.GetString(169006), Program.GetString(116), ex);
            }
        }

        /// <summary>
        /// The first call creates the timer with due time 0, so the first sample runs at once.
        /// Later calls reuse it through Change(0, period) rather than creating a second timer.
        /// Every call also queues a fresh preloadCounts run, so the counts are computed off the UI
        /// thread each time.
        /// </summary>
        public void load()
        {
            try
            {
                if (timerUpdater == null)
                {
                    // Start timer
                    timerUpdater = new System.Threading.Timer(new TimerCallback(timerUpdater_Tick), null, 0, timerUpdaterPeriod);
                }
                else
                {
                    // Restart timer
                    timerUpdater.Change(0, timerUpdaterPeriod);
                }

                // Preload processes and programs and networks
                WaitCallback load = new WaitCallback(preloadCounts);
                ThreadPool.QueueUserWorkItem(load);
            }
            catch (Exception ex)
            {
                LogManager.logError(Program.GetString(86), Program.GetString(162892), Program.GetString(138576), Program.GetString(116), ex);
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread, not the UI thread. The state argument is null and is
        /// ignored.
        /// </summary>
        internal void timerUpdater_Tick(object state)
        {
            // Update
            updateGraphs();
        }

        /// <summary>
        /// Stops the timer first so that a slow sample cannot overlap the next tick. The work then
        /// runs under a static lock that all instances of this control share, so two instances
        /// sample one at a time. The CPU, network and disk sections each have their own empty
        /// catch, so a failure in one still lets the others and the process count run.
        /// </summary>
        private void updateGraphs()
        {
            try
            {
                if (IsDisposed)
                    return;

                // Pause updates
                if (timerUpdater == null)
                    return;
                // Returning early leaves the timer stopped, because the re-arm call at the end is
                // never reached.
                timerUpdater.Change(-1, -1);

                // Lock
                lock (Reason.rsUI.Features.ctlFeature_Applications_Overview.UpdateLock)
                {
                    {
                        try
                        {
                            // Counters are created on first use and then reused across ticks. The
                            // fourth argument opens them read-only. For rate counters the first
                            // NextValue call commonly returns 0, because it needs an earlier
                            // sample to compare against.
                            if (pcPercentPrivilegedProcessorTime == null)
                                pcPercentPrivilegedProcessorTime = new PerformanceCounter(Program.GetString(162760), Program.GetString(162782), Program.GetString(162820), true);
                            float cpuPriv = pcPercentPrivilegedProcessorTime.NextValue();
                            if (pcPercentUserProcessorTime == null)
                                pcPercentUserProcessorTime = new PerformanceCounter(Program.GetString(162760), Program.GetString(162836), Program.GetString(162820), true);
                            float cpuUser = pcPercentUserProcessorTime.NextValue();
                            // The plotted value is the sum of the two readings. For example, 12.5
                            // + 30.0 = 42.5, and Convert.ToInt32 rounds this half to the even
                            // value 42. The overlay text built below uses cpuPriv alone.
                            float cpu = (cpuPriv + cpuUser);
                            {
                                // Set OverlayLabel's Text
                                GraphCPU.OverlayLabels.Find(a => a.Name.Equals(Program.GetString(161910))).Text = Program.GetString(169084) + cpuPriv.ToString(Program.GetString(162862)).Replace(Program.GetString(162870), Program.GetString(8950)) + Program.GetString(162886);
                                {
                                    // Push
                                    if (UpdateCount == 0)
                                        GraphCPU.Push(5, Program.GetString(161910));
                                    else
                                        GraphCPU.Push(Convert.ToInt32(cpu), Program.GetString(161910));

                                    // Update it
                                    GraphCPU.UpdateGraph();
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    {
                        // Network traffic is the change in the totals that
                        // NetUtils.getIPv4Statistics returns, measured from the previous tick.
                        try
                        {
                            long bytesOut = 0;
                            long bytesIn = 0;
                            NetUtils.getIPv4Statistics(ref bytesOut, ref bytesIn);
                            long incOut;
                            {
                                // Calculate incremental updates
                                if (LastBytesOut != 0) incOut = (bytesOut - LastBytesOut); else incOut = 0;
                            }
                            long incIn;
                            {
                                // Calculate incremental updates
                                if (LastBytesIn != 0) incIn = (bytesIn - LastBytesIn); else incIn = 0;
                            }

                            // Keep a record of it
                            LastBytesOut = bytesOut;
                            // The stored totals are updated before the push. If the push below
                            // throws, the next tick still measures from this reading.
                            LastBytesIn = bytesIn;
                            {
                                // Set OverlayLabel's Text
                                GraphNetwork.OverlayLabels.Find(a => a.Name.Equals(Program.GetString(168284))).Text = Program.GetString(169100) + StringUtils.FormatBytes(incOut + incIn).Replace(Program.GetString(166368), Program.GetString(166382)) + Program.GetString(166388);
                                {
                                    // Push
                                    GraphNetwork.Push(Convert.ToInt32(incOut + incIn), Program.GetString(168284));

                                    // Update it
                                    GraphNetwork.UpdateGraph();
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    {
                        // Disk
                        try
                        {
                            // Get
                            if (pcDiskReadBytes == null)
                                pcDiskReadBytes = new PerformanceCounter(Program.GetString(169124), Program.GetString(169152), Program.GetString(162820), true);
                            // Both disk counters are created lazily. Convert.ToInt64 rounds their
                            // float readings to whole numbers.
                            long r = Convert.ToInt64(pcDiskReadBytes.NextValue());
                            long s;
                            if (pcDiskWriteBytes == null)
                                pcDiskWriteBytes = new PerformanceCounter(Program.GetString(169124), Program.GetString(169194), Program.GetString(162820), true);
                            s = Convert.ToInt64(pcDiskWriteBytes.NextValue());

                            // Update graph
                            long t = r + s;
                            {
                                // Set OverlayLabel's Text
                                GraphIO.OverlayLabels.Find(a => a.Name.Equals(Program.GetString(168302))).Text = Program.GetString(169238) + StringUtils.FormatBytes(t).Replace(Program.GetString(166368), Program.GetString(166382)) + Program.GetString(166388);
                                {
                                    // Push
                                    GraphIO.Push(Convert.ToInt32(t / 10), Program.GetString(168302));

                                    // Update it
                                    GraphIO.UpdateGraph();
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }

                    // Processes
                    if (UpdateCount % 10 == 0)
                    {
                        // Invoke updates
                        var processes = ProcessesUtils.getActiveProcessCount();
                        // Invoke on lblPrograms runs the update on the UI thread and waits for it
                        // to finish. This tick therefore holds UpdateLock until the UI thread has
                        // run the delegate.
                        if (!IsDisposed)
                            lblPrograms.Invoke(new MethodInvoker(delegate ()
                            {
                                // Update GUI
                                lblProcesses.Text = processes.ToString(Program.GetString(181786));
                            }));
                    }

                    // Update
                    UpdateCount++;
                }

                // Reposition timer
                if (timerUpdater != null)
                    timerUpdater.Change(timerUpdaterPeriod, timerUpdaterPeriod);
            }
            catch (Exception ex)
            {
                // An exception that reaches this catch is logged, and the timer re-arm above is
                // skipped.
                LogManager.logError(Program.GetString(86), Program.GetString(162892), Program.GetString(162960), Program.GetString(116), ex);
            }
        }

        /// <summary>
        /// Runs on the thread pool and fills the four counts in a fixed order: processes, programs,
        /// startups, browsers. Each value is sent to the UI through Invoke and is shown once it
        /// arrives. An exception stops the remaining counts and leaves their labels hidden and any
        /// loading picture visible.
        /// </summary>
        private void preloadCounts(object state)
        {
            try
            {
                // Processes
                int processes = ProcessesUtils.getActiveProcessCount();
                // IsDisposed is checked before each Invoke so that the delegate is not marshalled
                // onto a control that has already been torn down.
                if (!IsDisposed)
                    lblPrograms.Invoke(new MethodInvoker(delegate ()
                    {
                        lblProcesses.Text = processes.ToString(Program.GetString(181786));
                        lblProcesses.Visible = true;
                    }));

                // Programs
                int programs = ObjectCache.GetValue(Program.GetString(170362), 360);
                // A value of -1 from GetValue means no cached value. The count is then computed and
                // stored under the same key, so later loads reuse it while it stays cached.
                if (programs == -1)
                {
                    programs = ProgramsManager.getProgramsCount(false, false);
                    ObjectCache.AddObject(Program.GetString(170362), programs);
                }
                if (!IsDisposed)
                    lblPrograms.Invoke(new MethodInvoker(delegate ()
                    {
                        lblPrograms.Text = programs.ToString(Program.GetString(181786));
                        lblPrograms.Visible = true;
                    }));

                // Startups
                int aseps = ObjectCache.GetValue(Program.GetString(170410), 360);
                if (aseps == -1)
                {
                    List<string> locations = new List<string>();
                    // The location groups are joined in order into one list, which is passed whole
                    // to ASEPs.getASEPMatchingResourceObjects.
                    locations.AddRange(new List<string>() { Program.GetString(149962), Program.GetString(150018), Program.GetString(150082), Program.GetString(150150), Program.GetString(150224), Program.GetString(150296), Program.GetString(150352), Program.GetString(150416), Program.GetString(150484), Program.GetString(150558), Program.GetString(150630), Program.GetString(148310), Program.GetString(148346), Program.GetString(147980) });
                    locations.AddRange(new List<string>() { Program.GetString(148028), Program.GetString(149880) });
                    locations.AddRange(new List<string>() { Program.GetString(148446) });
                    locations.AddRange(new List<string>() { Program.GetString(148466) });
                    locations.AddRange(new List<string>() { Program.GetString(170452), Program.GetString(170494), Program.GetString(170530), Program.GetString(170562), Program.GetString(170598), Program.GetString(170626), Program.GetString(170672), Program.GetString(170710), Program.GetString(170766), Program.GetString(170798), Program.GetString(170836), Program.GetString(170874), Program.GetString(170912), Program.GetString(149922), Program.GetString(170972), Program.GetString(171022), Program.GetString(171078) });
                    locations.AddRange(new List<string>() { Program.GetString(171132), Program.GetString(171174), Program.GetString(171208), Program.GetString(171250), Program.GetString(171276), Program.GetString(171320), Program.GetString(171368), Program.GetString(171418), Program.GetString(171468) });
                    locations.AddRange(new List<string>() { Program.GetString(171520), Program.GetString(171546), Program.GetString(171594), Program.GetString(171620), Program.GetString(171644), Program.GetString(171682), Program.GetString(171702), Program.GetString(171742), Program.GetString(171792), Program.GetString(171844), Program.GetString(171882), Program.GetString(171926), Program.GetString(171980), Program.GetString(172022), Program.GetString(172058), Program.GetString(172112), Program.GetString(172164), Program.GetString(172206), Program.GetString(172256), Program.GetString(172288), Program.GetString(172332), Program.GetString(172362), Program.GetString(172392), Program.GetString(170672), Program.GetString(170710), Program.GetString(172428), Program.GetString(172476), Program.GetString(172534), Program.GetString(149858), Program.GetString(172586), Program.GetString(172622), Program.GetString(172660), Program.GetString(172706), Program.GetString(172756), Program.GetString(170874), Program.GetString(170912), Program.GetString(172796), Program.GetString(172820), Program.GetString(172846) });
                    List<ASEPObject> startupObjects = null;
                    // The count is the number of matching objects the call returns, with an empty
                    // string as its first argument. The objects placed in startupObjects are not
                    // read afterwards.
                    aseps = ASEPs.getASEPMatchingResourceObjects("", locations, ref startupObjects).Count();
                    ObjectCache.AddObject(Program.GetString(170410), aseps);
                }
                // The loading picture is hidden in the same UI delegate that shows the count, so
                // the two change together.
                if (!IsDisposed)
                    lblPrograms.Invoke(new MethodInvoker(delegate ()
                    {
                        pictStartupsLoading.Visible = false;
                        lblStartups.Text = aseps.ToString(Program.GetString(181786));
                        lblStartups.Visible = true;
                    }));

                // Browsers
                int browsers = ObjectCache.GetValue(Program.GetString(172874), 360);
                if (browsers == -1)
                {
                    List<string> browserLocations = new List<string>();
                    browserLocations.AddRange(new List<string>() { Program.GetString(172922), Program.GetString(149394), Program.GetString(149410), Program.GetString(149442), Program.GetString(172958), Program.GetString(173008), Program.GetString(149470), Program.GetString(149510), Program.GetString(149532), Program.GetString(149566), Program.GetString(149606), Program.GetString(149642), Program.GetString(148716), Program.GetString(149816), Program.GetString(149672), Program.GetString(149710), Program.GetString(149742), Program.GetString(149786) });
                    List<ASEPObject> browserObjects = null;
                    browsers = ASEPs.getASEPMatchingResourceObjects("", browserLocations, ref browserObjects).Count();
                    ObjectCache.AddObject(Program.GetString(172874), browsers);
                }
                if (!IsDisposed)
                    lblPrograms.Invoke(new MethodInvoker(delegate ()
                    {
                        pictBrowsersLoading.Visible = false;
                        lblBrowsers.Text = browsers.ToString(Program.GetString(181786));
                        lblBrowsers.Visible = true;
                    }));
            }
            catch (Exception ex)
            {
                LogManager.logError(Program.GetString(86), Program.GetString(162892), Program.GetString(138576), Program.GetString(173032), ex);
            }
        }

        /// <summary>
        /// Paints the shared feature background across the control's current width. Exceptions are
        /// swallowed so that a drawing failure does not escape the paint handler.
        /// </summary>
        private void ctlFeature_Applications_Overview_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // Draw
                Common.paintFeatureBackground(e.Graphics, Width);
            }
            catch { }
        }

        /// <summary>
        /// Opens help with the containing form as its owner. A null ParentForm is passed on
        /// unchanged.
        /// </summary>
        private void help_Click(object sender, EventArgs e)
        {
            try
            {
                // Open
                HelpManager.ShowHelp(ParentForm, Program.GetString(169256), Program.GetString(169344));
            }
            catch (Exception ex)
            {
                LogManager.logError(Program.GetString(86), Program.GetString(168954), Program.GetString(164010), Program.GetString(116), ex);
            }
        }

        /// <summary>
        /// Draws a 1-pixel separator along the last visible row of panelTop, inset 3 pixels at each
        /// end. For a 572×229 panel it runs from (3, 228) to (569, 228).
        /// </summary>
        private void panelTop_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // Draw
                using (Pen pen = new Pen(ColorTable.ColorSeparatorDefault, 1f))
                    e.Graphics.DrawLine(pen, 3, panelTop.Height - 1, panelTop.Width - 3, panelTop.Height - 1);
            }
            catch { }
        }

        /// <summary>
        /// Parent.Parent is read without a null check. When the control has no grandparent, the
        /// resulting exception is caught and logged, and no page opens.
        /// </summary>
        private void showFeature(frmMain.Features feature)
        {
            try
            {
                // When this page sits two levels inside ctlFeature_Applications, the detail page
                // opens inside that container. Otherwise it opens through UIManager.showFeature.
                if (Parent.Parent is ctlFeature_Applications)
                    ((ctlFeature_Applications)Parent.Parent).ChangeFeature(feature);
                else
                    UIManager.showFeature(feature, null);
            }
            catch (Exception ex)
            {
                LogManager.logError(Program.GetString(86), Program.GetString(168954), Program.GetString(169422), Program.GetString(116), ex);
            }
        }

        /// <summary>
        /// The processes link opens the Applications_Activity page. The other three links each open
        /// the page named in their own call.
        /// </summary>
        private void lnkProcesses_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                showFeature(frmMain.Features.Applications_Activity);
            }
            catch { }
        }

        private void lnkStartups_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                showFeature(frmMain.Features.Startups);
            }
            catch { }
        }

        private void lnkPrograms_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                showFeature(frmMain.Features.Programs);
            }
            catch { }
        }

        private void lnkBrowsers_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                showFeature(frmMain.Features.Browsers);
            }
            catch { }
        }
        #endregion
    }
}
