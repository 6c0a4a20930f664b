/*
 * A settings page for language, screen transitions and icon animation, built as a Windows Forms
 * user control. The constructor builds the controls, restyles and relabels them, fills the
 * language list, then calls loadSettings to show the stored values. The Load event sets didload.
 * Only after that do the change handlers write settings through Settings.setSetting and call
 * Program.x3u6xl5TqJ. A language change is handed to a thread-pool worker, which marshals one call
 * back to the UI thread through the parent form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Reason.rsEngine;
using Reason.rsUI.Managers;
using Reason.rsUI.Properties;
using Reason.rsUICtls;

namespace Reason.rsUI.Features {
	public class ctlFeature_Settings_Appearance : UserControl {
		/// <summary>
		/// Stays false until the Load event. While it is false, every change handler does nothing.
		/// This is what stops loadSettings, which runs inside the constructor, from writing values
		/// back when it sets the selected index and the Checked states.
		/// </summary>
		bool didload = false;

		private System.ComponentModel.IContainer components;
		private Reason.rsUICtls.BaseControls.Panel panel1;
		private Reason.rsUICtls.BaseControls.ComboBox cmbLanguage;
		private System.Windows.Forms.Label lblLanguageHeader;
		private Reason.rsUICtls.BaseControls.Panel panel2;
		private Reason.rsUICtls.BaseControls.RadioButton rdoTransitionsNever;
		private Reason.rsUICtls.BaseControls.RadioButton rdoTransitionsAlways;
		private Reason.rsUICtls.BaseControls.RadioButton rdoTransitionsResources;
		private System.Windows.Forms.Label lblTransitionsHeader;
		private System.Windows.Forms.Label lblIconsHeader;
		private Reason.rsUICtls.BaseControls.CheckBox ckIconsAnimate;
		private Reason.rsUICtls.BaseControls.Panel panel5;
		private Reason.rsUICtls.BaseControls.Panel panel4;
		private Reason.rsUICtls.BaseControls.Panel panel3;
		private Reason.rsUICtls.BaseControls.Panel panelHeader;
		private System.Windows.Forms.Label lblHeader;
		private Reason.rsUICtls.CommonControls.Help help;

		/// <summary>
		/// Pairs a shown text with the language code kept in Value. The handlers cast SelectedItem
		/// back to this type to read Value, so every item added to cmbLanguage must be one of
		/// these.
		/// </summary>
		public class ComboBoxItem {
			public string Text {
				get;
				set;
			}

			public string Value {
				get;
				set;
			}

			public ComboBoxItem( string text, string value ) {
				Text = text;
				Value = value;
			}

			public override string ToString() {
				return Text;
			}
		}

		public ctlFeature_Settings_Appearance() {
			// Any failure during setup is logged rather than thrown, so the control is still
			// created. Its labels or items may then be only partly set.
			try {
				InitializeComponent();
				DoubleBuffered = true;

				#region Configure control language

				// Replaces the designer's placeholder fonts, colours and texts. The texts come
				// from LanguageManager.zd94RQp3kH, keyed by a section and an entry.
				lblHeader.Font = ResourceManager.Font_Default_Header;
				lblHeader.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
				lblHeader.Text = LanguageManager.zd94RQp3kH( "settings_appearance", "feature_title" );
				lblLanguageHeader.Font = ResourceManager.Font_Default_Plus1_Semibold;
				lblLanguageHeader.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
				lblLanguageHeader.Text = LanguageManager.zd94RQp3kH( "settings_appearance", "group_language" );
				cmbLanguage.Font = ResourceManager.Font_Default;
				cmbLanguage.ForeColor = ColorTable.ColorFaceOnWhiteDefault;

				cmbLanguage.Items.Clear();
				// The first item is always present, with an empty code. The other items are added
				// only when ConfigurationManager.EnableLanguages is true.
				cmbLanguage.Items.Add( new ComboBoxItem( LanguageManager.zd94RQp3kH( "global", "system_default" ), "" ) );
				if( ConfigurationManager.EnableLanguages ) {
					cmbLanguage.Items.Add( new ComboBoxItem( LanguageManager.zd94RQp3kH( "language_en", "language_title" ), "en" ) );
					cmbLanguage.Items.Add( new ComboBoxItem( LanguageManager.zd94RQp3kH( "language_bg", "language_title" ), "bg" ) );
					cmbLanguage.Items.Add( new ComboBoxItem( LanguageManager.zd94RQp3kH( "language_de", "language_title" ), "de" ) );
					cmbLanguage.Items.Add( new ComboBoxItem( LanguageManager.zd94RQp3kH( "language_el", "language_title" ), "el" ) );
					cmbLanguage.Items.Add( new ComboBoxItem( LanguageManager.zd94RQp3kH( "language_es", "language_title" ), "es" ) );
					cmbLanguage.Items.Add( new ComboBoxItem( LanguageManager.zd94RQp3kH( "language_fr", "language_title" ), "fr" ) );
					cmbLanguage.Items.Add( new ComboBoxItem( LanguageManager.zd94RQp3kH( "language_it", "language_title" ), "it" ) );
					cmbLanguage.Items.Add( new ComboBoxItem( LanguageManager.zd94RQp3kH( "language_pt", "language_title" ), "pt" ) );
					cmbLanguage.Items.Add( new ComboBoxItem( LanguageManager.zd94RQp3kH( "language_dk", "language_title" ), "dk" ) );
				}
				// When languages are enabled there are ten items (one plus nine), so all of them
				// fit in the drop-down at a limit of 12.
				cmbLanguage.MaxDropDownItems = 12;

				lblTransitionsHeader.Font = ResourceManager.Font_Default_Plus1_Semibold;
				lblTransitionsHeader.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
				lblTransitionsHeader.Text = LanguageManager.zd94RQp3kH( "settings_appearance", "group_transisitons" );
				rdoTransitionsResources.Font = ResourceManager.Font_Default;
				rdoTransitionsResources.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
				rdoTransitionsResources.Text = LanguageManager.zd94RQp3kH( "settings_appearance", "transisitons_type_resources" );
				rdoTransitionsAlways.Font = ResourceManager.Font_Default;
				rdoTransitionsAlways.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
				rdoTransitionsAlways.Text = LanguageManager.zd94RQp3kH( "settings_appearance", "transisitons_type_always" );
				rdoTransitionsNever.Font = ResourceManager.Font_Default;
				rdoTransitionsNever.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
				rdoTransitionsNever.Text = LanguageManager.zd94RQp3kH( "settings_appearance", "transisitons_type_never" );
				lblIconsHeader.Font = ResourceManager.Font_Default_Plus1_Semibold;
				lblIconsHeader.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
				lblIconsHeader.Text = LanguageManager.zd94RQp3kH( "settings_appearance", "group_icons" );
				ckIconsAnimate.Font = ResourceManager.Font_Default;
				ckIconsAnimate.ForeColor = ColorTable.ColorFaceOnWhiteDefault;
				ckIconsAnimate.setImage( Resources.check );
				ckIconsAnimate.Text = LanguageManager.zd94RQp3kH( "settings_appearance", "transisitons_type_icons_animated" );
				#endregion

				// Runs last because it searches the items added above for the current language.
				loadSettings();
			} catch( Exception ex ) {
				LogManager.logError( "Reason.rsUI", "Features", "ctlFeature_Settings_Appearance", "Constructor", ex );
			}
		}

		#region Value
		private void loadSettings() {
			try {
				// Matching ignores case, so a current language of "DE" selects the item whose
				// Value is "de". If nothing matches, SelectedIndex is left unchanged.
				for( int i=0; i<cmbLanguage.Items.Count; i++ ) {
					if( ((ComboBoxItem)cmbLanguage.Items[i]).Value.ToLower().Equals( LanguageManager.CurrentLanguage.ToLower() ) ) {
						cmbLanguage.SelectedIndex = i;
						break;
					}
				}

				string value = Settings.getSettingString( "form:layout:transitions" );

				// The stored strings "off" and "on" map to Never and Always. Any other value,
				// including none at all, selects Resources.
				if( value == "off" ) {
					rdoTransitionsNever.Checked = true;
				} else if( value == "on" ) {
					rdoTransitionsAlways.Checked = true;
				} else {
					rdoTransitionsResources.Checked = true;
				}

				// Only the exact string "off" clears the box. "OFF", a missing value or any other
				// string leaves it checked.
				ckIconsAnimate.Checked = ( ( Settings.getSettingString( "form:layout:animated-icons" ) == "off" ) ? ( false ) : ( true ) );
			} catch( Exception ex ) {
				LogManager.logError( "Reason.rsUI", "Features", "ctlFeature_Settings_Appearance", "Constructor->loadSettings", ex );
			}
		}

		private void ctlFeature_Settings_Appearance_Load( object sender, EventArgs e ) {
			didload = true;
		}
		#endregion

		#region Value change
		private void cmbLanguage_SelectedIndexChanged( object sender, EventArgs e ) {
			try {
				if( didload ) {
					// The language code comes from the selected ComboBoxItem. Choosing the
					// language that is already current returns early, so nothing is queued.
					string newlanguage = (string)((ComboBoxItem)cmbLanguage.SelectedItem).Value;

					if( newlanguage.ToLower().Equals( LanguageManager.CurrentLanguage.ToLower() ) ) {
						return;
					}
					// The work runs on a pool thread. The call to Program.psq6DFJ2Qx goes through
					// form.Invoke so that it runs on the UI thread. The other Program calls run on
					// the pool thread, and failures there are logged by the inner catch.
					ThreadPool.QueueUserWorkItem( ( ignoredState ) => {
						try {
							LanguageManager.hrw4gph5lx( newlanguage );

							Form form = this.ParentForm;
							form.Invoke( (MethodInvoker)delegate {
								Program.psq6DFJ2Qx();
							} );
							Program.RVm6MRmv44( frmMain.Features.Settings_Appearance, null, true );

							Program.x3u6xl5TqJ( LanguageManager.zd94RQp3kH( "notify", "settings_applied" ), 3000 );
						} catch( Exception ex ) {
							LogManager.logError( "Reason.rsUI", "Features", "ctlFeature_Settings_Appearance", "Constructor->cmbLanguage_SelectedIndexChanged->sub1", ex );
						}
					} );
				}
			} catch( Exception ex ) {
				LogManager.logError( "Reason.rsUI", "Features", "ctlFeature_Settings_Appearance", "Constructor->cmbLanguage_SelectedIndexChanged", ex );
			}
		}

		/// <summary>
		/// Each of the three radio handlers writes its own value: "on" here, "resources" and "off"
		/// in the other two. These are the values loadSettings reads back.
		/// </summary>
		private void rdoTransitionsAlways_CheckedChanged( object sender, EventArgs e ) {
			try {
				if( didload ) {
					Settings.setSetting( "form:layout:transitions", "on" );

					Program.x3u6xl5TqJ( LanguageManager.zd94RQp3kH( "notify", "settings_applied" ), 3000 );
				}
			} catch( Exception ex ) {
				LogManager.logError( "Reason.rsUI", "Features", "ctlFeature_Settings_Appearance", "Constructor->rdoTransitionsAlways_CheckedChanged", ex );
			}
		}

		private void rdoTransitionsResources_CheckedChanged( object sender, EventArgs e ) {
			try {
				if( didload ) {
					Settings.setSetting( "form:layout:transitions", "resources" );

					Program.x3u6xl5TqJ( LanguageManager.zd94RQp3kH( "notify", "settings_applied" ), 3000 );
				}
			} catch( Exception ex ) {
				LogManager.logError( "Reason.rsUI", "Features", "ctlFeature_Settings_Appearance", "Constructor->rdoTransitionsResources_CheckedChanged", ex );
			}
		}

		private void rdoTransitionsNever_CheckedChanged( object sender, EventArgs e ) {
			try {
				if( didload ) {
					Settings.setSetting( "form:layout:transitions", "off" );

					Program.x3u6xl5TqJ( LanguageManager.zd94RQp3kH( "notify", "settings_applied" ), 3000 );
				}
			} catch( Exception ex ) {
				LogManager.logError( "Reason.rsUI", "Features", "ctlFeature_Settings_Appearance", "Constructor->rdoTransitionsNever_CheckedChanged", ex );
			}
		}

		/// <summary>
		/// Writes "on" or "off" to match the box. loadSettings treats only "off" as unchecked.
		/// </summary>
		private void ckIconsAnimate_CheckedChanged( object sender, EventArgs e ) {
			try {
				if( didload ) {
					Settings.setSetting( "form:layout:animated-icons", ( ( ckIconsAnimate.Checked ) ? ( "on" ) : ( "off" ) ) );
					Program.x3u6xl5TqJ( LanguageManager.zd94RQp3kH( "notify", "settings_applied" ), 3000 );
				}
			} catch( Exception ex ) {
				LogManager.logError( "Reason.rsUI", "Features", "ctlFeature_Settings_Appearance", "Constructor->ckIconsAnimate_CheckedChanged", ex );
			}
		}
		#endregion
		#region General
		/// <summary>
		/// Passes the panel's Graphics and width to Common.wL8pf9WQrs. Errors are dropped so that
		/// painting never throws.
		/// </summary>
		private void panel1_Paint( object sender, PaintEventArgs e ) {
			try {
				Common.wL8pf9WQrs( e.Graphics, panel1.Width );
			} catch {
			}
		}

		/// <summary>
		/// Releases the designer component container and then the base control.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if( components != null ) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Opens help for this page through HelpManager, with the parent form as owner, a title and
		/// a link. Failures are logged.
		/// </summary>
		private void help_Click( object sender, EventArgs e ) {
			try {
				HelpManager.ShowHelp( this.ParentForm, "Appearance settings", "https://blog.vendor.example/2012/07/appearance-settings/" );
			} catch( Exception ex ) {
				LogManager.logError( "Reason.rsUI", "Features", "ctlFeature_Settings_Appearance", "Constructor->help_Click", ex );
			}
		}

		#endregion
		#region Designer
		/// <summary>
		/// Designer layout. Top-docked panels stack in the reverse of the order they are added. So
		/// panelHeader, added last, sits at the top, followed by panel3, panel4 and panel5, as
		/// their Y locations of 20, 60, 142 and 279 show. The 20 comes from panel1's top padding.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( ctlFeature_Settings_Appearance ) );
			this.panel1 = new Reason.rsUICtls.BaseControls.Panel();
			this.panel5 = new Reason.rsUICtls.BaseControls.Panel();
			this.lblIconsHeader = new System.Windows.Forms.Label();
			this.ckIconsAnimate = new Reason.rsUICtls.BaseControls.CheckBox();
			this.panel4 = new Reason.rsUICtls.BaseControls.Panel();
			this.lblTransitionsHeader = new System.Windows.Forms.Label();
			this.panel2 = new Reason.rsUICtls.BaseControls.Panel();
			this.rdoTransitionsNever = new Reason.rsUICtls.BaseControls.RadioButton();
			this.rdoTransitionsAlways = new Reason.rsUICtls.BaseControls.RadioButton();
			this.rdoTransitionsResources = new Reason.rsUICtls.BaseControls.RadioButton();
			this.panel3 = new Reason.rsUICtls.BaseControls.Panel();
			this.lblLanguageHeader = new System.Windows.Forms.Label();
			this.cmbLanguage = new Reason.rsUICtls.BaseControls.ComboBox();
			this.panelHeader = new Reason.rsUICtls.BaseControls.Panel();
			this.help = new Reason.rsUICtls.CommonControls.Help();
			this.lblHeader = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.panel5.SuspendLayout();
			this.panel4.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panelHeader.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.AutoScroll = true;
			this.panel1.Controls.Add( this.panel5 );
			this.panel1.Controls.Add( this.panel4 );
			this.panel1.Controls.Add( this.panel3 );
			this.panel1.Controls.Add( this.panelHeader );
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point( 0, 0 );
			this.panel1.Name = "panel1";
			this.panel1.Padding = new System.Windows.Forms.Padding( 23, 20, 23, 0 );
			this.panel1.Size = new System.Drawing.Size( 610, 738 );
			this.panel1.TabIndex = 17;
			this.panel1.Paint += new System.Windows.Forms.PaintEventHandler( this.panel1_Paint );
			// 
			// panel5
			// 
			this.panel5.Controls.Add( this.lblIconsHeader );
			this.panel5.Controls.Add( this.ckIconsAnimate );
			this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel5.Location = new System.Drawing.Point( 23, 279 );
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size( 564, 90 );
			this.panel5.TabIndex = 29;
			// 
			// lblIconsHeader
			// 
			this.lblIconsHeader.AutoSize = true;
			this.lblIconsHeader.Font = new System.Drawing.Font( "Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.lblIconsHeader.Location = new System.Drawing.Point( 3, 10 );
			this.lblIconsHeader.Name = "lblIconsHeader";
			this.lblIconsHeader.Size = new System.Drawing.Size( 101, 15 );
			this.lblIconsHeader.TabIndex = 25;
			this.lblIconsHeader.Text = "group_icons";
			// 
			// ckIconsAnimate
			// 
			this.ckIconsAnimate.AutoSize = true;
			this.ckIconsAnimate.Location = new System.Drawing.Point( 6, 34 );
			this.ckIconsAnimate.Name = "ckIconsAnimate";
			this.ckIconsAnimate.Size = new System.Drawing.Size( 288, 17 );
			this.ckIconsAnimate.TabIndex = 26;
			this.ckIconsAnimate.Text = "Animate icons";
			this.ckIconsAnimate.UseVisualStyleBackColor = true;
			this.ckIconsAnimate.CheckedChanged += new System.EventHandler( this.ckIconsAnimate_CheckedChanged );
			// 
			// panel4
			// 
			this.panel4.Controls.Add( this.lblTransitionsHeader );
			this.panel4.Controls.Add( this.panel2 );
			this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel4.Location = new System.Drawing.Point( 23, 142 );
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size( 564, 137 );
			this.panel4.TabIndex = 28;
			// 
			// lblTransitionsHeader
			// 
			this.lblTransitionsHeader.AutoSize = true;
			this.lblTransitionsHeader.Font = new System.Drawing.Font( "Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.lblTransitionsHeader.Location = new System.Drawing.Point( 3, 10 );
			this.lblTransitionsHeader.Name = "lblTransitionsHeader";
			this.lblTransitionsHeader.Size = new System.Drawing.Size( 201, 15 );
			this.lblTransitionsHeader.TabIndex = 23;
			this.lblTransitionsHeader.Text = "group_transisitons";
			// 
			// panel2
			// 
			this.panel2.Controls.Add( this.rdoTransitionsNever );
			this.panel2.Controls.Add( this.rdoTransitionsAlways );
			this.panel2.Controls.Add( this.rdoTransitionsResources );
			this.panel2.Location = new System.Drawing.Point( 6, 33 );
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size( 434, 79 );
			this.panel2.TabIndex = 24;
			// 
			// rdoTransitionsNever
			// 
			this.rdoTransitionsNever.AutoSize = true;
			this.rdoTransitionsNever.Location = new System.Drawing.Point( 0, 49 );
			this.rdoTransitionsNever.Name = "rdoTransitionsNever";
			this.rdoTransitionsNever.Size = new System.Drawing.Size( 74, 17 );
			this.rdoTransitionsNever.TabIndex = 2;
			this.rdoTransitionsNever.Text = "transisitons_type_never";
			this.rdoTransitionsNever.UseVisualStyleBackColor = true;
			this.rdoTransitionsNever.CheckedChanged += new System.EventHandler( this.rdoTransitionsNever_CheckedChanged );
			// 
			// rdoTransitionsAlways
			// 
			this.rdoTransitionsAlways.AutoSize = true;
			this.rdoTransitionsAlways.Location = new System.Drawing.Point( 0, 26 );
			this.rdoTransitionsAlways.Name = "rdoTransitionsAlways";
			this.rdoTransitionsAlways.Size = new System.Drawing.Size( 78, 17 );
			this.rdoTransitionsAlways.TabIndex = 1;
			this.rdoTransitionsAlways.Text = "transisitons_type_always";
			this.rdoTransitionsAlways.UseVisualStyleBackColor = true;
			this.rdoTransitionsAlways.CheckedChanged += new System.EventHandler( this.rdoTransitionsAlways_CheckedChanged );
			// 
			// rdoTransitionsResources
			// 
			this.rdoTransitionsResources.AutoSize = true;
			this.rdoTransitionsResources.Location = new System.Drawing.Point( 0, 3 );
			this.rdoTransitionsResources.Name = "rdoTransitionsResources";
			this.rdoTransitionsResources.Size = new System.Drawing.Size( 145, 17 );
			this.rdoTransitionsResources.TabIndex = 0;
			this.rdoTransitionsResources.Text = "Depending on resources";
			this.rdoTransitionsResources.UseVisualStyleBackColor = true;
			this.rdoTransitionsResources.CheckedChanged += new System.EventHandler( this.rdoTransitionsResources_CheckedChanged );
			// 
			// panel3
			// 
			this.panel3.Controls.Add( this.lblLanguageHeader );
			this.panel3.Controls.Add( this.cmbLanguage );
			this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel3.Location = new System.Drawing.Point( 23, 60 );
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size( 564, 82 );
			this.panel3.TabIndex = 27;
			// 
			// lblLanguageHeader
			// 
			this.lblLanguageHeader.AutoSize = true;
			this.lblLanguageHeader.Font = new System.Drawing.Font( "Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.lblLanguageHeader.Location = new System.Drawing.Point( 3, 10 );
			this.lblLanguageHeader.Name = "lblLanguageHeader";
			this.lblLanguageHeader.Size = new System.Drawing.Size( 115, 15 );
			this.lblLanguageHeader.TabIndex = 19;
			this.lblLanguageHeader.Text = "Language";
			// 
			// cmbLanguage
			// 
			this.cmbLanguage.BackColor = System.Drawing.Color.White;
			this.cmbLanguage.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbLanguage.FormattingEnabled = true;
			this.cmbLanguage.Location = new System.Drawing.Point( 6, 34 );
			this.cmbLanguage.Name = "cmbLanguage";
			this.cmbLanguage.Size = new System.Drawing.Size( 240, 21 );
			this.cmbLanguage.TabIndex = 20;
			this.cmbLanguage.SelectedIndexChanged += new System.EventHandler( this.cmbLanguage_SelectedIndexChanged );
			// 
			// panelHeader
			// 
			this.panelHeader.Controls.Add( this.help );
			this.panelHeader.Controls.Add( this.lblHeader );
			this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelHeader.Location = new System.Drawing.Point( 23, 20 );
			this.panelHeader.Name = "panelHeader";
			this.panelHeader.Size = new System.Drawing.Size( 564, 40 );
			this.panelHeader.TabIndex = 51;
			// 
			// help
			// 
			this.help.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.help.BackColor = System.Drawing.Color.White;
			this.help.BackgroundImage = ( (System.Drawing.Image)( resources.GetObject( "help.BackgroundImage" ) ) );
			this.help.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.help.Location = new System.Drawing.Point( 536, 0 );
			this.help.Name = "help";
			this.help.Size = new System.Drawing.Size( 28, 28 );
			this.help.TabIndex = 53;
			this.help.Click += new System.EventHandler( this.help_Click );
			// 
			// lblHeader
			// 
			this.lblHeader.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblHeader.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.lblHeader.Location = new System.Drawing.Point( 0, 0 );
			this.lblHeader.Margin = new System.Windows.Forms.Padding( 0 );
			this.lblHeader.Name = "lblHeader";
			this.lblHeader.Size = new System.Drawing.Size( 564, 40 );
			this.lblHeader.TabIndex = 51;
			this.lblHeader.Text = "feature_title";
			// 
			// ctlFeature_Settings_Appearance
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add( this.panel1 );
			this.Name = "ctlFeature_Settings_Appearance";
			this.Size = new System.Drawing.Size( 610, 738 );
			this.Load += new System.EventHandler( this.ctlFeature_Settings_Appearance_Load );
			this.panel1.ResumeLayout( false );
			this.panel5.ResumeLayout( false );
			this.panel5.PerformLayout();
			this.panel4.ResumeLayout( false );
			this.panel4.PerformLayout();
			this.panel2.ResumeLayout( false );
			this.panel2.PerformLayout();
			this.panel3.ResumeLayout( false );
			this.panel3.PerformLayout();
			this.panelHeader.ResumeLayout( false );
			this.ResumeLayout( false );
		}
		#endregion
	}
}
