/*
 * Shows a prompt when a newer version is reported by Updater and offers three choices: update now,
 * update later, or ignore that version. The Ignore choice is hidden when the update is mandatory.
 * Choosing Update builds an Updater, subscribes to its Start, ProgressUpdate and Complete events,
 * and then starts the download. Those handlers use Invoke to run on the progress bar's owning
 * thread, where they size and advance the bar from the Updater's counters. Choosing Later or
 * Ignore opens the Synchronise form, and this form closes when that form closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using com.ralletro.sw.elmelin.data;
using com.ralletro.sw.elmelin.app;
using com.ralletro.sw.elmelin.app.Controls;
using com.ralletro.sw.elmelin.app.Code;
using com.ralletro.sw.elmelin.app.Extentions;
using com.ralletro.sw.elmelin.gateway;
using com.ralletro.sw.elmelin.app.Constants;
using System.Diagnostics;
using System.IO;
using H1xSDK;
using InTheHand.Net.Sockets;
using InTheHand.Net;

namespace com.ralletro.sw.elmelin.app
{
    public class UpdateCheck : QuateVoForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblHeading;
        private System.Windows.Forms.ProgressBar pbDownload;
        private System.Windows.Forms.Label lblUpdateVersion;
        private System.Windows.Forms.Label lblSpacer2;
        private System.Windows.Forms.Label lblInstructions;
        private System.Windows.Forms.Panel pnlUpdate;
        private System.Windows.Forms.Label lblUpdate;
        private System.Windows.Forms.Label lblUpdateSpacer;
        private System.Windows.Forms.PictureBox picUpdate;
        private System.Windows.Forms.Panel pnlLater;
        private System.Windows.Forms.Label lblLater;
        private System.Windows.Forms.Label lblLaterSpacer;
        private System.Windows.Forms.PictureBox picLater;
        private System.Windows.Forms.Panel pnlIngore;
        private System.Windows.Forms.Label lblIgnore;
        private System.Windows.Forms.Label lblIgnoreSpacer;
        private System.Windows.Forms.PictureBox picIgnore;
        private System.Windows.Forms.Label lblUpdateDivider;
        private System.Windows.Forms.Label lblLaterDivider;
        private System.Windows.Forms.Label lblIgnoreDivider;

        /// <summary>
        /// Kept so that its Closed event can close this form.
        /// </summary>
        Synchronise startForm;
        /// <summary>
        /// Assigned only in UpdateApp. SetProgressMax and UpdateProgressValue read it, so those two
        /// must not run before an update has started.
        /// </summary>
        private Updater _upd;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpdateCheck));
            this.lblHeading = new System.Windows.Forms.Label();
            this.pbDownload = new System.Windows.Forms.ProgressBar();
            this.lblUpdateVersion = new System.Windows.Forms.Label();
            this.lblSpacer2 = new System.Windows.Forms.Label();
            this.lblInstructions = new System.Windows.Forms.Label();
            this.pnlUpdate = new System.Windows.Forms.Panel();
            this.lblUpdate = new System.Windows.Forms.Label();
            this.lblUpdateSpacer = new System.Windows.Forms.Label();
            this.picUpdate = new System.Windows.Forms.PictureBox();
            this.lblUpdateDivider = new System.Windows.Forms.Label();
            this.pnlLater = new System.Windows.Forms.Panel();
            this.lblLater = new System.Windows.Forms.Label();
            this.lblLaterSpacer = new System.Windows.Forms.Label();
            this.picLater = new System.Windows.Forms.PictureBox();
            this.lblLaterDivider = new System.Windows.Forms.Label();
            this.pnlIngore = new System.Windows.Forms.Panel();
            this.lblIgnore = new System.Windows.Forms.Label();
            this.lblIgnoreSpacer = new System.Windows.Forms.Label();
            this.picIgnore = new System.Windows.Forms.PictureBox();
            this.lblIgnoreDivider = new System.Windows.Forms.Label();
            this.pnlUpdate.SuspendLayout();
            this.pnlLater.SuspendLayout();
            this.pnlIngore.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblHeading
            // 
            this.lblHeading.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblHeading.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblHeading.Location = new System.Drawing.Point(0, 30);
            this.lblHeading.Name = "lblHeading";
            this.lblHeading.Size = new System.Drawing.Size(240, 33);
            this.lblHeading.Text = "A QuateVo software update is available";
            this.lblHeading.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // pbDownload
            // 
            this.pbDownload.Dock = System.Windows.Forms.DockStyle.Top;
            this.pbDownload.Location = new System.Drawing.Point(0, 63);
            this.pbDownload.Name = "pbDownload";
            this.pbDownload.Size = new System.Drawing.Size(240, 20);
            // 
            // lblUpdateVersion
            // 
            this.lblUpdateVersion.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblUpdateVersion.Location = new System.Drawing.Point(0, 274);
            this.lblUpdateVersion.Name = "lblUpdateVersion";
            this.lblUpdateVersion.Size = new System.Drawing.Size(240, 20);
            this.lblUpdateVersion.Text = "Update Version:";
            // 
            // lblSpacer2
            // 
            this.lblSpacer2.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblSpacer2.Location = new System.Drawing.Point(0, 83);
            this.lblSpacer2.Name = "lblSpacer2";
            this.lblSpacer2.Size = new System.Drawing.Size(240, 5);
            // 
            // lblInstructions
            // 
            this.lblInstructions.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblInstructions.Location = new System.Drawing.Point(0, 88);
            this.lblInstructions.Name = "lblInstructions";
            this.lblInstructions.Size = new System.Drawing.Size(240, 65);
            // 
            // pnlUpdate
            // 
            this.pnlUpdate.Controls.Add(this.lblUpdate);
            this.pnlUpdate.Controls.Add(this.lblUpdateSpacer);
            this.pnlUpdate.Controls.Add(this.picUpdate);
            this.pnlUpdate.Controls.Add(this.lblUpdateDivider);
            this.pnlUpdate.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlUpdate.Location = new System.Drawing.Point(0, 153);
            this.pnlUpdate.Name = "pnlUpdate";
            this.pnlUpdate.Size = new System.Drawing.Size(240, 41);
            // 
            // lblUpdate
            // 
            this.lblUpdate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblUpdate.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lblUpdate.Location = new System.Drawing.Point(40, 10);
            this.lblUpdate.Name = "lblUpdate";
            this.lblUpdate.Size = new System.Drawing.Size(200, 30);
            this.lblUpdate.Text = " Update";
            // 
            // lblUpdateSpacer
            // 
            this.lblUpdateSpacer.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblUpdateSpacer.Location = new System.Drawing.Point(40, 0);
            this.lblUpdateSpacer.Name = "lblUpdateSpacer";
            this.lblUpdateSpacer.Size = new System.Drawing.Size(200, 10);
            // 
            // picUpdate
            // 
            this.picUpdate.Dock = System.Windows.Forms.DockStyle.Left;
            this.picUpdate.Image = ((System.Drawing.Image)(resources.GetObject("picUpdate.Image")));
            this.picUpdate.Location = new System.Drawing.Point(0, 0);
            this.picUpdate.Name = "picUpdate";
            this.picUpdate.Size = new System.Drawing.Size(40, 40);
            this.picUpdate.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picUpdate.Click += new System.EventHandler(this.picUpdate_Click);
            // 
            // lblUpdateDivider
            // 
            this.lblUpdateDivider.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblUpdateDivider.Location = new System.Drawing.Point(0, 40);
            this.lblUpdateDivider.Name = "lblUpdateDivider";
            this.lblUpdateDivider.Size = new System.Drawing.Size(240, 1);
            // 
            // pnlLater
            // 
            this.pnlLater.Controls.Add(this.lblLater);
            this.pnlLater.Controls.Add(this.lblLaterSpacer);
            this.pnlLater.Controls.Add(this.picLater);
            this.pnlLater.Controls.Add(this.lblLaterDivider);
            this.pnlLater.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlLater.Location = new System.Drawing.Point(0, 194);
            this.pnlLater.Name = "pnlLater";
            this.pnlLater.Size = new System.Drawing.Size(240, 40);
            // 
            // lblLater
            // 
            this.lblLater.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLater.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lblLater.Location = new System.Drawing.Point(40, 10);
            this.lblLater.Name = "lblLater";
            this.lblLater.Size = new System.Drawing.Size(200, 29);
            this.lblLater.Text = " Later";
            // 
            // lblLaterSpacer
            // 
            this.lblLaterSpacer.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblLaterSpacer.Location = new System.Drawing.Point(40, 0);
            this.lblLaterSpacer.Name = "lblLaterSpacer";
            this.lblLaterSpacer.Size = new System.Drawing.Size(200, 10);
            // 
            // picLater
            // 
            this.picLater.Dock = System.Windows.Forms.DockStyle.Left;
            this.picLater.Image = ((System.Drawing.Image)(resources.GetObject("picLater.Image")));
            this.picLater.Location = new System.Drawing.Point(0, 0);
            this.picLater.Name = "picLater";
            this.picLater.Size = new System.Drawing.Size(40, 39);
            this.picLater.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picLater.Click += new System.EventHandler(this.picLater_Click);
            // 
            // lblLaterDivider
            // 
            this.lblLaterDivider.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblLaterDivider.Location = new System.Drawing.Point(0, 39);
            this.lblLaterDivider.Name = "lblLaterDivider";
            this.lblLaterDivider.Size = new System.Drawing.Size(240, 1);
            // 
            // pnlIngore
            // 
            this.pnlIngore.Controls.Add(this.lblIgnore);
            this.pnlIngore.Controls.Add(this.lblIgnoreSpacer);
            this.pnlIngore.Controls.Add(this.picIgnore);
            this.pnlIngore.Controls.Add(this.lblIgnoreDivider);
            this.pnlIngore.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlIngore.Location = new System.Drawing.Point(0, 234);
            this.pnlIngore.Name = "pnlIngore";
            this.pnlIngore.Size = new System.Drawing.Size(240, 40);
            // 
            // lblIgnore
            // 
            this.lblIgnore.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblIgnore.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lblIgnore.Location = new System.Drawing.Point(40, 10);
            this.lblIgnore.Name = "lblIgnore";
            this.lblIgnore.Size = new System.Drawing.Size(200, 29);
            this.lblIgnore.Text = " Ignore";
            // 
            // lblIgnoreSpacer
            // 
            this.lblIgnoreSpacer.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblIgnoreSpacer.Location = new System.Drawing.Point(40, 0);
            this.lblIgnoreSpacer.Name = "lblIgnoreSpacer";
            this.lblIgnoreSpacer.Size = new System.Drawing.Size(200, 10);
            // 
            // picIgnore
            // 
            this.picIgnore.Dock = System.Windows.Forms.DockStyle.Left;
            this.picIgnore.Image = ((System.Drawing.Image)(resources.GetObject("picIgnore.Image")));
            this.picIgnore.Location = new System.Drawing.Point(0, 0);
            this.picIgnore.Name = "picIgnore";
            this.picIgnore.Size = new System.Drawing.Size(40, 39);
            this.picIgnore.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picIgnore.Click += new System.EventHandler(this.picIgnore_Click);
            // 
            // lblIgnoreDivider
            // 
            this.lblIgnoreDivider.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblIgnoreDivider.Location = new System.Drawing.Point(0, 39);
            this.lblIgnoreDivider.Name = "lblIgnoreDivider";
            this.lblIgnoreDivider.Size = new System.Drawing.Size(240, 1);
            // 
            // UpdateCheck
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.ControlBox = false;
            this.Controls.Add(this.pnlIngore);
            this.Controls.Add(this.pnlLater);
            this.Controls.Add(this.pnlUpdate);
            this.Controls.Add(this.lblInstructions);
            this.Controls.Add(this.lblSpacer2);
            this.Controls.Add(this.lblUpdateVersion);
            this.Controls.Add(this.pbDownload);
            this.Controls.Add(this.lblHeading);
            this.Name = "UpdateCheck";
            this.Text = APP_NAME;
            this.Controls.SetChildIndex(this.lblHeading, 0);
            this.Controls.SetChildIndex(this.pbDownload, 0);
            this.Controls.SetChildIndex(this.lblUpdateVersion, 0);
            this.Controls.SetChildIndex(this.lblSpacer2, 0);
            this.Controls.SetChildIndex(this.lblInstructions, 0);
            this.Controls.SetChildIndex(this.pnlUpdate, 0);
            this.Controls.SetChildIndex(this.pnlLater, 0);
            this.Controls.SetChildIndex(this.pnlIngore, 0);
            this.pnlUpdate.ResumeLayout(false);
            this.pnlLater.ResumeLayout(false);
            this.pnlIngore.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public UpdateCheck()
        {
            InitializeComponent();
            this.SetupScreen();
        }

        private void picUpdate_Click(object sender, EventArgs e)
        {
            this.UpdateApp();
        }

        private void picLater_Click(object sender, EventArgs e)
        {
            this.OpenMainApplication();
        }

        private void picIgnore_Click(object sender, EventArgs e)
        {
            // Stores the server's version as the one to ignore in the default settings, then
            // continues as for Later.
            SettingsData.Default().IgnoreVersion = Updater.ServerVersion;
            this.OpenMainApplication();
        }

        private void startForm_Closed(object sender, EventArgs e)
        {
            // Ties this form's lifetime to the Synchronise form: closing that form closes this one
            // too.
            this.Close();
        }

        private void _upd_ProgressUpdate(object sender, EventArgs e)
        {
            // Invoke is synchronous, so the Updater's event waits until UpdateProgressValue has
            // run on the thread that owns pbDownload.
            pbDownload.Invoke(new EventHandler(UpdateProgressValue));
        }

        private void _upd_Start(object sender, EventArgs e)
        {
            pbDownload.Invoke(new EventHandler(SetProgressMax));
        }

        private void _upd_Complete(object sender, EventArgs e)
        {
            // Launches the external updater from the application's current directory with no
            // arguments before this form is closed.
            Process.Start(Path.Combine(Updater.GetCurrentDirectory(), "RalvenorUpdater.exe"), null);
            Invoke(new EventHandler(CloseApp));
        }

        private void SetupScreen()
        {
            lblIgnore.BackColor = Colour.PaleBlue;
            lblIgnoreSpacer.BackColor = Colour.PaleBlue;
            lblLater.BackColor = Colour.PaleBlue;
            lblLaterSpacer.BackColor = Colour.PaleBlue;
            lblUpdate.BackColor = Colour.PaleBlue;
            lblUpdateSpacer.BackColor = Colour.PaleBlue;

            lblIgnoreDivider.BackColor = Colour.LightGrey;
            lblLaterDivider.BackColor = Colour.LightGrey;
            lblUpdateDivider.BackColor = Colour.LightGrey;

            this.ResetText();
            // When the update is mandatory, only the Update and Later panels remain visible.
            pnlIngore.Visible = !Updater.MandatoryUpdate;
        }

        private void OpenMainApplication()
        {
            startForm = FormHelper.OpenForm<Synchronise>(false);
            startForm.Show();
            startForm.Closed += new System.EventHandler(this.startForm_Closed);
        }

        /// <summary>
        /// Called from SetupScreen. It fills every caption with localised text, and the
        /// instructions wording depends on MandatoryUpdate.
        /// </summary>
        protected override void ResetText()
        {
            base.ResetText();

            lblHeading.Text = this.GetLocalisedText("UpdateAvailable_lblHeadering");
            if (!Updater.MandatoryUpdate)
            {
                // Environment.NewLine is passed as placeholder {0}, so the localised text controls
                // where line breaks go.
                lblInstructions.Text = string.Format(this.GetLocalisedText("UpdateAvailable_lblInstructoins_Optional"), Environment.NewLine);
            }
            else
            {
                lblInstructions.Text = string.Format(this.GetLocalisedText("UpdateAvailable_lblInstructoins_Mandatory"), Environment.NewLine);
            }
            lblUpdate.Text = this.GetLocalisedText("UpdateAvailable_lblUpdate");
            lblIgnore.Text = this.GetLocalisedText("UpdateAvailable_lblIgnore");
            lblLater.Text = this.GetLocalisedText("UpdateAvailable_lblLater");
            // Placeholder {0} receives Updater.ServerVersion.
            lblUpdateVersion.Text = string.Format(this.GetLocalisedText("UpdateAvailable_lblUpdateVersion"), Updater.ServerVersion);
        }

        private void UpdateApp()
        {
            SettingsData.RemoveDefaultInstance();

            // The wait cursor is set here and nothing in this class resets it.
            Cursor.Current = Cursors.WaitCursor;

            _upd = new Updater();
            // All three handlers are attached before UpdateApplication is called, so no early
            // Start or ProgressUpdate event goes unhandled.
            _upd.Start += new System.EventHandler(this._upd_Start);
            _upd.ProgressUpdate += new System.EventHandler(this._upd_ProgressUpdate);
            _upd.Complete += new System.EventHandler(this._upd_Complete);
            _upd.UpdateApplication();
        }

        public void SetProgressMax(object sender, EventArgs e)
        {
            // Progress values are measured against DownloadSize. A ProgressBar throws if Value is
            // set outside Minimum..Maximum. For example, with a DownloadSize of 500, a Progress of
            // 600 would fail in UpdateProgressValue.
            pbDownload.Maximum = _upd.DownloadSize;
            // DoEvents processes pending window messages so the bar repaints while the download
            // continues.
            Application.DoEvents();
        }

        public void UpdateProgressValue(object sender, EventArgs e)
        {
            pbDownload.Value = _upd.Progress;
            Application.DoEvents();
        }

        public void CloseApp(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
