/*
 * Helpers for a network-scan user control: they add named host group panels to panelNetworkHosts,
 * toggle the progress, loading and debug visuals, and log failures from a background scan worker.
 * All display text and control names are looked up through GetString, and most visible text then
 * goes through LanguageManager. Each group-adding method passes ciqCHVAATj() + 1 to kIcCUrOU2O,
 * names the group so it can be found later, and refreshes the scroll bar. UpdateDevicesGroupTitle
 * depends on AddDevicesHostGroup having run first.
 */
#region

using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using Microsoft.Win32.TaskScheduler;
using Reason.rsEngine;
using static Reason.rsEngine.ScanObject;
using Reason.rsEngine.Utilities;
using Reason.rsUI;
using Reason.rsUI.Managers;
using Reason.rsUI.Network;
using Reason.rsUICtls;

#endregion

namespace Reason.rsUI.Features;

public partial class ctlFeature_Network : UserControl
{
	/// <summary>
	/// Turns a numeric ID into a string by casting the lookup result.
	/// </summary>
	private static string GetString(int id)
	{
		return (string)PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.MY5Ftdox5e(id);
	}

	/// <summary>
	/// The object parameter fits thread-pool and timer callback delegates, but it is never read.
	/// </summary>
	private void RunScanWorker(object state)
	{
		// Any exception from g0Xyt3TP10 is logged and swallowed, so this worker never throws to
		// its caller.
		try
		{
			g0Xyt3TP10();
		}
		catch (Exception ex)
		{
			Reason.rsEngine.LogManager.logError(GetString(86), GetString(210746), GetString(200220), GetString(173032), ex);
		}
	}

	private void ShowProgress()
	{
		// The progress is reset to zero before the bar is shown, so a value left over from an
		// earlier run is not displayed.
		progressBar.Progress = 0;
		progressBar.Visible = true;
		panelBottom.Visible = true;
	}

	private void AddFirstHostGroup()
	{
		kIcCUrOU2O(ciqCHVAATj() + 1);
		ctlNetworkHostGroup group = new ctlNetworkHostGroup((string)LanguageManager.zd94RQp3kH(GetString(212914), GetString(212968)), "");
		SetControlName(group, GetString(212984));
		panelNetworkHosts.Controls.Add(group);
		UpdateScrollBar();
	}

	private void AddSecondHostGroup()
	{
		kIcCUrOU2O(ciqCHVAATj() + 1);
		ctlNetworkHostGroup group = new ctlNetworkHostGroup((string)LanguageManager.zd94RQp3kH(GetString(213006), GetString(213072)), "");
		panelNetworkHosts.Controls.Add(group);
		SetControlName(group, GetString(213102));
		UpdateScrollBar();
	}

	private void AddDevicesHostGroup()
	{
		kIcCUrOU2O(ciqCHVAATj() + 1);
		ctlNetworkHostGroup group = new ctlNetworkHostGroup((string)LanguageManager.zd94RQp3kH(GetString(213130), GetString(213186)), "");
		SetControlName(group, GetString(213226));
		panelNetworkHosts.Controls.Add(group);
		// pictLoading is added after the devices group, so it comes after that group in the
		// panel's control collection.
		panelNetworkHosts.Controls.Add(pictLoading);
		UpdateScrollBar();
	}

	private void HideBottomPanel()
	{
		panelBottom.Visible = false;
	}

	private void HideLoadingPicture()
	{
		pictLoading.Visible = false;
	}

	private static bool IsHostAtRisk(NetworkHost host)
	{
		// Only High counts as at risk, so every other risk level returns false.
		return host.Risk == Risks.High;
	}

	private void ShowInfoMessage()
	{
		Program.ofrmMain.ShowMessage(LanguageManager.zd94RQp3kH(GetString(210796), GetString(213250)), LanguageManager.zd94RQp3kH(GetString(210796), GetString(214142)), MessageBoxButtons.OK, MessageBoxDefaultButton.Button1, MessageBoxIcon.Asterisk, true, "", 1000);
	}

	private void ShowDebugLink()
	{
		lnkDebug.Visible = true;
	}

	private void HideLoadingIndicator()
	{
		pictLoading.Visible = false;
	}

	private void UpdateDevicesGroupTitle()
	{
		// First() throws if no control has this name, so the devices group must already be in the
		// panel.
		ctlNetworkHostGroup devicesGroup = (ctlNetworkHostGroup)((IEnumerable<Control>)FindControls(panelNetworkHosts.Controls, GetString(213226), false)).First();
		// The title is the localized devices label, with WhiCpaNEaQ() placed between two fixed
		// strings.
		SetHostGroupTitle(devicesGroup, ConcatStrings(LanguageManager.zd94RQp3kH(GetString(213130), GetString(213186)), GetString(136090), WhiCpaNEaQ().ToString(), GetString(136098)));
	}

	private void UpdateScrollBar()
	{
		ctlVScrollBar.updateScrollBar();
	}

	private static string GetBaseInterfaceName(Reason.rsUI.Network.NetworkInterface networkInterface)
	{
		return (string)GetInterfaceName(networkInterface.NetworkInterfaceBase);
	}
}
