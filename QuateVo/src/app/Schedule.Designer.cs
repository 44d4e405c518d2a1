namespace com.ralletro.sw.elmelin.app
{
    partial class Schedule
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
            this.pnlAllTests = new System.Windows.Forms.Panel();
            this.includeAllTasks_chk = new System.Windows.Forms.CheckBox();
            this.lblScheduleTitle = new System.Windows.Forms.Label();
            this.dateList = new com.ralletro.sw.elmelin.app.Controls.ListPanel();
            this.listAndScrollPanel = new System.Windows.Forms.Panel();
            this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
            this.pnlAllTests.SuspendLayout();
            this.listAndScrollPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlAllTests
            // 
            this.pnlAllTests.Controls.Add(this.includeAllTasks_chk);
            this.pnlAllTests.Controls.Add(this.lblScheduleTitle);
            this.pnlAllTests.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAllTests.Location = new System.Drawing.Point(0, 30);
            this.pnlAllTests.Name = "pnlAllTests";
            this.pnlAllTests.Size = new System.Drawing.Size(240, 46);
            // 
            // includeAllTasks_chk
            // 
            this.includeAllTasks_chk.Dock = System.Windows.Forms.DockStyle.Left;
            this.includeAllTasks_chk.Location = new System.Drawing.Point(0, 0);
            this.includeAllTasks_chk.Name = "includeAllTasks_chk";
            this.includeAllTasks_chk.Size = new System.Drawing.Size(24, 46);
            this.includeAllTasks_chk.TabIndex = 1;
            this.includeAllTasks_chk.CheckStateChanged += new System.EventHandler(this.checkChanged);
            // 
            // lblScheduleTitle
            // 
            this.lblScheduleTitle.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblScheduleTitle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblScheduleTitle.Location = new System.Drawing.Point(30, 0);
            this.lblScheduleTitle.Name = "lblScheduleTitle";
            this.lblScheduleTitle.Size = new System.Drawing.Size(210, 46);
            this.lblScheduleTitle.Text = "Tick the box to include all tasks within tolerance of this day";
            // 
            // dateList
            // 
            this.dateList.Dock = System.Windows.Forms.DockStyle.Left;
            this.dateList.ItemHeight = 50;
            this.dateList.Location = new System.Drawing.Point(0, 0);
            this.dateList.Name = "dateList";
            this.dateList.Size = new System.Drawing.Size(205, 218);
            // 
            // listAndScrollPanel
            // 
            this.listAndScrollPanel.Controls.Add(this.vScrollBar1);
            this.listAndScrollPanel.Controls.Add(this.dateList);
            this.listAndScrollPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listAndScrollPanel.Location = new System.Drawing.Point(0, 76);
            this.listAndScrollPanel.Name = "listAndScrollPanel";
            this.listAndScrollPanel.Size = new System.Drawing.Size(240, 218);
            // 
            // vScrollBar1
            // 
            this.vScrollBar1.Dock = System.Windows.Forms.DockStyle.Right;
            this.vScrollBar1.Location = new System.Drawing.Point(205, 0);
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.Size = new System.Drawing.Size(35, 218);
            this.vScrollBar1.SmallChange = 100;
            this.vScrollBar1.TabIndex = 2;
            this.vScrollBar1.ValueChanged += new System.EventHandler(this.vScrollBar1_ValueChanged);
            // 
            // Schedule
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.ControlBox = false;
            this.Controls.Add(this.listAndScrollPanel);
            this.Controls.Add(this.pnlAllTests);
            this.Name = "Schedule";
            this.Text = APP_NAME;
            this.Controls.SetChildIndex(this.pnlAllTests, 0);
            this.Controls.SetChildIndex(this.listAndScrollPanel, 0);
            this.pnlAllTests.ResumeLayout(false);
            this.listAndScrollPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlAllTests;
        private com.ralletro.sw.elmelin.app.Controls.ListPanel dateList;
        private System.Windows.Forms.Label lblScheduleTitle;
        private System.Windows.Forms.CheckBox includeAllTasks_chk;
        private System.Windows.Forms.Panel listAndScrollPanel;
        private System.Windows.Forms.VScrollBar vScrollBar1;
        private System.Windows.Forms.Button btnCancel;
    }
}
