/*
 * Holds a private nested selection record with one public boolean per remediation option, grouped
 * by prefix into network, policy, Windows and browser areas, plus a reference back to the owning
 * control.
 */
using System.Windows.Forms;
using Microsoft.Win32.TaskScheduler;
using Reason.rsUICtls;
using Reason.rsUtils;

namespace Reason.rsUI.Features 
{
	public partial class ctlFeature_Remediation : UserControl 
	{
		private sealed class RemediationSelection
		{
			public bool InternetResetWinsock;
			public bool InternetResetProxies;
			public bool InternetResetNameServers;
			public bool RestrictionsGroupPolicies;
			public bool RestrictionsUserPolicies;
			public bool WindowsCommands;
			public bool WindowsStartups;
			public bool WindowsExplorer;
			public bool WindowsSFP;
			public bool IEPages;
			public bool IESearch;
			public bool IEPolicies;
			public bool FirefoxHome;
			public bool FirefoxSearch;
			public bool ChromeHome;
			public bool ChromeSearch;
			public bool EdgeHome;
			public bool EdgeSearch;
			/// <summary>
			/// Unset fields, like this reference and every flag, start as null or false.
			/// </summary>
			public ctlFeature_Remediation Owner;
		}
	}
}
