/*
 * Hosts the startup-entries feature as a Windows Forms user control: the designer part builds and
 * styles the list view, menus and option buttons and wires their events, and the logic part keeps
 * the remove button in step with the list. Loading the control runs OnCreate. Refresh(bool) resets
 * progress, optionally steps a progress value across the known ASEPs, and then calls ManageItems.
 * ManageItems enables removal only while at least one list item is in the Detection state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.Linq;
using Reason.rsUICtls;
using Microsoft.Win32.TaskScheduler;
using System.Security.Principal;
using Task = Microsoft.Win32.TaskScheduler.Task;
using Reason.rsUICtls.BaseControls;
using Reason.rsUI.Managers;
using Reason.rsUI.Settings;
using System.Windows.Automation;
using Reason.rsEngine;
using Reason.rsUI.Framework3.Anims;
using Reason.rsUI.Forms;
using Reason.rsUI.Controls;
using Reason.rsUI.Windows;
using System.Text;
using System.Data;
using Microsoft.Win32;
using Reason.rsUtils;
namespace Reason.rsUI.Features
{
    /// <summary>
    /// Interface for Startups Feature.
    /// </summary>
    internal partial class ctlFeature_Startups : UserControl
    {
        public ctlFeature_Startups()
        {
            InitializeComponent();
            // OnCreate is deferred to the Load event, so it runs once the control is being shown
            // rather than during construction.
            this.Load += (s, e) => this.OnCreate();
        }
    }

    partial class ctlFeature_Startups
    {
        #pragma warning disable IDE1006
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The check means components are released only on an explicit Dispose call, not on the
            // finalizer path where disposing is false.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panStartups.SuspendLayout();
            this.SuspendLayout();
            this.Name = "ctlFeature_Startups";
            this.Size = new System.Drawing.Size(1635, 937);
            this.TabIndex = 0;
            this.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.Image = global::Reason.rsUI.Properties.Resources.li__36_22;
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            this.listView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.listView.CheckBoxes = true;
            this.listView.Column0XOffset = 0;
            this.listView.ColumnFill = 1;
            this.listView.ContextMenuStrip = contextMenuStrip1;
            this.listView.FullRowSelect = true;
            this.listView.GroupBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(68)))));
            this.listView.GroupForeColor = System.Drawing.Color.White;
            this.listView.HeaderBackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(68)))));
            this.listView.HeaderForeColor = System.Drawing.Color.White;
            this.listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listView.MultiSelect = false;
            this.listView.OwnerDraw = true;
            this.listView.SelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(122)))), ((int)(((byte)(204)))));
            this.listView.ShowCustomTooltipsXOffset = 0;
            this.listView.ShowGroups = false;
            this.listView.SmallImageList = ImageList;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = System.Windows.Forms.View.Details;
            this.listView.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.listView_DrawColumnHeader);
            this.listView.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.listView_DrawSubItem);
            this.listView.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listView_ItemCheck);
            this.listView.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listView_ItemChecked);
            this.listView.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
            this.listView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cmdFeatureditRead_Click);
            this.listView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.cmdFeatureManage_DoubleClick);
            this.listView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cmdFeatureManage_MouseDown);
            this.listView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.cmdFeatureManage_MouseUp);
            this.Store.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(68)))));
            this.Store.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            cmdStoreRefresh,
            cmdStoreBackup});
            this.Store.ShowImageMargin = false;
            this.Store.Opening += new System.ComponentModel.CancelEventHandler(this.Store_Opening);
            this.cmdStoreRefresh.Name = "cmdStoreRefresh";
            this.cmdStoreRefresh.Size = new System.Drawing.Size(225, 34);
            this.cmdStoreRefresh.Click += new System.EventHandler(this.cmdStoreRefresh_Click);
            this.cmdStoreBackup.Name = "cmdStoreBackup";
            this.cmdStoreBackup.Size = new System.Drawing.Size(225, 34);
            this.cmdStoreBackup.Click += new System.EventHandler(this.cmdStoreBackup_Click);
            ImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            ImageList.ImageSize = new System.Drawing.Size(48, 48);
            ImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.lblProgress.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblProgress.Paint += new System.Windows.Forms.PaintEventHandler(this.lblProgress_Paint);
            this.htmlLabel1.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.htmlLabel1.AutoSize = true;
            this.htmlLabel1.Click += new System.EventHandler(this.htmlLabel1_Click);
            this.htmlLabel1.Cursor = System.Windows.Forms.Cursors.Default;
            this.htmlLabel1.MinimumSize = new System.Drawing.Size(0, 50);
            this.htmlLabel1.Padding = new System.Windows.Forms.Padding(8, 7, 0, 0);
            this.htmlLabel1.BaseStylesheet = ".pt { margin: 8px; color: rgb(176, 176, 176); }";
            this.htmlLabel1.IsContextMenuEnabled = false;
            this.htmlLabel1.IsSelectionEnabled = false;
            this.htmlLabel1.TabStop = false;
            this.cmdRestore.MinimumSize = new System.Drawing.Size(0, 50);
            this.cmdRestore.AutoSize = true;
            this.cmdRestore.UseVisualStyleBackColor = true;
            this.cmdRestore.Visible = false;
            this.cmdRestore.VisibleChanged += new System.EventHandler(this.cmdRestore_VisibleChanged);
            this.cmdRestore.CheckedChanged += new System.EventHandler(this.optRestore_CheckedChanged);
            this.cmdImport.MinimumSize = new System.Drawing.Size(0, 50);
            this.cmdImport.AutoSize = true;
            this.cmdImport.UseVisualStyleBackColor = true;
            this.cmdImport.Visible = false;
            this.cmdImport.VisibleChanged += new System.EventHandler(this.cmdImport_VisibleChanged);
            this.cmdImport.CheckedChanged += new System.EventHandler(this.optImport_CheckedChanged);
            this.cmdAbout.MinimumSize = new System.Drawing.Size(0, 50);
            this.cmdAbout.AutoSize = true;
            this.cmdAbout.UseVisualStyleBackColor = true;
            this.cmdAbout.Visible = false;
            this.cmdAbout.VisibleChanged += new System.EventHandler(this.cmdAbout_VisibleChanged);
            this.cmdAbout.CheckedChanged += new System.EventHandler(this.optAbout_CheckedChanged);
            this.cmdSettings.MinimumSize = new System.Drawing.Size(0, 50);
            this.cmdSettings.AutoSize = true;
            this.cmdSettings.UseVisualStyleBackColor = true;
            this.cmdSettings.Image = null;
            this.cmdSettings.Visible = false;
            this.cmdSettings.VisibleChanged += new System.EventHandler(this.cmdSettings_VisibleChanged);
            this.cmdSettings.CheckedChanged += new System.EventHandler(this.optSettings_CheckedChanged);
            this.cmdFeatureManage.MinimumSize = new System.Drawing.Size(0, 50);
            this.cmdFeatureManage.AutoSize = true;
            this.cmdFeatureManage.UseVisualStyleBackColor = true;
            this.cmdFeatureManage.CheckedChanged += new System.EventHandler(this.cmdFeatureManage_CheckedChanged);
            this.cmdFeatureOpenMenu.BackgroundImage = global::Reason.rsUI.Properties.Resources.w10_3r;
            this.cmdFeatureOpenMenu.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.cmdFeatureOpenMenu.ContextMenuStrip = this.Store;
            this.cmdFeatureOpenMenu.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmdFeatureOpenMenu.UseVisualStyleBackColor = true;
            this.cmdFeatureOpenMenu.Click += new System.EventHandler(this.cmdFeatureOpenMenu_Click);
            this.cmdFeatureditRead.ContextMenuStrip = this.contextMenuStrip1;
            this.cmdFeatureditRead.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmdFeatureditRead.UseVisualStyleBackColor = true;
            this.cmdFeatureditRead.Click += new System.EventHandler(this.cmdFeatureditRead_Click);
            this.cmdRemove.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmdRemove.Enabled = false;
            this.cmdRemove.UseVisualStyleBackColor = true;
            this.cmdRemove.Click += new System.EventHandler(this.cmdRemove_Click);
            this.lblError.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblError.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.panStartups.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.panStartups.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.panStartups.Controls.Add(this.listView);
            this.panStartups.Name = "panStartups";
            this.panStartups.Size = new System.Drawing.Size(1635, 881);
            this.htmlLabel2.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.htmlLabel2.AutoSize = true;
            this.htmlLabel2.Click += new System.EventHandler(this.htmlLabel2_Click);
            this.htmlLabel2.Cursor = System.Windows.Forms.Cursors.Default;
            this.htmlLabel2.MinimumSize = new System.Drawing.Size(0, 50);
            this.htmlLabel2.Padding = new System.Windows.Forms.Padding(8, 10, 0, 0);
            this.htmlLabel2.BaseStylesheet = ".pt { margin: 8px; color: rgb(112, 112, 112); }";
            this.htmlLabel2.IsContextMenuEnabled = false;
            this.htmlLabel2.IsSelectionEnabled = false;
            this.htmlLabel2.TabStop = false;
            this.panProcesses.Controls.Add(this.panStartups);
            this.listView.VScrollBar.updateScrollBar();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panStartups.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        #pragma warning restore IDE1006
    }

    partial class ctlFeature_Startups
    {
        /// <summary>
        /// Handles control's visible state changes.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Event args.</param>
        private void message_VisibleChanged(object sender, EventArgs e)
        {
            int countdetections = 0;
            // Every item is scanned, so an empty list leaves the count at 0 and disables removal.
            foreach (Reason.rsUICtls.BaseControls.ListViewItem item in this.listView.Items)
                if (item.ItemState == Reason.rsUICtls.ListViewItemStates.Detection)
                    countdetections++;
            cmdRemove.Enabled = countdetections > 0;
        }

        /// <summary>
        /// Manages the items.
        /// </summary>
        private void ManageItems()
        {
            // Stops at the first Detection item and enables removal without refreshing the list.
            foreach (rsUICtls.BaseControls.ListViewItem item in listView.Items)
                if (item.ItemState == Reason.rsUICtls.ListViewItemStates.Detection)
                    try
                    {
                        cmdRemove.Enabled = true;
                        return;
                    }
                    catch
                    {
                        listView.RefreshItems();
                        cmdRemove.Enabled = true;
                        return;
                    }
            // Reached only when no item is in the Detection state, including an empty list.
            listView.RefreshItems();
            cmdRemove.Enabled = false;
        }

        /// <summary>
        /// <inheritdoc cref="Refresh(bool)"/>
        /// </summary>
        public override void Refresh()
        {
            Refresh(true);
        }

        /// <summary>
        /// Refreshes the item list.
        /// </summary>
        /// <param name="checkStates">Check item's states?</param>
        public virtual void Refresh(bool checkStates)
        {
            // Outside elevated mode, the StoreRefreshed flag is cleared on every refresh.
            if (!Program.ElevatedMode)
                StoreRefreshed = false;
            SetProgress(0);
            if (checkStates)
            {
                // Copies the ASEP collection, so the loop bound stays fixed while it runs.
                List<string> ASEPs = new List<string>(ASEPUtils.ASEPs);
                // Loops twice over the ASEPs; the first half and the second half map the index to
                // a percentage differently.
                for (int i = 0; i < ASEPs.Count * 2; i++)
                    if (i < ASEPs.Count)
                    {
                        int asepindex = i;
                        // First pass divides by twice the count: with 4 ASEPs, i = 0..3 gives 0,
                        // 12, 25 and 37.
                        SetProgress((int)(asepindex / (double)(ASEPs.Count * 2) * 100));
                    }
                    else
                    {
                        int asepindex = i - (ASEPs.Count);
                        // Second pass restarts the index at 0 and divides by the plain count: with
                        // 4 ASEPs it gives 0, 25, 50 and 75.
                        SetProgress((int)(asepindex / (double)ASEPs.Count * 100));
                    }
            }
            ManageItems();
        }

        /// <summary>
        /// Gets the overview.
        /// </summary>
        /// <param name="ASEP">ASEP to get the overview of.</param>
        private void GetOverview(string ASEP)
        {
            // Builds the label from a localized prefix, then the ASEP's display name from
            // getASEPName, then an ellipsis.
            lblProgress.Text = $"{LanguageManager.GetString(StringResources.Loader_176, StringResources.Loader_175)} {ASEPs.getASEPName(ASEP)}...";
        }
    }
}
