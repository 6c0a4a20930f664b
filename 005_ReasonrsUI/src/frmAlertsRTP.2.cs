/*
 * Builds the dialog's layout: header labels, a scrolling list under column headings, and bottom
 * buttons.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Reason.rsUI.BaseControls;

namespace Reason.rsUI
{
    internal partial class frmAlertsRTP : frmBase
    {
        /// <summary>
        /// Layout stays suspended until every control is configured, then resumes once.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelMain = new rsUICtls.BaseControls.Panel();
            this.panelAlertRTPs = new rsUICtls.BaseControls.Panel();
            this.panelListOuter = new rsUICtls.BaseControls.Panel();
            this.panelListInner = new rsUICtls.BaseControls.Panel();
            this.panelListHeader = new rsUICtls.BaseControls.Panel();
            this.lblListHeaderRisk = new System.Windows.Forms.Label();
            this.lblListHeaderAction = new System.Windows.Forms.Label();
            this.pictHeader = new rsUICtls.BaseControls.PictureBox();
            this.lblHeader = new System.Windows.Forms.Label();
            this.lblSubHeader = new System.Windows.Forms.Label();
            this.panelBottom = new rsUICtls.BaseControls.Panel();
            this.pictLogo = new rsUICtls.BaseControls.PictureBox();
            this.cmdCancel = new rsUICtls.BaseControls.Button();
            this.cmdApply = new rsUICtls.BaseControls.Button();
            this.lblListHeaderName = new System.Windows.Forms.Label();
            this.panelMain.SuspendLayout();
            this.panelListOuter.SuspendLayout();
            this.panelListInner.SuspendLayout();
            this.panelListHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictHeader)).BeginInit();
            this.panelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.panelListOuter);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelMain.Location = new System.Drawing.Point(6, 83);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(553, 235);
            this.panelMain.TabIndex = 2;
            // 
            // panelAlertRTPs
            // 
            this.panelAlertRTPs.AutoScroll = true;
            this.panelAlertRTPs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelAlertRTPs.Location = new System.Drawing.Point(0, 50);
            this.panelAlertRTPs.Margin = new System.Windows.Forms.Padding(0);
            this.panelAlertRTPs.Name = "panelAlertRTPs";
            this.panelAlertRTPs.Size = new System.Drawing.Size(553, 185);
            this.panelAlertRTPs.TabIndex = 4;
            // 
            // panelListOuter
            // 
            this.panelListOuter.BackColor = System.Drawing.Color.White;
            this.panelListOuter.Controls.Add(this.panelListInner);
            this.panelListOuter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelListOuter.Location = new System.Drawing.Point(0, 0);
            this.panelListOuter.Name = "panelListOuter";
            this.panelListOuter.Size = new System.Drawing.Size(553, 235);
            this.panelListOuter.TabIndex = 0;
            // 
            // panelListInner
            // 
            this.panelListInner.BackColor = System.Drawing.Color.White;
            this.panelListInner.Controls.Add(this.panelAlertRTPs);
            this.panelListInner.Controls.Add(this.panelListHeader);
            this.panelListInner.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelListInner.Location = new System.Drawing.Point(0, 0);
            this.panelListInner.Name = "panelListInner";
            this.panelListInner.Size = new System.Drawing.Size(553, 235);
            this.panelListInner.TabIndex = 1;
            // 
            // panelListHeader
            // 
            this.panelListHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(236)))), ((int)(((byte)(233)))));
            this.panelListHeader.Controls.Add(this.lblListHeaderAction);
            this.panelListHeader.Controls.Add(this.lblListHeaderRisk);
            this.panelListHeader.Controls.Add(this.lblListHeaderName);
            this.panelListHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelListHeader.Location = new System.Drawing.Point(0, 0);
            this.panelListHeader.Name = "panelListHeader";
            this.panelListHeader.Size = new System.Drawing.Size(553, 50);
            this.panelListHeader.TabIndex = 3;
            this.panelListHeader.Paint += new System.Windows.Forms.PaintEventHandler(this.panelListHeader_Paint);
            // 
            // lblListHeaderRisk
            // 
            this.lblListHeaderRisk.AutoSize = true;
            this.lblListHeaderRisk.BackColor = System.Drawing.Color.Transparent;
            this.lblListHeaderRisk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(48)))), ((int)(((byte)(46)))));
            this.lblListHeaderRisk.Location = new System.Drawing.Point(291, 19);
            this.lblListHeaderRisk.Name = "lblListHeaderRisk";
            this.lblListHeaderRisk.Size = new System.Drawing.Size(32, 13);
            this.lblListHeaderRisk.TabIndex = 2;
            this.lblListHeaderRisk.Text = "RISK";
            // 
            // lblListHeaderAction
            // 
            this.lblListHeaderAction.BackColor = System.Drawing.Color.Transparent;
            this.lblListHeaderAction.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(48)))), ((int)(((byte)(46)))));
            this.lblListHeaderAction.Location = new System.Drawing.Point(338, 19);
            this.lblListHeaderAction.Name = "lblListHeaderAction";
            this.lblListHeaderAction.Size = new System.Drawing.Size(193, 13);
            this.lblListHeaderAction.TabIndex = 3;
            this.lblListHeaderAction.Text = "REAL TIME PROTECTION ACTION";
            this.lblListHeaderAction.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // pictHeader
            // 
            this.pictHeader.Image = global::Reason.rsUI.Properties.Resources.alert_rtp_header;
            this.pictHeader.Location = new System.Drawing.Point(29, 26);
            this.pictHeader.Name = "pictHeader";
            this.pictHeader.Size = new System.Drawing.Size(42, 46);
            this.pictHeader.TabIndex = 5;
            this.pictHeader.TabStop = false;
            this.pictHeader.MouseDown += new System.Windows.Forms.MouseEventHandler(this.header_MouseDown);
            // 
            // lblHeader
            // 
            this.lblHeader.AutoSize = true;
            this.lblHeader.BackColor = System.Drawing.Color.Transparent;
            this.lblHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(48)))), ((int)(((byte)(46)))));
            this.lblHeader.Location = new System.Drawing.Point(73, 27);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(107, 13);
            this.lblHeader.TabIndex = 3;
            this.lblHeader.Text = "DEFENSE FOR CHROME";
            this.lblHeader.MouseDown += new System.Windows.Forms.MouseEventHandler(this.header_MouseDown);
            // 
            // lblSubHeader
            // 
            this.lblSubHeader.AutoSize = true;
            this.lblSubHeader.BackColor = System.Drawing.Color.Transparent;
            this.lblSubHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(48)))), ((int)(((byte)(46)))));
            this.lblSubHeader.Location = new System.Drawing.Point(74, 47);
            this.lblSubHeader.Name = "lblSubHeader";
            this.lblSubHeader.Size = new System.Drawing.Size(234, 13);
            this.lblSubHeader.TabIndex = 4;
            this.lblSubHeader.Text = "DAILY REAL TIME PROCESS PROTECTION";
            this.lblSubHeader.MouseDown += new System.Windows.Forms.MouseEventHandler(this.header_MouseDown);
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.pictLogo);
            this.panelBottom.Controls.Add(this.cmdCancel);
            this.panelBottom.Controls.Add(this.cmdApply);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(6, 318);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(553, 80);
            this.panelBottom.TabIndex = 1;
            this.panelBottom.Paint += new System.Windows.Forms.PaintEventHandler(this.panelBottom_Paint);
            // 
            // pictLogo
            // 
            this.pictLogo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictLogo.BackColor = System.Drawing.Color.Transparent;
            this.pictLogo.Image = global::Reason.rsUI.Properties.Resources.logo;
            this.pictLogo.Location = new System.Drawing.Point(23, 22);
            this.pictLogo.Name = "pictLogo";
            this.pictLogo.Size = new System.Drawing.Size(128, 36);
            this.pictLogo.TabIndex = 14;
            this.pictLogo.TabStop = false;
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.cmdCancel.ForeColor = System.Drawing.Color.White;
            this.cmdCancel.Location = new System.Drawing.Point(312, 22);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(80, 34);
            this.cmdCancel.TabIndex = 8;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdApply
            // 
            this.cmdApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdApply.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(44)))), ((int)(((byte)(44)))));
            this.cmdApply.ForeColor = System.Drawing.Color.White;
            this.cmdApply.Location = new System.Drawing.Point(400, 22);
            this.cmdApply.Name = "cmdApply";
            this.cmdApply.Size = new System.Drawing.Size(130, 34);
            this.cmdApply.TabIndex = 7;
            this.cmdApply.Text = "Start Protection";
            this.cmdApply.Click += new System.EventHandler(this.cmdApply_Click);
            // 
            // lblListHeaderName
            // 
            this.lblListHeaderName.AutoSize = true;
            this.lblListHeaderName.BackColor = System.Drawing.Color.Transparent;
            this.lblListHeaderName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(48)))), ((int)(((byte)(46)))));
            this.lblListHeaderName.Location = new System.Drawing.Point(20, 19);
            this.lblListHeaderName.Name = "lblListHeaderName";
            this.lblListHeaderName.Size = new System.Drawing.Size(103, 13);
            this.lblListHeaderName.TabIndex = 1;
            this.lblListHeaderName.Text = "PROCESS NAME";
            // 
            // frmAlertsRTP
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(250)))), ((int)(((byte)(249)))));
            this.ClientSize = new System.Drawing.Size(560, 400);
            this.Controls.Add(this.pictHeader);
            this.Controls.Add(this.lblSubHeader);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.panelBottom);
            this.Margin = new System.Windows.Forms.Padding(6, 1, 1, 2);
            this.Name = "frmAlertsRTP";
            this.Text = "Alert Details";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(frmAlertsRTP_FormClosing);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmAlertsRTP_Paint);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Controls.SetChildIndex(this.panelBottom, 0);
            this.Controls.SetChildIndex(this.panelMain, 0);
            this.Controls.SetChildIndex(this.lblHeader, 0);
            this.Controls.SetChildIndex(this.lblSubHeader, 0);
            this.Controls.SetChildIndex(this.pictHeader, 0);
            this.panelMain.ResumeLayout(false);
            this.panelListOuter.ResumeLayout(false);
            this.panelListInner.ResumeLayout(false);
            this.panelListHeader.ResumeLayout(false);
            this.panelListHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictHeader)).EndInit();
            this.panelBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
