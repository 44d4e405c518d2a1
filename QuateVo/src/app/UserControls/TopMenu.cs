/*
 * Top bar that always adds a Settings button and a hidden red "Sy" sync button. It re-raises their
 * clicks as SettingsClick and SyncClick, with the menu as sender. DisplaySettings and
 * DisplaySyncWarning only toggle those buttons' visibility, and BackColor is pinned to
 * Colour.DarkBlue. Both properties read the button fields directly, so they depend on the
 * constructor having called AddDefaultButtons.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using com.ralletro.sw.elmelin.app.Constants;
using com.ralletro.sw.elmelin.app.Extentions;

namespace com.ralletro.sw.elmelin.app.UserControls
{
	public class TopMenu : MenuBar
	{
        private Button btnSettings;
        private Button btnSync;

		public TopMenu()
		{
			InitializeComponent();
            AddDefaultButtons();
		}

        public override Color BackColor
        {
            // The setter ignores the value, so every read returns Colour.DarkBlue, and AddButton
            // copies that colour onto each new button.
            get { return Colour.DarkBlue; }
            set { base.BackColor = Colour.DarkBlue; }
        }

        public bool DisplaySettings
        {
            get { return btnSettings.Visible; }
            set { btnSettings.Visible = value; }
        }

        public bool DisplaySyncWarning
        {
            get { return btnSync.Visible; }
            set { btnSync.Visible = value; }
        }

        // Event fires when the user presses the Settings button
        public event EventHandler SettingsClick;

        private void OnSettingsClick(EventArgs e)
        {
            // The null check is needed because an event with no subscribers is null, and invoking
            // it would throw NullReferenceException.
            if (SettingsClick != null)
                SettingsClick(this, e);
        }

        public event EventHandler SyncClick;

        private void OnSyncClick(EventArgs e)
        {
            if (SyncClick != null)
                SyncClick(this, e);
        }

        private void AddDefaultButtons()
        {
            // Left aligned items were being added in reverse so we added them in reverse order to appear correctly
            btnSync = AddButton("Sy", DockStyle.Left, 0);
            // These settings override the 60-pixel width and the bar colours that AddButton
            // applied.
            btnSync.Width = 30;
            btnSync.BackColor = Colour.BrightRed;
            btnSync.ForeColor = Color.White;
            btnSync.Visible = false;
            btnSync.Click += new EventHandler(btnSync_Click);

            btnSettings = AddButton(this.GetLocalisedText("Standard_Settings"), DockStyle.Left, 0);
            btnSettings.Click += new EventHandler(btnSettings_Click);
        }

        /// <summary>
        /// It is declared without override, so it hides the inherited ResetText, and only callers
        /// holding a TopMenu reference reach it. The null check covers calls made before
        /// AddDefaultButtons has run, and the sync button keeps its fixed text.
        /// </summary>
        public void ResetText()
        {
            if (btnSettings != null)
                btnSettings.Text = this.GetLocalisedText("Standard_Settings");
        }

        private void btnSettings_Click(object sender, EventArgs e)
        {
            OnSettingsClick(EventArgs.Empty);
        }

        private void btnSync_Click(object sender, EventArgs e)
        {
            OnSyncClick(EventArgs.Empty);
        }
        
        #region Designer

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.SuspendLayout();
            // 
            // TopMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "TopMenu";
            this.Size = new System.Drawing.Size(240, 30);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
