namespace com.ralletro.sw.elmelin.app
{
    partial class NumericTest
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NumericTest));
            this.txtResult = new System.Windows.Forms.TextBox();
            this.pnlMultiResults = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.vsbMultiResult = new System.Windows.Forms.VScrollBar();
            this.lpMultiResults = new com.ralletro.sw.elmelin.app.Controls.ListPanel();
            this.lblResult = new System.Windows.Forms.Label();
            this.probeCountdown = new com.ralletro.sw.elmelin.app.UserControls.ProbeCountdown();
            this.npInput = new com.ralletro.sw.elmelin.app.UserControls.NumberPad();
            this.pnlNumberEntry = new System.Windows.Forms.Panel();
            this.lblSpacer = new System.Windows.Forms.Label();
            this.picAdd = new System.Windows.Forms.PictureBox();
            this.timer1 = new System.Windows.Forms.Timer();
            this.pnlMultiResults.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pnlNumberEntry.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtResult
            // 
            this.txtResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtResult.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.txtResult.Location = new System.Drawing.Point(0, 2);
            this.txtResult.Name = "txtResult";
            this.txtResult.Size = new System.Drawing.Size(205, 29);
            this.txtResult.TabIndex = 2;
            // 
            // pnlMultiResults
            // 
            this.pnlMultiResults.Controls.Add(this.panel2);
            this.pnlMultiResults.Controls.Add(this.lblResult);
            this.pnlMultiResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMultiResults.Location = new System.Drawing.Point(0, 65);
            this.pnlMultiResults.Name = "pnlMultiResults";
            this.pnlMultiResults.Size = new System.Drawing.Size(240, 27);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.vsbMultiResult);
            this.panel2.Controls.Add(this.lpMultiResults);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(240, 7);
            // 
            // vsbMultiResult
            // 
            this.vsbMultiResult.Dock = System.Windows.Forms.DockStyle.Right;
            this.vsbMultiResult.LargeChange = 1;
            this.vsbMultiResult.Location = new System.Drawing.Point(205, 0);
            this.vsbMultiResult.Maximum = 0;
            this.vsbMultiResult.Name = "vsbMultiResult";
            this.vsbMultiResult.Size = new System.Drawing.Size(35, 7);
            this.vsbMultiResult.TabIndex = 0;
            this.vsbMultiResult.ValueChanged += new System.EventHandler(this.vsbMultiResult_ValueChanged);
            // 
            // lpMultiResults
            // 
            this.lpMultiResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lpMultiResults.ItemHeight = 50;
            this.lpMultiResults.Location = new System.Drawing.Point(0, 0);
            this.lpMultiResults.Name = "lpMultiResults";
            this.lpMultiResults.Size = new System.Drawing.Size(240, 7);
            // 
            // lblResult
            // 
            this.lblResult.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblResult.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblResult.Location = new System.Drawing.Point(0, 7);
            this.lblResult.Name = "lblResult";
            this.lblResult.Size = new System.Drawing.Size(240, 20);
            this.lblResult.Text = "Aggregate Result: ";
            // 
            // probeCountdown
            // 
            this.probeCountdown.BackColor = System.Drawing.Color.White;
            this.probeCountdown.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.probeCountdown.Location = new System.Drawing.Point(0, 127);
            this.probeCountdown.Name = "probeCountdown";
            this.probeCountdown.Size = new System.Drawing.Size(240, 67);
            this.probeCountdown.TabIndex = 4;
            this.probeCountdown.CaptureResult += new System.EventHandler(this.probe_captureResult);
            // 
            // npInput
            // 
            this.npInput.BackColor = System.Drawing.Color.White;
            this.npInput.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.npInput.Location = new System.Drawing.Point(0, 194);
            this.npInput.Name = "npInput";
            this.npInput.Size = new System.Drawing.Size(240, 100);
            this.npInput.TabIndex = 4;
            this.npInput.ClearClick += new System.EventHandler(this.npInput_ClearClick);
            this.npInput.KeypadClick += new System.EventHandler<com.ralletro.sw.elmelin.app.UserControls.KeypadClickEventArgs>(this.npInput_KeypadClick);
            // 
            // pnlNumberEntry
            // 
            this.pnlNumberEntry.Controls.Add(this.txtResult);
            this.pnlNumberEntry.Controls.Add(this.lblSpacer);
            this.pnlNumberEntry.Controls.Add(this.picAdd);
            this.pnlNumberEntry.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlNumberEntry.Location = new System.Drawing.Point(0, 92);
            this.pnlNumberEntry.Name = "pnlNumberEntry";
            this.pnlNumberEntry.Size = new System.Drawing.Size(240, 35);
            // 
            // lblSpacer
            // 
            this.lblSpacer.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblSpacer.Location = new System.Drawing.Point(0, 0);
            this.lblSpacer.Name = "lblSpacer";
            this.lblSpacer.Size = new System.Drawing.Size(205, 2);
            // 
            // picAdd
            // 
            this.picAdd.Dock = System.Windows.Forms.DockStyle.Right;
            this.picAdd.Image = ((System.Drawing.Image)(resources.GetObject("picAdd.Image")));
            this.picAdd.Location = new System.Drawing.Point(205, 0);
            this.picAdd.Name = "picAdd";
            this.picAdd.Size = new System.Drawing.Size(35, 35);
            this.picAdd.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picAdd.Click += new System.EventHandler(this.picAdd_Click);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // NumericTest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.ControlBox = false;
            this.Controls.Add(this.pnlMultiResults);
            this.Controls.Add(this.pnlNumberEntry);
            this.Controls.Add(this.probeCountdown);
            this.Controls.Add(this.npInput);
            this.DisplayDescriptionButton = true;
            this.DisplayNoteButton = true;
            this.Name = "NumericTest";
            this.Text = APP_NAME;
            this.Controls.SetChildIndex(this.npInput, 0);
            this.Controls.SetChildIndex(this.probeCountdown, 0);
            this.Controls.SetChildIndex(this.pnlNumberEntry, 0);
            this.Controls.SetChildIndex(this.pnlMultiResults, 0);
            this.pnlMultiResults.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.pnlNumberEntry.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TextBox txtResult;
        private System.Windows.Forms.Panel pnlMultiResults;
        private com.ralletro.sw.elmelin.app.UserControls.ProbeCountdown probeCountdown;
        private com.ralletro.sw.elmelin.app.UserControls.NumberPad npInput;
        private System.Windows.Forms.Label lblResult;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.VScrollBar vsbMultiResult;
        private System.Windows.Forms.Panel pnlNumberEntry;
        private System.Windows.Forms.PictureBox picAdd;
        private System.Windows.Forms.Label lblSpacer;
        private com.ralletro.sw.elmelin.app.Controls.ListPanel lpMultiResults;
        private System.Windows.Forms.Timer timer1;
    }
}
