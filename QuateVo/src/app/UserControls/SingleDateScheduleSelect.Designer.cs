namespace com.ralletro.sw.elmelin.app.UserControls
{
    partial class SingleDateScheduleSelect
    {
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
            this.lblDivider = new System.Windows.Forms.Label();
            this.pnlSpaceHelp = new System.Windows.Forms.Panel();
            this.dateButton = new System.Windows.Forms.Button();
            this.pnlSpaceHelp.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblDivider
            // 
            this.lblDivider.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblDivider.Location = new System.Drawing.Point(0, 30);
            this.lblDivider.Name = "lblDivider";
            this.lblDivider.Size = new System.Drawing.Size(240, 1);
            this.lblDivider.Text = "label1";
            // 
            // pnlSpaceHelp
            // 
            this.pnlSpaceHelp.Controls.Add(this.dateButton);
            this.pnlSpaceHelp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSpaceHelp.Location = new System.Drawing.Point(0, 0);
            this.pnlSpaceHelp.Name = "pnlSpaceHelp";
            this.pnlSpaceHelp.Size = new System.Drawing.Size(240, 30);
            // 
            // dateButton
            // 
            this.dateButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dateButton.Location = new System.Drawing.Point(0, 0);
            this.dateButton.Name = "dateButton";
            this.dateButton.Size = new System.Drawing.Size(240, 30);
            this.dateButton.TabIndex = 1;
            this.dateButton.Text = "button1";
            this.dateButton.Click += new System.EventHandler(this.dateString_click);
            // 
            // SingleDateScheduleSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.pnlSpaceHelp);
            this.Controls.Add(this.lblDivider);
            this.Name = "SingleDateScheduleSelect";
            this.Size = new System.Drawing.Size(240, 31);
            this.pnlSpaceHelp.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblDivider;
        private System.Windows.Forms.Panel pnlSpaceHelp;
        private System.Windows.Forms.Button dateButton;
    }
}
