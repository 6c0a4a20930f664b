using System.Windows.Forms;

namespace Reason.rsUI.Features;

public partial class ctlFeature_Browsers : UserControl
{
	private sealed partial class ag
	{
		private void ln()
		{
			// Clearing the text leaves no stale status behind if the label is shown again.
			ll.lblProgress.Text = "";
		}

		private void lo()
		{
			// The custom scroll bar is refreshed before the list's own scrolling is turned back
			// on, so both reflect the finished item set.
			ll.ctlVScrollBar.updateScrollBar();
			ll.listViewItems.Scrollable = true;
		}

		private void lp()
		{
			ll.progressBar.Visible = false;
		}

		private void lq()
		{
			ll.lblProgress.Visible = false;
		}

		public void lr()
		{
			// Remove stays enabled only while the detection count is positive; zero or a negative
			// count disables it, so the button never acts on an empty result list.
			if (countdetections > 0)
			{
				ll.cmdRemove.Enabled = true;
			}
			else
			{
				ll.cmdRemove.Enabled = false;
			}
		}

		internal sealed class ah
		{
			public ag ls;

			public ListViewItem oListViewItem;

			/// <summary>
			/// Each holder adds only its own item to the shared list.
			/// </summary>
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
		}
	}
}
