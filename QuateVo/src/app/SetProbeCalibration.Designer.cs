using System.Windows.Forms;
using com.ralletro.sw.elmelin.app.UserControls;
using System.Drawing;
namespace com.ralletro.sw.elmelin.app
{
    partial class SetProbeCalibration
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Label uncalibrated_lbl;
        private TextBox uncalibVal_txt;
        private NumberPad numberPad1;
        private TextBox offset_txt;
        private Label offset_lbl;
        private Panel panel1;
        private Panel panel2;
        private Label calibrated_lbl;
        private TextBox calibVal_txt;
        private Panel panel3;
        private Label probeInfo_lbl;
        private System.Windows.Forms.Timer timer1;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.uncalibrated_lbl = new System.Windows.Forms.Label();
            this.uncalibVal_txt = new System.Windows.Forms.TextBox();
            this.numberPad1 = new com.ralletro.sw.elmelin.app.UserControls.NumberPad();
            this.offset_lbl = new System.Windows.Forms.Label();
            this.offset_txt = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.calibrated_lbl = new System.Windows.Forms.Label();
            this.calibVal_txt = new System.Windows.Forms.TextBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.probeInfo_lbl = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // uncalibrated_lbl
            // 
            this.uncalibrated_lbl.Dock = System.Windows.Forms.DockStyle.Left;
            this.uncalibrated_lbl.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.uncalibrated_lbl.Location = new System.Drawing.Point(0, 0);
            this.uncalibrated_lbl.Name = "uncalibrated_lbl";
            this.uncalibrated_lbl.Size = new System.Drawing.Size(183, 31);
            this.uncalibrated_lbl.Text = "Uncalibrated Value";
            // 
            // uncalibVal_txt
            // 
            this.uncalibVal_txt.Dock = System.Windows.Forms.DockStyle.Right;
            this.uncalibVal_txt.Enabled = false;
            this.uncalibVal_txt.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.uncalibVal_txt.Location = new System.Drawing.Point(189, 0);
            this.uncalibVal_txt.Name = "uncalibVal_txt";
            this.uncalibVal_txt.Size = new System.Drawing.Size(51, 26);
            this.uncalibVal_txt.TabIndex = 7;
            // 
            // numberPad1
            // 
            this.numberPad1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(238)))), ((int)(((byte)(247)))));
            this.numberPad1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.numberPad1.Location = new System.Drawing.Point(0, 198);
            this.numberPad1.Name = "numberPad1";
            this.numberPad1.Size = new System.Drawing.Size(240, 96);
            this.numberPad1.TabIndex = 8;
            this.numberPad1.ClearClick += new System.EventHandler(this.npInput_ClearClick);
            this.numberPad1.KeypadClick += new System.EventHandler<com.ralletro.sw.elmelin.app.UserControls.KeypadClickEventArgs>(this.npInput_KeypadClick);
            // 
            // offset_lbl
            // 
            this.offset_lbl.Dock = System.Windows.Forms.DockStyle.Top;
            this.offset_lbl.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.offset_lbl.Location = new System.Drawing.Point(0, 0);
            this.offset_lbl.Name = "offset_lbl";
            this.offset_lbl.Size = new System.Drawing.Size(240, 20);
            this.offset_lbl.Text = "Offset";
            // 
            // offset_txt
            // 
            this.offset_txt.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.offset_txt.Enabled = false;
            this.offset_txt.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.offset_txt.Location = new System.Drawing.Point(0, 22);
            this.offset_txt.Name = "offset_txt";
            this.offset_txt.Size = new System.Drawing.Size(240, 26);
            this.offset_txt.TabIndex = 7;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.uncalibrated_lbl);
            this.panel1.Controls.Add(this.uncalibVal_txt);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 30);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 31);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.calibrated_lbl);
            this.panel2.Controls.Add(this.calibVal_txt);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 61);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(240, 31);
            // 
            // calibrated_lbl
            // 
            this.calibrated_lbl.Dock = System.Windows.Forms.DockStyle.Left;
            this.calibrated_lbl.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.calibrated_lbl.Location = new System.Drawing.Point(0, 0);
            this.calibrated_lbl.Name = "calibrated_lbl";
            this.calibrated_lbl.Size = new System.Drawing.Size(183, 31);
            this.calibrated_lbl.Text = "Calibrated Value";
            // 
            // calibVal_txt
            // 
            this.calibVal_txt.Dock = System.Windows.Forms.DockStyle.Right;
            this.calibVal_txt.Enabled = false;
            this.calibVal_txt.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.calibVal_txt.Location = new System.Drawing.Point(189, 0);
            this.calibVal_txt.Name = "calibVal_txt";
            this.calibVal_txt.Size = new System.Drawing.Size(51, 26);
            this.calibVal_txt.TabIndex = 7;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.offset_txt);
            this.panel3.Controls.Add(this.offset_lbl);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 150);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(240, 48);
            // 
            // probeInfo_lbl
            // 
            this.probeInfo_lbl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.probeInfo_lbl.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.probeInfo_lbl.ForeColor = System.Drawing.Color.Chocolate;
            this.probeInfo_lbl.Location = new System.Drawing.Point(0, 130);
            this.probeInfo_lbl.Name = "probeInfo_lbl";
            this.probeInfo_lbl.Size = new System.Drawing.Size(240, 20);
            this.probeInfo_lbl.Text = "Probe Not Detected";
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // SetProbeCalibration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.ControlBox = false;
            this.Controls.Add(this.probeInfo_lbl);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.numberPad1);
            this.Name = "SetProbeCalibration";
            this.Text = APP_NAME;
            this.Controls.SetChildIndex(this.numberPad1, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.panel2, 0);
            this.Controls.SetChildIndex(this.panel3, 0);
            this.Controls.SetChildIndex(this.probeInfo_lbl, 0);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
