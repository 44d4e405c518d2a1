using System.Drawing;
using System.Windows.Forms;
using com.ralletro.sw.elmelin.app.UserControls;

namespace com.ralletro.sw.elmelin.app
{
    public partial class ScanAsset
    {
        private System.ComponentModel.IContainer components = null;
        private NumberPad numberPad1;
        private Panel pnlNumberEntry;
        private TextBox txtBarcode;
        private PictureBox picAdd;
        private Panel panel1;
        private Label lblFindAsset;
        private PictureBox picFindAsset;
        private Label lblFindAssetSpacer;
        private Panel panel2;
        private Label lblSchedule;
        private Label lblScheduleSpacer;
        private PictureBox picViewSchedule;
        private Label lblDivider;
        private MainMenu mainMenu1;
        private Label lblBarcode;
        private Panel panel3;
        private Label lblNew;
        private Label lblNewSpacer;
        private PictureBox picNew;
        private Label lblDivider2;
        private Timer timerAutoScanInterval;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScanAsset));
            this.numberPad1 = new NumberPad();
            this.pnlNumberEntry = new Panel();
            this.txtBarcode = new TextBox();
            this.lblBarcode = new Label();
            this.picAdd = new PictureBox();
            this.panel1 = new Panel();
            this.lblFindAsset = new Label();
            this.lblFindAssetSpacer = new Label();
            this.picFindAsset = new PictureBox();
            this.panel2 = new Panel();
            this.lblSchedule = new Label();
            this.lblScheduleSpacer = new Label();
            this.picViewSchedule = new PictureBox();
            this.lblDivider = new Label();
            this.mainMenu1 = new MainMenu();
            this.panel3 = new Panel();
            this.lblNew = new Label();
            this.lblNewSpacer = new Label();
            this.picNew = new PictureBox();
            this.lblDivider2 = new Label();
            this.timerAutoScanInterval = new Timer();
            this.pnlNumberEntry.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // numberPad1
            // 
            this.numberPad1.BackColor = Color.FromArgb(228, 238, 247);
            this.numberPad1.Dock = DockStyle.Bottom;
            this.numberPad1.Location = new Point(0, 172);
            this.numberPad1.Name = "numberPad1";
            this.numberPad1.Size = new Size(240, 96);
            this.numberPad1.TabIndex = 3;
            this.numberPad1.ClearClick += new System.EventHandler(this.numberPad1_ClearClick);
            this.numberPad1.KeypadClick += new System.EventHandler<KeypadClickEventArgs>(this.numberPad1_KeypadClick);
            // 
            // pnlNumberEntry
            // 
            this.pnlNumberEntry.Controls.Add(this.txtBarcode);
            this.pnlNumberEntry.Controls.Add(this.lblBarcode);
            this.pnlNumberEntry.Controls.Add(this.picAdd);
            this.pnlNumberEntry.Dock = DockStyle.Bottom;
            this.pnlNumberEntry.Location = new Point(0, 137);
            this.pnlNumberEntry.Name = "pnlNumberEntry";
            this.pnlNumberEntry.Size = new Size(240, 35);
            // 
            // txtBarcode
            // 
            this.txtBarcode.Dock = DockStyle.Fill;
            this.txtBarcode.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            this.txtBarcode.Location = new Point(0, 12);
            this.txtBarcode.Name = "txtBarcode";
            this.txtBarcode.Size = new Size(205, 23);
            this.txtBarcode.TabIndex = 2;
            this.txtBarcode.GotFocus += new System.EventHandler(this.txtBarcode_onFocus);
            // 
            // lblBarcode
            // 
            this.lblBarcode.Dock = DockStyle.Top;
            this.lblBarcode.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            this.lblBarcode.Location = new Point(0, 0);
            this.lblBarcode.Name = "lblBarcode";
            this.lblBarcode.Size = new Size(205, 12);
            this.lblBarcode.Text = "Barcode";
            // 
            // picAdd
            // 
            this.picAdd.Dock = DockStyle.Right;
            this.picAdd.Image = ((Image)(resources.GetObject("picAdd.Image")));
            this.picAdd.Location = new Point(205, 0);
            this.picAdd.Name = "picAdd";
            this.picAdd.Size = new Size(35, 35);
            this.picAdd.SizeMode = PictureBoxSizeMode.StretchImage;
            this.picAdd.Tag = "Go to Asset Tasks";
            this.picAdd.Click += new System.EventHandler(this.picAdd_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblFindAsset);
            this.panel1.Controls.Add(this.lblFindAssetSpacer);
            this.panel1.Controls.Add(this.picFindAsset);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 30);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(240, 35);
            // 
            // lblFindAsset
            // 
            this.lblFindAsset.Dock = DockStyle.Fill;
            this.lblFindAsset.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            this.lblFindAsset.Location = new Point(35, 10);
            this.lblFindAsset.Name = "lblFindAsset";
            this.lblFindAsset.Size = new Size(205, 25);
            this.lblFindAsset.Text = " Find Asset";
            // 
            // lblFindAssetSpacer
            // 
            this.lblFindAssetSpacer.Dock = DockStyle.Top;
            this.lblFindAssetSpacer.Location = new Point(35, 0);
            this.lblFindAssetSpacer.Name = "lblFindAssetSpacer";
            this.lblFindAssetSpacer.Size = new Size(205, 10);
            // 
            // picFindAsset
            // 
            this.picFindAsset.Dock = DockStyle.Left;
            this.picFindAsset.Image = ((Image)(resources.GetObject("picFindAsset.Image")));
            this.picFindAsset.Location = new Point(0, 0);
            this.picFindAsset.Name = "picFindAsset";
            this.picFindAsset.Size = new Size(35, 35);
            this.picFindAsset.SizeMode = PictureBoxSizeMode.StretchImage;
            this.picFindAsset.Click += new System.EventHandler(this.picFindAsset_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblSchedule);
            this.panel2.Controls.Add(this.lblScheduleSpacer);
            this.panel2.Controls.Add(this.picViewSchedule);
            this.panel2.Dock = DockStyle.Top;
            this.panel2.Location = new Point(0, 66);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(240, 35);
            // 
            // lblSchedule
            // 
            this.lblSchedule.Dock = DockStyle.Fill;
            this.lblSchedule.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            this.lblSchedule.Location = new Point(35, 10);
            this.lblSchedule.Name = "lblSchedule";
            this.lblSchedule.Size = new Size(205, 25);
            this.lblSchedule.Text = " View Schedule";
            // 
            // lblScheduleSpacer
            // 
            this.lblScheduleSpacer.Dock = DockStyle.Top;
            this.lblScheduleSpacer.Location = new Point(35, 0);
            this.lblScheduleSpacer.Name = "lblScheduleSpacer";
            this.lblScheduleSpacer.Size = new Size(205, 10);
            // 
            // picViewSchedule
            // 
            this.picViewSchedule.Dock = DockStyle.Left;
            this.picViewSchedule.Image = ((Image)(resources.GetObject("picViewSchedule.Image")));
            this.picViewSchedule.Location = new Point(0, 0);
            this.picViewSchedule.Name = "picViewSchedule";
            this.picViewSchedule.Size = new Size(35, 35);
            this.picViewSchedule.SizeMode = PictureBoxSizeMode.StretchImage;
            this.picViewSchedule.Click += new System.EventHandler(this.picViewSchedule_Click);
            // 
            // lblDivider
            // 
            this.lblDivider.Dock = DockStyle.Top;
            this.lblDivider.Location = new Point(0, 65);
            this.lblDivider.Name = "lblDivider";
            this.lblDivider.Size = new Size(240, 1);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.lblNew);
            this.panel3.Controls.Add(this.lblNewSpacer);
            this.panel3.Controls.Add(this.picNew);
            this.panel3.Dock = DockStyle.Top;
            this.panel3.Location = new Point(0, 102);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(240, 35);
            // 
            // lblNew
            // 
            this.lblNew.Dock = DockStyle.Fill;
            this.lblNew.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            this.lblNew.Location = new Point(35, 10);
            this.lblNew.Name = "lblNew";
            this.lblNew.Size = new Size(205, 25);
            this.lblNew.Text = "Add New";
            // 
            // lblNewSpacer
            // 
            this.lblNewSpacer.Dock = DockStyle.Top;
            this.lblNewSpacer.Location = new Point(35, 0);
            this.lblNewSpacer.Name = "lblNewSpacer";
            this.lblNewSpacer.Size = new Size(205, 10);
            // 
            // picNew
            // 
            this.picNew.Dock = DockStyle.Left;
            this.picNew.Image = ((Image)(resources.GetObject("picNew.Image")));
            this.picNew.Location = new Point(0, 0);
            this.picNew.Name = "picNew";
            this.picNew.Size = new Size(35, 35);
            this.picNew.SizeMode = PictureBoxSizeMode.StretchImage;
            this.picNew.Click += new System.EventHandler(this.picNew_Click);
            // 
            // lblDivider2
            // 
            this.lblDivider2.Dock = DockStyle.Top;
            this.lblDivider2.Location = new Point(0, 101);
            this.lblDivider2.Name = "lblDivider2";
            this.lblDivider2.Size = new Size(240, 1);
            // 
            // ScanAsset
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.lblDivider2);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.lblDivider);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnlNumberEntry);
            this.Controls.Add(this.numberPad1);
            this.KeyPreview = true;
            this.Menu = this.mainMenu1;
            this.Name = "ScanAsset";
            this.Text = APP_NAME;
            this.Deactivate += new System.EventHandler(this.onDeactivated);
            this.Activated += new System.EventHandler(this.onActivated);
            this.KeyUp += new KeyEventHandler(this.ScanAsset_KeyUp);
            this.KeyDown += new KeyEventHandler(this.ScanAsset_KeyDown);
            this.Controls.SetChildIndex(this.numberPad1, 0);
            this.Controls.SetChildIndex(this.pnlNumberEntry, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.lblDivider, 0);
            this.Controls.SetChildIndex(this.panel2, 0);
            this.Controls.SetChildIndex(this.lblDivider2, 0);
            this.Controls.SetChildIndex(this.panel3, 0);
            this.pnlNumberEntry.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
