/*
 * Draws and toggles one startup-entry row inside a parent ASEPSection. OnBackPaint renders the
 * whole row by hand from oASEPObject and from the isdisabling/isenabling flags. OnBackMouseUp
 * flips the row between collapsed and expanded, unless a disable or enable is in progress. Expand
 * and DisplayMore do the resizing: each resets the row height, adds or removes the HTML details
 * label, and asks the parent to reposition its help message at this row's Top. Any exception in
 * painting is swallowed, while the other methods log theirs.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32.TaskScheduler;
using Reason.rsEngine;
using Reason.rsEngine.Utilities;
using Reason.rsUICtls;
using Reason.rsUICtls.HtmlRenderer;

namespace Reason.rsUI
{
	internal partial class ASEP : UserControl
	{
		// Event wired when painting the background
		[MethodImpl(MethodImplOptions.NoInlining)]
		void OnBackPaint(object a, PaintEventArgs f)
		{
			try
			{
				// Painting has no base background fill here, so text and icon are drawn directly
				// onto whatever the control already shows.
				f.Graphics.TextRenderingHint=System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
				Rectangle bounds=new Rectangle(0, 0, this.Width, this.Height);
				
				// Fill rect for deletions
				if (this.isdisabling || this.isenabling)
				{
					// A light grey fill marks the row as in the middle of a disable or enable
					// transition.
					using (Brush br=new SolidBrush(Color.FromArgb(240, 240, 240)))
						f.Graphics.FillRectangle(br, bounds);
				}
				
				bool last=false;
				// The separator is drawn only when this row is not the parent's last child
				// control. Parent is cast to ASEPSection, so a different parent type throws, and
				// the outer catch then skips the rest of the paint.
				if (((ASEPSection)this.Parent).Controls.IndexOf(this)==this.Parent.Controls.Count-1)
					last=true;
				
				// Draw separator?
				if (!last)
				{
					using (Pen p=new Pen(ColorTable.ColorSeparatorDefault, 1.0f))
						f.Graphics.DrawLine(p, bounds.Left+15, bounds.Height-1, bounds.Width-5, bounds.Height-1);
				}
				
				f.Graphics.SmoothingMode=SmoothingMode.HighQuality;
				f.Graphics.PixelOffsetMode=System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
				
				// Draw the icon
				try
				{
					if (this.icon!=null)
					{
						// Deleted entries get a grayscale copy of the icon at half opacity, so the
						// stored icon itself is left unchanged.
						if (oASEPObject.State==ASEPObject.States.Deleted)
						{
							Bitmap disabled=Reason.rsUICtls.Utils.imageProcessUtils.ImageProcessor.ChangeOpacity(Reason.rsUICtls.Utils.imageProcessUtils.ImageProcessor.ConvertToGrayScale(new Bitmap(icon)), 0.5f);
							f.Graphics.DrawImage(disabled, new Rectangle(18, 13, 32, 32));
						}
						else
						{
							f.Graphics.DrawImage(this.icon, new Rectangle(18, 13, 32, 32));
						}
					}
				}
				catch
				{
					// Clearing the icon means later paints skip icon drawing, unless the
					// task-scheduler fallback below sets a replacement.
					this.icon=null;
					
					// Fall back to the task scheduler icon
					try
					{
						if (this.oASEPObject.ASEP == ASEPReader.ASEP_TASKS)
						{
							this.icon=Properties.Resources.TaskScheduler;
							f.Graphics.DrawImage(this.icon, new Rectangle(18, 13, 32, 32));
						}
					}
					catch
					{
					}
				}
				
				// Get beginning
				int startX=63;

				// Draw the text
				using (SolidBrush brush=new SolidBrush(ColorTable.ColorFaceOnWhiteDefault))
				using (SolidBrush subbrush=new SolidBrush(ColorTable.ColorFaceOnWhiteLight))
				using (StringFormat format=new StringFormat())
				{
					format.Alignment=StringAlignment.Near;
					format.LineAlignment=StringAlignment.Center;
					format.FormatFlags=StringFormatFlags.NoWrap;
					format.Trimming=StringTrimming.EllipsisCharacter;
					// The MD5 hash is appended only when it is non-empty, and the header turns
					// bold while the row is expanded. The text box starts at x 63 and is Width-235
					// wide, so a 600-pixel row gets 365 pixels of text, trimmed with an ellipsis.
					f.Graphics.DrawString(Header+(StringUtils.StringLength(oASEPObject.Hash)>0 ? @" (MD5sum: "+oASEPObject.Hash+@")" : ""), IsExpanded ? ((ASEPSection)this.Parent).Bold : this.Font, (oASEPObject.State==ASEPObject.States.Disabled || oASEPObject.State==ASEPObject.States.Detected || oASEPObject.State==ASEPObject.States.Deleted) ? subbrush : brush, new Rectangle(startX, 13, this.Width-235, 16), format);
		
						
					// Outside a transition, the second line appears only for Restored entries.
					// During a transition, it shows a localized message chosen by the registry
					// hive in Data2 and by the entry type.
					if (!(this.isdisabling || this.isenabling))
					{
						if (oASEPObject.State==ASEPObject.States.Restored)
							f.Graphics.DrawString(SubHeader, this.Font, subbrush, new Rectangle(startX, 30, this.Width-235, 16), format);
					}
					else
					{
						if (this.isdisabling)
						{
							// Entries under HKEY_USERS are matched case-insensitively and get the
							// "before login" message first, ahead of the task check.
							if (this.oASEPObject.Data2.StartsWith("HKEY_USERS", StringComparison.InvariantCultureIgnoreCase))
								f.Graphics.DrawString(Program.oResourceManager.GetString("Lang_ScanReport_ASEPs_Disabling_DisableBeforeLogin"), this.Font, subbrush, new Rectangle(startX, 30, this.Width-235, 16), format);
							else
								if (this.oASEPObject.ASEP == ASEPReader.ASEP_TASKS)
									f.Graphics.DrawString(Program.oResourceManager.GetString("Lang_ScanReport_ASEPs_Disabling_DisableAll"), this.Font, subbrush, new Rectangle(startX, 30, this.Width-235, 16), format);
								else
									f.Graphics.DrawString(Program.oResourceManager.GetString("Lang_ScanReport_ASEPs_Disabling_Rollback"), this.Font, subbrush, new Rectangle(startX, 30, this.Width-235, 16), format);
						}
						else
						{
							if (this.isenabling)
							{
								// This is the same hive test as in the disabling branch, done here
								// by lowercasing instead.
								if (this.oASEPObject.Data2.ToLower().StartsWith("hkey_users"))
								{
									f.Graphics.DrawString(Program.oResourceManager.GetString("Lang_ScanReport_ASEPs_Enabling_EnableAfterLogin"), this.Font, subbrush, new Rectangle(startX, 30, this.Width-235, 16), format);
								}
								else
								{
									f.Graphics.DrawString(Program.oResourceManager.GetString("Lang_ScanReport_ASEPs_Enabling_Restore"), this.Font, subbrush, new Rectangle(startX, 30, this.Width-235, 16), format);
								}
							}
						}
					}
				}
							
				// Draw the risk percentage
				using (GraphicsPath riskPath=GraphicUtils.CreateRoundedRectanglePath(new Rectangle(bounds.Width-160, 26, 100, 8), 8, GraphicUtils.Corners.TopLeft | GraphicUtils.Corners.TopRight | GraphicUtils.Corners.BottomLeft | GraphicUtils.Corners.BottomRight))
				using (SolidBrush risk=new SolidBrush(ColorTable.ColorRiskBarBack))
					f.Graphics.FillPath(risk, riskPath);
					
				// The track is a fixed 100 pixels wide and the fill is RiskPercent pixels, so 40
				// fills 40 of the 100. Values of 2 or less draw no fill, leaving only the empty
				// track.
				if (oASEPObject.RiskPercent>2)
				{
					using (GraphicsPath riskPath=GraphicUtils.CreateRoundedRectanglePath(new Rectangle(bounds.Width-160, 26, oASEPObject.RiskPercent, 8), 8, GraphicUtils.Corners.TopLeft | GraphicUtils.Corners.TopRight | GraphicUtils.Corners.BottomLeft | GraphicUtils.Corners.BottomRight))
					using (SolidBrush risk=new SolidBrush(ColorTable.ColorRiskBar))
						f.Graphics.FillPath(risk, riskPath);
				}
			}
			catch
			{
			}
		}
		
		// Handle the MouseUp event
		[MethodImpl(MethodImplOptions.NoInlining)]
		void OnBackMouseUp(object a, MouseEventArgs f)
		{
			try
			{
				// Clicks are ignored while a disable or enable is pending, so the row cannot
				// resize mid-transition.
				if (isdisabling)
					return;
				
				if (isenabling)
					return;
				
				// Despite its name, Expand collapses the row, so a click toggles between the two
				// states.
				if (this.IsExpanded)
					this.Expand();
				else
					this.DisplayMore();
			}
			catch(Exception e)
			{
				LogManager.logError(@"UI\ASEP.cs", @"Toggle", e.Message, "", e);
			}
		}
			
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void Expand()
		{
			try
			{
				this.SuspendLayout();
				// The row returns to its collapsed height before the details label is removed.
				this.Height=this.HeightCollapsed;
				this.IsExpanded=false;
					
				if (this.htmlDetails!=null)
				{
					// The link handler is detached before disposal, and the field is nulled so
					// that DisplayMore builds a fresh label next time.
					this.htmlDetails.LinkClicked -= new EventHandler<rsUICtls.HtmlRenderer.Core.Entities.HtmlLinkClickedEventArgs>(HtmlRenderer_LinkClicked);
					this.htmlDetails.Visible=false;
					this.htmlDetails.Dispose();
					this.htmlDetails=null;
				}

				((ASEPSection)this.Parent).PositionHelpMessage(this.Top);

				this.ResumeLayout(false);
				this.PerformLayout();
			}
			catch(Exception e)
			{
				LogManager.logError(@"UI\ASEP.cs", @"Expand", e.Message, "", e);
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void DisplayMore()
		{
			try
			{
				// While the details are built, the wait cursor is shown. It is reset only at the
				// end of the success path.
				this.Cursor=Cursors.WaitCursor;
				this.SuspendLayout();
				
				// Create html control
				if (this.htmlDetails==null)
				{
					this.htmlDetails=new HtmlLabel();
					this.htmlDetails.BackColor=Color.FromArgb(255, 255, 255);
					
					// The label sits under the header at x 63 and is 80 pixels narrower than the
					// row. Its height can only vary between 20 and the initial 50 pixels.
					this.htmlDetails.Location=new Point(63, 55);
					this.htmlDetails.Size=new Size(this.Width-80, 50);
					this.htmlDetails.AutoSizeHeightOnly=true;
					this.htmlDetails.MaximumSize=this.htmlDetails.Size;
					this.htmlDetails.MinimumSize=new Size(this.Width-80, 20);
					this.htmlDetails.Anchor=AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
					this.htmlDetails.AutoSize=false;
					this.htmlDetails.AutoScroll=false;
					this.htmlDetails.Cursor=Cursors.Default;
					this.htmlDetails.Visible=false;
					
					this.htmlDetails.LinkClicked += new EventHandler<rsUICtls.HtmlRenderer.Core.Entities.HtmlLinkClickedEventArgs>(HtmlRenderer_LinkClicked);
					
					this.Controls.Add(this.htmlDetails);
				}
				
				// The HTML is built only once and cached in htmlDetailsContent, which survives a
				// collapse, so re-expanding reuses it.
				if (this.htmlDetailsContent.Length==0)
					this.BuildDetails();
				
				this.htmlDetails.Text=this.htmlDetailsContent;

				this.IsExpanded=true;
				
				// The row grows by the label's height plus a 30-pixel margin: a collapsed height
				// of 60 with a 50-pixel label gives 140.
				this.Height=this.HeightCollapsed + this.htmlDetails.Height+30;
				
				this.htmlDetails.Visible=true;
				
				((ASEPSection)this.Parent).PositionHelpMessage(this.Top);

				this.ResumeLayout(false);
				// RefreshDetails runs after layout resumes, once the new height and label are in
				// place.
				this.RefreshDetails();
				this.Cursor=Cursors.Default;
			}
			catch(Exception e)
			{
				LogManager.logError(@"UI\ASEP.cs", @"DisplayMore", e.Message, "", e);
			}
		}

	}
}
