namespace com.ralletro.sw.elmelin.app.UserControls
{
    partial class NumberPad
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NumberPad));
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pic0 = new System.Windows.Forms.PictureBox();
            this.pic9 = new System.Windows.Forms.PictureBox();
            this.pic8 = new System.Windows.Forms.PictureBox();
            this.pic7 = new System.Windows.Forms.PictureBox();
            this.picDot = new System.Windows.Forms.PictureBox();
            this.pic00 = new System.Windows.Forms.PictureBox();
            this.pic6 = new System.Windows.Forms.PictureBox();
            this.pic5 = new System.Windows.Forms.PictureBox();
            this.pic4 = new System.Windows.Forms.PictureBox();
            this.picDash = new System.Windows.Forms.PictureBox();
            this.pic000 = new System.Windows.Forms.PictureBox();
            this.pic3 = new System.Windows.Forms.PictureBox();
            this.pic2 = new System.Windows.Forms.PictureBox();
            this.pic1 = new System.Windows.Forms.PictureBox();
            this.picClear = new System.Windows.Forms.PictureBox();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pnlMain.Controls.Add(this.pic0);
            this.pnlMain.Controls.Add(this.pic9);
            this.pnlMain.Controls.Add(this.pic8);
            this.pnlMain.Controls.Add(this.pic7);
            this.pnlMain.Controls.Add(this.picDot);
            this.pnlMain.Controls.Add(this.pic00);
            this.pnlMain.Controls.Add(this.pic6);
            this.pnlMain.Controls.Add(this.pic5);
            this.pnlMain.Controls.Add(this.pic4);
            this.pnlMain.Controls.Add(this.picDash);
            this.pnlMain.Controls.Add(this.pic000);
            this.pnlMain.Controls.Add(this.pic3);
            this.pnlMain.Controls.Add(this.pic2);
            this.pnlMain.Controls.Add(this.pic1);
            this.pnlMain.Controls.Add(this.picClear);
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(240, 96);
            // 
            // pic0
            // 
            this.pic0.Image = ((System.Drawing.Image)(resources.GetObject("pic0.Image")));
            this.pic0.Location = new System.Drawing.Point(192, 64);
            this.pic0.Name = "pic0";
            this.pic0.Size = new System.Drawing.Size(48, 32);
            this.pic0.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic0.Click += new System.EventHandler(this.pic0_Click);
            // 
            // pic9
            // 
            this.pic9.Image = ((System.Drawing.Image)(resources.GetObject("pic9.Image")));
            this.pic9.Location = new System.Drawing.Point(144, 64);
            this.pic9.Name = "pic9";
            this.pic9.Size = new System.Drawing.Size(48, 32);
            this.pic9.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic9.Click += new System.EventHandler(this.pic9_Click);
            // 
            // pic8
            // 
            this.pic8.Image = ((System.Drawing.Image)(resources.GetObject("pic8.Image")));
            this.pic8.Location = new System.Drawing.Point(96, 64);
            this.pic8.Name = "pic8";
            this.pic8.Size = new System.Drawing.Size(48, 32);
            this.pic8.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic8.Click += new System.EventHandler(this.pic8_Click);
            // 
            // pic7
            // 
            this.pic7.Image = ((System.Drawing.Image)(resources.GetObject("pic7.Image")));
            this.pic7.Location = new System.Drawing.Point(48, 64);
            this.pic7.Name = "pic7";
            this.pic7.Size = new System.Drawing.Size(48, 32);
            this.pic7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic7.Click += new System.EventHandler(this.pic7_Click);
            // 
            // picDot
            // 
            this.picDot.Image = ((System.Drawing.Image)(resources.GetObject("picDot.Image")));
            this.picDot.Location = new System.Drawing.Point(0, 64);
            this.picDot.Name = "picDot";
            this.picDot.Size = new System.Drawing.Size(48, 32);
            this.picDot.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picDot.Click += new System.EventHandler(this.picDot_Click);
            // 
            // pic00
            // 
            this.pic00.Image = ((System.Drawing.Image)(resources.GetObject("pic00.Image")));
            this.pic00.Location = new System.Drawing.Point(192, 32);
            this.pic00.Name = "pic00";
            this.pic00.Size = new System.Drawing.Size(48, 32);
            this.pic00.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic00.Click += new System.EventHandler(this.pic00_Click);
            // 
            // pic6
            // 
            this.pic6.Image = ((System.Drawing.Image)(resources.GetObject("pic6.Image")));
            this.pic6.Location = new System.Drawing.Point(144, 32);
            this.pic6.Name = "pic6";
            this.pic6.Size = new System.Drawing.Size(48, 32);
            this.pic6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic6.Click += new System.EventHandler(this.pic6_Click);
            // 
            // pic5
            // 
            this.pic5.Image = ((System.Drawing.Image)(resources.GetObject("pic5.Image")));
            this.pic5.Location = new System.Drawing.Point(96, 32);
            this.pic5.Name = "pic5";
            this.pic5.Size = new System.Drawing.Size(48, 32);
            this.pic5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic5.Click += new System.EventHandler(this.pic5_Click);
            // 
            // pic4
            // 
            this.pic4.Image = ((System.Drawing.Image)(resources.GetObject("pic4.Image")));
            this.pic4.Location = new System.Drawing.Point(48, 32);
            this.pic4.Name = "pic4";
            this.pic4.Size = new System.Drawing.Size(48, 32);
            this.pic4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic4.Click += new System.EventHandler(this.pic4_Click);
            // 
            // picDash
            // 
            this.picDash.Image = ((System.Drawing.Image)(resources.GetObject("picDash.Image")));
            this.picDash.Location = new System.Drawing.Point(0, 32);
            this.picDash.Name = "picDash";
            this.picDash.Size = new System.Drawing.Size(48, 32);
            this.picDash.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picDash.Click += new System.EventHandler(this.picDash_Click);
            // 
            // pic000
            // 
            this.pic000.Image = ((System.Drawing.Image)(resources.GetObject("pic000.Image")));
            this.pic000.Location = new System.Drawing.Point(192, 0);
            this.pic000.Name = "pic000";
            this.pic000.Size = new System.Drawing.Size(48, 32);
            this.pic000.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic000.Click += new System.EventHandler(this.pic000_Click);
            // 
            // pic3
            // 
            this.pic3.Image = ((System.Drawing.Image)(resources.GetObject("pic3.Image")));
            this.pic3.Location = new System.Drawing.Point(144, 0);
            this.pic3.Name = "pic3";
            this.pic3.Size = new System.Drawing.Size(48, 32);
            this.pic3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic3.Click += new System.EventHandler(this.pic3_Click);
            // 
            // pic2
            // 
            this.pic2.Image = ((System.Drawing.Image)(resources.GetObject("pic2.Image")));
            this.pic2.Location = new System.Drawing.Point(96, 0);
            this.pic2.Name = "pic2";
            this.pic2.Size = new System.Drawing.Size(48, 32);
            this.pic2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic2.Click += new System.EventHandler(this.pic2_Click);
            // 
            // pic1
            // 
            this.pic1.Image = ((System.Drawing.Image)(resources.GetObject("pic1.Image")));
            this.pic1.Location = new System.Drawing.Point(48, 0);
            this.pic1.Name = "pic1";
            this.pic1.Size = new System.Drawing.Size(48, 32);
            this.pic1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic1.Click += new System.EventHandler(this.pic1_Click);
            // 
            // picClear
            // 
            this.picClear.Image = ((System.Drawing.Image)(resources.GetObject("picClear.Image")));
            this.picClear.Location = new System.Drawing.Point(0, 0);
            this.picClear.Name = "picClear";
            this.picClear.Size = new System.Drawing.Size(48, 32);
            this.picClear.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picClear.Click += new System.EventHandler(this.picClear_Click);
            // 
            // NumberPad
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnlMain);
            this.Name = "NumberPad";
            this.Size = new System.Drawing.Size(240, 96);
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.PictureBox pic0;
        private System.Windows.Forms.PictureBox pic9;
        private System.Windows.Forms.PictureBox pic8;
        private System.Windows.Forms.PictureBox pic7;
        private System.Windows.Forms.PictureBox picDot;
        private System.Windows.Forms.PictureBox pic00;
        private System.Windows.Forms.PictureBox pic6;
        private System.Windows.Forms.PictureBox pic5;
        private System.Windows.Forms.PictureBox pic4;
        private System.Windows.Forms.PictureBox picDash;
        private System.Windows.Forms.PictureBox pic000;
        private System.Windows.Forms.PictureBox pic3;
        private System.Windows.Forms.PictureBox pic2;
        private System.Windows.Forms.PictureBox pic1;
        private System.Windows.Forms.PictureBox picClear;
    }
}
