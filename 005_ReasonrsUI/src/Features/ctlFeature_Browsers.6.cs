/*
 * Fills the browsers page's add-on list and keeps its progress display and Remove button in step
 * with a load. The nested class ag holds the page in ll and the count of pre-checked rows in
 * countdetections. Its small methods reset the progress caption and bar, turn list scrolling back
 * on and set Remove from that count. Each of the small classes ah to ar and av carries one
 * ListViewItem and a link back to ag, and its single method adds that item to the page's list. The
 * remaining static helpers wrap string, file, browser-setting, scan and control calls in single
 * lines.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Reason.rsEngine;
using Reason.rsEngine.Utilities;
using Reason.rsUI.Managers;
using static Reason.rsEngine.Utilities.WebBrowserUtils;

namespace Reason.rsUI.Features;

public partial class ctlFeature_Browsers : UserControl
{
	private sealed partial class ag
	{
		/// <summary>
		/// Empties the progress caption, which au fills with the name of the auto-start location
		/// being read.
		/// </summary>
		private void ln()
		{
			ll.lblProgress.Text = "";
		}

		/// <summary>
		/// Recalculates the page's own vertical scroll bar first, then lets the list view scroll
		/// again.
		/// </summary>
		private void lo()
		{
			ll.ctlVScrollBar.updateScrollBar();
			ll.listViewItems.Scrollable = true;
		}

		/// <summary>
		/// Hides the progress bar; lq does the same for its caption.
		/// </summary>
		private void lp()
		{
			ll.progressBar.Visible = false;
		}

		private void lq()
		{
			ll.lblProgress.Visible = false;
		}

		/// <summary>
		/// Remove is enabled only for a positive count: 0 disables it, 3 enables it.
		/// </summary>
		public void lr()
		{
			if (countdetections > 0)
			{
				ll.cmdRemove.Enabled = true;
			}
			else
			{
				ll.cmdRemove.Enabled = false;
			}
		}

		/// <summary>
		/// Holds one prepared row. Its method appends oListViewItem to the page's list through
		/// ls.ll, so ls and the item must both be set before it runs. ai to ar have the same shape.
		/// </summary>
		internal sealed class ah
		{
			public ag ls;

			public ListViewItem oListViewItem;

			public void gktskSr8Hh()
			{
				ls.ll.listViewItems.Items.Add(oListViewItem);
			}
		}

		internal sealed class ai
		{
			public ag lt;

			public ListViewItem oListViewItem;

			public void zYBsI1ZpgV()
			{
				lt.ll.listViewItems.Items.Add(oListViewItem);
			}
		}

		internal sealed class aj
		{
			public ag lu;

			public ListViewItem oListViewItem;

			public void ufIsbjQra4()
			{
				lu.ll.listViewItems.Items.Add(oListViewItem);
			}
		}

		internal sealed class ak
		{
			public ag lv;

			public ListViewItem oListViewItem;

			public void ynMsVIxb7Z()
			{
				lv.ll.listViewItems.Items.Add(oListViewItem);
			}
		}

		internal sealed class al
		{
			public ag lw;

			public ListViewItem oListViewItem;

			public void KGSszo2vai()
			{
				lw.ll.listViewItems.Items.Add(oListViewItem);
			}
		}

		internal sealed partial class am
		{
			public ag lx;

			public ListViewItem oListViewItem;

			public void LvbFAxHRUL() => lx.ll.listViewItems.Items.Add(oListViewItem);
		}

		internal sealed class an { public ag ly; public ListViewItem oListViewItem; public void xYoFHAHFVO() => ly.ll.listViewItems.Items.Add(oListViewItem); }

		internal sealed class ao { public ag lz; public ListViewItem oListViewItem; public void zn6FUDtcDi() => lz.ll.listViewItems.Items.Add(oListViewItem); }

		internal sealed class ap { public ag ma; public ListViewItem oListViewItem; public void lWGFlU8BOD() => ma.ll.listViewItems.Items.Add(oListViewItem); }

		internal sealed class aq { public ag mb; public ListViewItem oListViewItem; public void oEtFp6c8Od() => mb.ll.listViewItems.Items.Add(oListViewItem); }

		internal sealed class ar { public ag mc; public ListViewItem oListViewItem; public void OkRFdWiUj0() => mc.ll.listViewItems.Items.Add(oListViewItem); }

		/// <summary>The add-on pass over the browser's auto-start locations: asepindex locations done so far.</summary>
		internal sealed class at
		{
			public ag md;
			/// <summary>
			/// The number of locations done, for the progress formula: with Firefox's 2 locations
			/// and asepindex 1 the bar goes to 60 + 1 * 40 / 2 = 80. Multiplying before the integer
			/// division keeps the step exact, and Math.Max stops a division by zero for a browser
			/// with no locations.
			/// </summary>
			public int asepindex;

			/// <summary>Moves the bar from 60 towards 100 with the locations done.</summary>
			public void KCIFX9Zhgf() => md.ll.AqThao1lbf(60 + asepindex * 40 / Math.Max(1, md.ASEPs[md.ll.SelectedWebBrowser].Count));
		}

		/// <summary>One auto-start location being read.</summary>
		internal sealed class au
		{
			/// <summary>
			/// The progress pass this location belongs to.
			/// </summary>
			public at me;
			public ag mf;
			/// <summary>
			/// The location key, shown through its display name rather than as it stands.
			/// </summary>
			public string asep;

			public void ThrFBxMxvw() => mf.ll.lblProgress.Text = Reason.rsEngine.ASEP.getASEPDisplayName(asep);
		}

		internal sealed class av { public au mg; public at mh; public ag mi; public ListViewItem oListViewItem; public void xHWFhBqZcc() => mi.ll.listViewItems.Items.Add(oListViewItem); }

		/// <summary>The page the load runs for.</summary>
		internal ctlFeature_Browsers ll;

		/// <summary>Rows pre-checked as unsafe; Remove is enabled when there is any.</summary>
		internal int countdetections;

		/// <summary>The auto-start locations of each browser's add-ons.</summary>
		internal readonly Dictionary<WebBrowsers, List<string>> ASEPs = new Dictionary<WebBrowsers, List<string>>
		{
			{ WebBrowsers.InternetExplorer, new List<string> { Reason.rsEngine.ASEP.IE_HELPER_OBJECT_ASEP, Reason.rsEngine.ASEP.SHELL_APPCL_INPROCSERVERX86_ASEP, Reason.rsEngine.ASEP.SHELL_APPCL_INPROCHANDLER_ASEP, Reason.rsEngine.ASEP.SHELL_APPCL_INPROCHANDLER32_ASEP } },
			{ WebBrowsers.Firefox, new List<string> { Reason.rsEngine.ASEP.SHELL_APPCL_PLUGINHOST_ASEP, Reason.rsEngine.ASEP.SHELL_APPCL_PLUGINHOST3_ASEP } },
		};

		#region Obfuscator helpers (each written from its call sites in .5)
		/// <summary>Stand-in for the hidden string table: returns the id, decoded from nothing.</summary>
		private static object nm2FQcBPqXZvUU0ixIIa(int id) => "#" + id;
		/// <summary>
		/// Length of a string, with null counted as 0.
		/// </summary>
		private static int CTB2tHBP2NU9riDCNv1U(object a) => a == null ? 0 : ((string)a).Length;
		/// <summary>
		/// This and the next five are the same Count read on any ICollection.
		/// </summary>
		private static int mWdO5jBPeBAEnPfHRpeU(ICollection a) => a.Count;
		private static int dJRISjBQCw8prEjT1DfH(ICollection a) => a.Count;
		private static int R5qnW3BQwiyexxxHVQeg(ICollection a) => a.Count;
		private static int VS8faiBQfvV6Ur6QQDoQ(ICollection a) => a.Count;
		private static int Ay8yhnBQSl2TZLDdBXZh(ICollection a) => a.Count;
		private static int gHRAZOBQPSyROMW1BXQp(ICollection a) => a.Count;
		/// <summary>
		/// Blocks the calling thread for the given milliseconds.
		/// </summary>
		private static void bDNrlyBPyaRdESWM4jcn(int milliseconds) => Thread.Sleep(milliseconds);
		private static bool dp4RWyBPsFLVbWFLTmDx(object a, object b, StringComparison comparison) => string.Equals((string)a, (string)b, comparison);
		/// <summary>
		/// Ordinal, case-sensitive equality; the helper below ignores case.
		/// </summary>
		private static bool bk4gWaBQRohumn5bFMhI(object a, object b) => (string)a == (string)b;
		private static bool hbbI6EBQkmbRrZWKZ4MR(object a, object b) => string.Equals((string)a, (string)b, StringComparison.OrdinalIgnoreCase);
		private static bool P4s6y3BQ1XdNb91TlGIX(object a, object b) => (string)a != (string)b;
		/// <summary>
		/// Ordinal, case-sensitive substring test.
		/// </summary>
		private static bool k0l06aBQ9PmG6Askp1By(object a, object b) => ((string)a).Contains((string)b);
		/// <summary>
		/// Lowercases with the current culture's rules.
		/// </summary>
		private static object fQpIHuBQa6b2S965vZJ4(object a) => ((string)a).ToLower();
		private static object ky1XJiBQHdswWYeBiVqe(object a, object b, object c) => ((string)a).Replace((string)b, (string)c);
		/// <summary>
		/// Concatenations of two, three, four or an array of strings; string.Concat treats a null
		/// part as empty.
		/// </summary>
		private static object Lkahb6BQQciiG6JaYTFe(object a, object b) => string.Concat((string)a, (string)b);
		private static object PLq3usBQUb7LXlabuaxR(object a, object b, object c) => string.Concat((string)a, (string)b, (string)c);
		private static object VYeB8tBQbXDH6LiJWrEL(object a, object b, object c, object d) => string.Concat((string)a, (string)b, (string)c, (string)d);
		private static object JEx3a4BQj1eVr8uKjnCv(string[] a) => string.Concat(a);
		/// <summary>text cut to length, the suffix marking a cut.</summary>
		private static object eCVZioBQKwACH429aIHe(object a, int length, object suffix) => ((string)a).Length > length ? ((string)a).Substring(0, length) + (string)suffix : a;
		/// <summary>
		/// Cuts text that is over the limit and adds the suffix: "Extension" with length 4 and
		/// suffix "..." gives "Exte...". Text at or under the limit comes back unchanged, so a cut
		/// result is longer than length by the suffix.
		/// </summary>
		private static object tGOQ6PBQIx55VIjnwtWU(object a, int length, object suffix) => eCVZioBQKwACH429aIHe(a, length, suffix);
		private static object PjTRkSBQZeWEfRBqTAkF(object key, object text) => LanguageManager.GetText((string)key, (string)text);
		private static void zQU4X0BQOFS3jWW2uhSo(object a, object b, object c, object d, Exception ex) => LogManager.logError((string)a, (string)b, c, (string)d, ex);
		/// <summary>The browser's own pages (about: addresses, the browser maker's sites) are never listed.</summary>
		private static bool BHXA37BPzCj5HKpbtct9(object url) => Firefox.isTrustedURL((string)url ?? "");
		/// <summary>An extension the user excluded is not listed.</summary>
		private static bool XgBiDgBQ38yU5KrQHAyM(object extensionUrl) => Exclusions.IsExcluded((string)Uk6Y4lBQda9AMyASKHjD(extensionUrl));
		/// <summary>The host of a URL ("" when it is none); for chrome-extension:// URLs the extension id.</summary>
		private static object r1QhZsBQis6D1Pnh8HDW(object url) { Uri uri; return Uri.TryCreate((string)url ?? "", UriKind.Absolute, out uri) ? uri.Host : ""; }
		private static object Uk6Y4lBQda9AMyASKHjD(object url) => r1QhZsBQis6D1Pnh8HDW(url);
		/// <summary>The scheme part of a Chrome extension's pages.</summary>
		private static object O7nxxcBQrnpdo43XiK3q() => "chrome-extension://";
		private static object LH4YtxBQLZmSnueVU8jX(object extensionId) => (string)O7nxxcBQrnpdo43XiK3q() + (string)extensionId + "/";
		/// <summary>
		/// Goes from an extension URL to its id and then to its manifest name.
		/// </summary>
		private static object sklxGZBQpvNt0TtH6IkA(object extensionUrl) => RKg3WoBQNP0l65MgLyaT(Uk6Y4lBQda9AMyASKHjD(extensionUrl));
		/// <summary>An installed Chrome extension's name from its manifest ("" when it is not found).</summary>
		private static object RKg3WoBQNP0l65MgLyaT(object extensionId)
		{
			// Only the Default profile's Extensions folder is searched, including version
			// subfolders.
			try
			{
				string folder = Path.Combine(Chrome.pathGoogleChromeUserData(), "Default", "Extensions", (string)extensionId);
				// The first manifest.json that GetFiles returns decides the name; a missing folder
				// gives an empty array, so the loop is skipped.
				foreach (string manifest in Directory.Exists(folder) ? Directory.GetFiles(folder, "manifest.json", SearchOption.AllDirectories) : new string[0])
					return new Chrome.Maifest(manifest).Name;
			}
			catch { }
			// Reached when no manifest exists or when any path, IO or manifest error was swallowed
			// above.
			return "";
		}
		/// <summary>
		/// Firefox's home page, read through the engine.
		/// </summary>
		private static object KBCIVcBQhmasbf78wA6T() => Firefox.getHomePageURL();
		/// <summary>The new-tab page Firefox's prefs.js sets ("" for its own).</summary>
		private static object PGyREwBQl5TXmqcpNpd4()
		{
			// prefs.js is looked for in the main Firefox profile.
			string prefs = Path.Combine(Firefox.TryGetMainProfilePath(), "prefs.js");
			// The whole file is read and the new-tab preference picked from it; without the file
			// the result is "".
			return File.Exists(prefs) ? Firefox.getPreferenceValue(File.ReadAllText(prefs), Firefox.PREF_NEWTAB_URL) : "";
		}
		/// <summary>
		/// The active Edge search scope's URL, or "" when there is no scope or it has no URL.
		/// </summary>
		private static object FqHopeBQVhsqTSbnCc0p() => MicrosoftEdge.getActiveSearchScope()?.URL ?? "";
		/// <summary>Quiet mode: the extension lookups stay off-line.</summary>
		private static bool bCie7RBQDC3pSOuiOfMt() => Program.QuiteMode;
		/// <summary>
		/// Human-readable name of an auto-start location key.
		/// </summary>
		private static object jeJtQqBQGXImUinAPnHE(object asep) => Reason.rsEngine.ASEP.getASEPDisplayName((string)asep);
		private static bool qCwc4yBQAKeHqWgXJ3M3(object path) => File.Exists((string)path);
		/// <summary>
		/// Folder and file-name parts of a path.
		/// </summary>
		private static object LugQ3TBQJ1po4hHCgUjX(object path) => Path.GetDirectoryName((string)path);
		private static object NCLWRUBQ6Y79JNL2YaHh(object path) => Path.GetFileName((string)path);
		/// <summary>
		/// File description from version info; a missing value or any read failure gives "".
		/// </summary>
		private static object IJ91lPBQ4n5AEaXn4crl(object path) { try { return FileVersionInfo.GetVersionInfo((string)path).FileDescription ?? ""; } catch { return ""; } }
		private static object NlDlqNBQxyR3Z1ZGSxZF(FileObject file) => IJ91lPBQ4n5AEaXn4crl(file.FilePath);
		/// <summary>
		/// Product name, with the same fallbacks as the description above.
		/// </summary>
		private static object xFgTMPBQWwpTK6Pmtoti(FileObject file) { try { return FileVersionInfo.GetVersionInfo(file.FilePath).ProductName ?? ""; } catch { return ""; } }
		private static object S6TkTKBQXhoFjulAFO3K(FileObject file) => file.FileSignerName;
		private static object GKFMl2BQnHgGJuxbKSg4(FileObject file) => file.SHA1;
		/// <summary>
		/// Whitelist check on a file, passing raiseEvent through.
		/// </summary>
		private static bool hCyupFBQutiNNBALmioH(FileObject file, bool raiseEvent) => WhitelistManager.isWhitelistedFile(file, raiseEvent, true);
		/// <summary>The add-on's risk score (0-100) from the local verdict on its file.</summary>
		private static int LmOmEcBQYxpibx6AaatY(ASEPObject asep)
		{
			// An add-on without a file, or whose file is gone, scores 0 without being scanned.
			if (asep.FileObject == null || !File.Exists(asep.FileObject.FilePath)) return 0;
			// Risk is read only after the local scan of the file has run.
			FileScanManager.scanLocal(asep.FileObject);
			ScanObject.Risks risk = asep.Risk;
			// Maps risk bands to scores by enum order: Malicious or above gives 90, High 75,
			// Medium 55, Low 35, anything lower 0. Medium, for example, fails the first two tests
			// and gives 55.
			return risk >= ScanObject.Risks.Malicious ? 90 : risk >= ScanObject.Risks.High ? 75 : risk >= ScanObject.Risks.Medium ? 55 : risk >= ScanObject.Risks.Low ? 35 : 0;
		}
		private static void kdDIKsBQBcl2Kcvu2Pbx(ListViewItem item, object text) => item.Text = (string)text;
		/// <summary>
		/// Returns the row's sub-item collection, which the helper below appends text columns to.
		/// </summary>
		private static object oXAt8cBQ8cKYIoXaOQAm(ListViewItem item) => item.SubItems;
		private static void OwuOyfBQ5u7fTeYcWFWg(object subItems, object text) => ((ListViewItem.ListViewSubItemCollection)subItems).Add((string)text);
		private static void dDqjoKBQTxDXZM0PGlYr(ListViewItem item, object text) => item.ToolTipText = (string)text;
		private static object hRpJ0qBQF3ZhbCJ3VyeX(ListViewItem item) => item.ToolTipText;
		private static void shAa3SBQvZvDNytaAlrZ(ListViewItem item, object tag) => item.Tag = tag;
		private static void ee3ALDBQEgq5Rmm6TQJF(ListViewItem item, bool value) => item.Checked = value;
		/// <summary>
		/// Lets a caller skip UI work once the page has been disposed.
		/// </summary>
		private static bool w2hQhhBQm8hddCsG4jGZ(Control control) => control.IsDisposed;
		/// <summary>
		/// Runs the delegate on the control's thread, waits for it and returns its result.
		/// </summary>
		private static object cRNkdABQ7qGi3OtK04Nm(Control control, Delegate method) => control.Invoke(method);
		private static void gT9GJ3BQMnrHjKqC0RF9(Control control, object text) => control.Text = (string)text;
		private static void HByVEFBQtBVaOPkkJfP3(Control control, bool value) => control.Visible = value;
		private static void sO9UMNBQclggMa6rQh9K(Control control, bool value) => control.Enabled = value;
		/// <summary>
		/// Turns the list view's own scrolling on or off.
		/// </summary>
		private static void UEXLcABQoDVKNZAsvBh3(ListView list, bool value) => list.Scrollable = value;
		/// <summary>
		/// Has the custom scroll bar recalculate itself.
		/// </summary>
		private static void BLUFpPBQ0XpEmFEPwikU(Reason.rsUICtls.BaseControls.VScrollBar scrollBar) => scrollBar.updateScrollBar();
		#endregion
	}
}
