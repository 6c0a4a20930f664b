/*
 * Lists network hosts as child controls of a panel and keeps them ordered, with every change to
 * the controls marshalled onto the UI thread through Invoke. AddHost either refreshes the child
 * whose Name matches the host's address text or adds a new one. ResortIPS reorders matching
 * children by the last part of their dotted name. SetProgess writes a percentage into a label.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Reason.rsUI.Managers;
using Reason.rsUI.Network;

namespace Reason.rsUI.Features
{
    public partial class ctlFeature_Network : UserControl
    {
        #region "	Methods	"
        private void AddAdapterInfo(string IPAddress, string SubnetMask, string DNSSVR)
        {
            Reason.rsUICtls.BaseControls.Panel oPanel = new Reason.rsUICtls.BaseControls.Panel();
            // Invoke runs the add on the control's owning thread and blocks until it finishes.
            Invoke(new MethodInvoker(() => this.panelNetworkHosts.Controls.Add(oPanel)));
        }
        #endregion

        #region "	Methods  "
        internal void AddHost(NetworkHost oNetworkHost)
        {
            // Searches only direct children (false) for a Name equal to the address text.
            var childCtl = (ctlNetworkHost)panelNetworkHosts.Controls.Find(oNetworkHost.IPAddress.ToString(), false).FirstOrDefault();
            if (childCtl != null)
            {
                Invoke(new MethodInvoker(() =>
                {
                    ((ctlNetworkHost)panelNetworkHosts.Controls.Find(oNetworkHost.IPAddress.ToString(), false).FirstOrDefault()).oNetworkHost = oNetworkHost;
                    ((ctlNetworkHost)panelNetworkHosts.Controls.Find(oNetworkHost.IPAddress.ToString(), false).FirstOrDefault()).loadHostData();
                }));
            }
            else
            {
                // The child is built on the calling thread; only the add and the scroll update run
                // inside Invoke.
                var octlNetworkHost = new ctlNetworkHost(oNetworkHost, panelNetworkHosts.Width);
                Invoke(new MethodInvoker(() =>
                {
                    panelNetworkHosts.Controls.Add(octlNetworkHost);
                    UpdateScrollBar();
                }));
            }
        }

        public void ResortIPS()
        {
            Dictionary<Control, int> ipsctls = new Dictionary<Control, int>();
            Invoke(new MethodInvoker(() =>
            {
                int a = 0, e = 0;
                // Because a counts every child, the first five children are never reordered,
                // whether or not they match.
                foreach (Control c in panelNetworkHosts.Controls)
                {
                    if (a >= 5 && c.Name.Contains(LanguageManager.x2e4SAFyXo7xT4t2H1(139136)))
                    {
                        int.TryParse(c.Name.Split('.')[3], out e);
                        ipsctls.Add(c, e);
                    }
                    a++;
                }
                // Removing all the matches and then re-adding them in ascending order appends them
                // after the untouched children.
                foreach (KeyValuePair<Control, int> k in ipsctls.OrderBy(k => k.Value)) panelNetworkHosts.Controls.Remove(k.Key);
                foreach (KeyValuePair<Control, int> k in ipsctls.OrderBy(k => k.Value)) panelNetworkHosts.Controls.Add(k.Key);
                UpdateScrollBar();
            }));
        }

        public void SetProgess(int percent)
        {
            Invoke(new MethodInvoker(() =>
            {
                lblProgress.Text = percent.ToString() + LanguageManager.x2e4SAFyXo7xT4t2H1(211920) + LanguageManager.zd94RQp3kH(LanguageManager.x2e4SAFyXo7xT4t2H1(211928), LanguageManager.x2e4SAFyXo7xT4t2H1(212014)) + LanguageManager.x2e4SAFyXo7xT4t2H1(148106);
            }));
        }
        #endregion

    }
}
