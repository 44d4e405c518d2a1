namespace com.ralletro.sw.elmelin.app
{
    partial class DateTest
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
            this.pnlDay = new System.Windows.Forms.Panel();
            this.cboDay = new System.Windows.Forms.ComboBox();
            this.lblDay = new System.Windows.Forms.Label();
            this.lblDaySpacer = new System.Windows.Forms.Label();
            this.lblDayDivider = new System.Windows.Forms.Label();
            this.pnlMonth = new System.Windows.Forms.Panel();
            this.cboMonth = new System.Windows.Forms.ComboBox();
            this.lblMonth = new System.Windows.Forms.Label();
            this.lblMonthSpacer = new System.Windows.Forms.Label();
            this.lblMonthDivider = new System.Windows.Forms.Label();
            this.pnlYear = new System.Windows.Forms.Panel();
            this.cboYear = new System.Windows.Forms.ComboBox();
            this.lblYear = new System.Windows.Forms.Label();
            this.lblYearSpacer = new System.Windows.Forms.Label();
            this.lblYearDivider = new System.Windows.Forms.Label();
            this.pnlDay.SuspendLayout();
            this.pnlMonth.SuspendLayout();
            this.pnlYear.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlDay
            // 
            this.pnlDay.Controls.Add(this.cboDay);
            this.pnlDay.Controls.Add(this.lblDay);
            this.pnlDay.Controls.Add(this.lblDaySpacer);
            this.pnlDay.Controls.Add(this.lblDayDivider);
            this.pnlDay.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDay.Location = new System.Drawing.Point(0, 65);
            this.pnlDay.Name = "pnlDay";
            this.pnlDay.Size = new System.Drawing.Size(240, 40);
            // 
            // cboDay
            // 
            this.cboDay.Dock = System.Windows.Forms.DockStyle.Right;
            this.cboDay.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.cboDay.Location = new System.Drawing.Point(50, 5);
            this.cboDay.Name = "cboDay";
            this.cboDay.Size = new System.Drawing.Size(190, 30);
            this.cboDay.TabIndex = 2;
            // 
            // lblDay
            // 
            this.lblDay.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblDay.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lblDay.Location = new System.Drawing.Point(0, 5);
            this.lblDay.Name = "lblDay";
            this.lblDay.Size = new System.Drawing.Size(50, 34);
            this.lblDay.Text = "Day";
            // 
            // lblDaySpacer
            // 
            this.lblDaySpacer.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblDaySpacer.Location = new System.Drawing.Point(0, 0);
            this.lblDaySpacer.Name = "lblDaySpacer";
            this.lblDaySpacer.Size = new System.Drawing.Size(240, 5);
            // 
            // lblDayDivider
            // 
            this.lblDayDivider.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblDayDivider.Location = new System.Drawing.Point(0, 39);
            this.lblDayDivider.Name = "lblDayDivider";
            this.lblDayDivider.Size = new System.Drawing.Size(240, 1);
            // 
            // pnlMonth
            // 
            this.pnlMonth.Controls.Add(this.cboMonth);
            this.pnlMonth.Controls.Add(this.lblMonth);
            this.pnlMonth.Controls.Add(this.lblMonthSpacer);
            this.pnlMonth.Controls.Add(this.lblMonthDivider);
            this.pnlMonth.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMonth.Location = new System.Drawing.Point(0, 105);
            this.pnlMonth.Name = "pnlMonth";
            this.pnlMonth.Size = new System.Drawing.Size(240, 40);
            // 
            // cboMonth
            // 
            this.cboMonth.Dock = System.Windows.Forms.DockStyle.Right;
            this.cboMonth.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.cboMonth.Location = new System.Drawing.Point(50, 5);
            this.cboMonth.Name = "cboMonth";
            this.cboMonth.Size = new System.Drawing.Size(190, 30);
            this.cboMonth.TabIndex = 2;
            this.cboMonth.SelectedIndexChanged += new System.EventHandler(this.cboMonth_SelectedIndexChanged);
            // 
            // lblMonth
            // 
            this.lblMonth.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblMonth.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lblMonth.Location = new System.Drawing.Point(0, 5);
            this.lblMonth.Name = "lblMonth";
            this.lblMonth.Size = new System.Drawing.Size(50, 34);
            this.lblMonth.Text = "Month";
            // 
            // lblMonthSpacer
            // 
            this.lblMonthSpacer.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblMonthSpacer.Location = new System.Drawing.Point(0, 0);
            this.lblMonthSpacer.Name = "lblMonthSpacer";
            this.lblMonthSpacer.Size = new System.Drawing.Size(240, 5);
            // 
            // lblMonthDivider
            // 
            this.lblMonthDivider.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblMonthDivider.Location = new System.Drawing.Point(0, 39);
            this.lblMonthDivider.Name = "lblMonthDivider";
            this.lblMonthDivider.Size = new System.Drawing.Size(240, 1);
            // 
            // pnlYear
            // 
            this.pnlYear.Controls.Add(this.cboYear);
            this.pnlYear.Controls.Add(this.lblYear);
            this.pnlYear.Controls.Add(this.lblYearSpacer);
            this.pnlYear.Controls.Add(this.lblYearDivider);
            this.pnlYear.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlYear.Location = new System.Drawing.Point(0, 145);
            this.pnlYear.Name = "pnlYear";
            this.pnlYear.Size = new System.Drawing.Size(240, 40);
            // 
            // cboYear
            // 
            this.cboYear.Dock = System.Windows.Forms.DockStyle.Right;
            this.cboYear.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.cboYear.Location = new System.Drawing.Point(50, 5);
            this.cboYear.Name = "cboYear";
            this.cboYear.Size = new System.Drawing.Size(190, 30);
            this.cboYear.TabIndex = 2;
            this.cboYear.SelectedIndexChanged += new System.EventHandler(this.cboYear_SelectedIndexChanged);
            // 
            // lblYear
            // 
            this.lblYear.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblYear.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lblYear.Location = new System.Drawing.Point(0, 5);
            this.lblYear.Name = "lblYear";
            this.lblYear.Size = new System.Drawing.Size(50, 34);
            this.lblYear.Text = "Year";
            // 
            // lblYearSpacer
            // 
            this.lblYearSpacer.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblYearSpacer.Location = new System.Drawing.Point(0, 0);
            this.lblYearSpacer.Name = "lblYearSpacer";
            this.lblYearSpacer.Size = new System.Drawing.Size(240, 5);
            // 
            // lblYearDivider
            // 
            this.lblYearDivider.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblYearDivider.Location = new System.Drawing.Point(0, 39);
            this.lblYearDivider.Name = "lblYearDivider";
            this.lblYearDivider.Size = new System.Drawing.Size(240, 1);
            // 
            // DateTest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.ControlBox = false;
            this.Controls.Add(this.pnlYear);
            this.Controls.Add(this.pnlMonth);
            this.Controls.Add(this.pnlDay);
            this.DisplayDescriptionButton = true;
            this.DisplayNoteButton = true;
            this.Name = "DateTest";
            this.Text = APP_NAME;
            this.Controls.SetChildIndex(this.pnlDay, 0);
            this.Controls.SetChildIndex(this.pnlMonth, 0);
            this.Controls.SetChildIndex(this.pnlYear, 0);
            this.pnlDay.ResumeLayout(false);
            this.pnlMonth.ResumeLayout(false);
            this.pnlYear.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnlDay;
        private System.Windows.Forms.Label lblDay;
        private System.Windows.Forms.Label lblDaySpacer;
        private System.Windows.Forms.ComboBox cboDay;
        private System.Windows.Forms.Panel pnlMonth;
        private System.Windows.Forms.ComboBox cboMonth;
        private System.Windows.Forms.Label lblMonth;
        private System.Windows.Forms.Label lblMonthSpacer;
        private System.Windows.Forms.Panel pnlYear;
        private System.Windows.Forms.ComboBox cboYear;
        private System.Windows.Forms.Label lblYear;
        private System.Windows.Forms.Label lblYearSpacer;
        private System.Windows.Forms.Label lblDayDivider;
        private System.Windows.Forms.Label lblMonthDivider;
        private System.Windows.Forms.Label lblYearDivider;
    }
}
