using System;

namespace com.ralletro.sw.elmelin.app.UserControls {
	partial class ScanForProbes {
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components;
		
		/// <summary>
		/// Disposes resources used by the form.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (client != null) {
                client.Dispose();
                client = null;
            }

            if (disposing) {
				// The discovery timer is not in components, so it is stopped and released here.
				DiscoveryTimer.Dispose();
				if (components != null) {
					components.Dispose();
				}
			}
			
			base.Dispose(disposing);
		}
				
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager scanForProbesResources = new System.ComponentModel.ComponentResourceManager(typeof(ScanForProbes));
			this.label1 = new System.Windows.Forms.Label();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.DiscoveryTimer = new System.Windows.Forms.Timer();
			this.listLabel = new System.Windows.Forms.Label();
			this.SelectButton = new System.Windows.Forms.Button();
			this.listOfProbes = new System.Windows.Forms.ListBox();
			this.SuspendLayout();
			//
			// label1
			//
			scanForProbesResources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			//
			// progressBar1
			//
			scanForProbesResources.ApplyResources(this.progressBar1, "progressBar1");
			this.progressBar1.Name = "progressBar1";
			//
			// DiscoveryTimer
			//
			this.DiscoveryTimer.Interval = 1000;
			this.DiscoveryTimer.Tick += new System.EventHandler(this.DiscoveryTimerTick);
			//
			// listLabel
			//
			scanForProbesResources.ApplyResources(this.listLabel, "listLabel");
			this.listLabel.Name = "listLabel";
			//
			// SelectButton
			//
			this.SelectButton.BackColor = System.Drawing.Color.White;
			scanForProbesResources.ApplyResources(this.SelectButton, "SelectButton");
			this.SelectButton.Name = "SelectButton";
            this.SelectButton.Click += new System.EventHandler(this.SelectButtonClick);
			//
			// listOfProbes
			//
			this.listOfProbes.BackColor = System.Drawing.Color.White;
			scanForProbesResources.ApplyResources(this.listOfProbes, "listOfProbes");
			this.listOfProbes.Name = "listOfProbes";
			this.listOfProbes.SelectedIndex = -1;
			this.listOfProbes.SelectedItem = null;
			this.listOfProbes.TopIndex = 0;
			//
			// ScanForProbes
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			scanForProbesResources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.SelectButton);
			this.Controls.Add(this.listLabel);
			this.Controls.Add(this.listOfProbes);
			this.Controls.Add(this.progressBar1);
			this.Controls.Add(this.label1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ScanForProbes";
			this.Load += new System.EventHandler(this.ScanForProbesLoad);
			this.ResumeLayout(false);
		}
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Timer DiscoveryTimer;
		private System.Windows.Forms.ListBox listOfProbes;
		private System.Windows.Forms.Label listLabel;
		private System.Windows.Forms.Button SelectButton;
    }
}
