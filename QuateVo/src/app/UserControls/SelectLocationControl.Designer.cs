namespace com.ralletro.sw.elmelin.app.UserControls
{
    partial class SelectLocationControl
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

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lpFilters = new com.ralletro.sw.elmelin.app.Controls.ListPanel();
            this.vsTiers = new System.Windows.Forms.VScrollBar();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lpFilters);
            this.panel1.Controls.Add(this.vsTiers);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(150, 150);
            // 
            // lpFilters
            // 
            this.lpFilters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lpFilters.ItemHeight = 50;
            this.lpFilters.Location = new System.Drawing.Point(0, 0);
            this.lpFilters.Name = "lpFilters";
            this.lpFilters.Size = new System.Drawing.Size(115, 150);
            // 
            // vsTiers
            // 
            this.vsTiers.Dock = System.Windows.Forms.DockStyle.Right;
            this.vsTiers.LargeChange = 50;
            this.vsTiers.Location = new System.Drawing.Point(115, 0);
            this.vsTiers.Name = "vsTiers";
            this.vsTiers.Size = new System.Drawing.Size(35, 150);
            this.vsTiers.SmallChange = 20;
            this.vsTiers.TabIndex = 0;
            // 
            // SelectLocationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.Controls.Add(this.panel1);
            this.Name = "SelectLocationControl";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.Panel panel1;
        private Controls.ListPanel lpFilters;
        private System.Windows.Forms.VScrollBar vsTiers;
    }
}
