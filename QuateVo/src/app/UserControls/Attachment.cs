/*
 * Shows one uploaded file as a row, with a delete icon on the left, the file name in the middle
 * and a note icon on the right. Clicking the delete icon raises Delete with empty arguments.
 * Clicking the note icon raises AddCommentsClick, which carries the file last set through Populate
 * or the File property. The control does not remove itself; subscribers decide what each click
 * does.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using com.ralletro.sw.elmelin.app.Constants;
using com.ralletro.sw.elmelin.app.Models;

namespace com.ralletro.sw.elmelin.app.UserControls
{
    public class Attachment : UserControl
    {
        private IContainer components;
        private Label lblDivider;
        private PictureBox picDelete;
        private Label lbFileName;
        private Panel pnlSpaceHelp;
        private PictureBox picNote;

        public UploadFile File { get; set; }

        public Attachment()
        {
            InitializeComponent();
            SetupColours();
        }

        public event EventHandler<AttachmentEventArgs> AddCommentsClick;
        protected void OnAddCommentsClick(AttachmentEventArgs e)
        {
            // With no subscribers the click is silently ignored.
            if (AddCommentsClick != null) AddCommentsClick(this, e);
        }

        public event EventHandler Delete;
        protected void OnDelete(EventArgs e)
        {
            if (Delete != null) Delete(this, e);
        }

        private void picDelete_Click(object sender, EventArgs e)
        {
            OnDelete(EventArgs.Empty);
        }

        private void picNote_Click(object sender, EventArgs e)
        {
            OnAddCommentsClick(new AttachmentEventArgs(){File = File});
        }

        /// <summary>
        /// Call this before the note icon can be clicked, or the raised arguments carry a null
        /// File; a null file throws here when FileName is read.
        /// </summary>
        public void Populate(UploadFile file)
        {
            File = file;
            this.lbFileName.Text = File.FileName;
        }

        private void SetupColours()
        {
            this.pnlSpaceHelp.BackColor = Colour.PaleBlue;
            this.lbFileName.BackColor = Colour.PaleBlue;
            this.lblDivider.BackColor = Colour.LightGrey;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Controls added later dock first, so the divider takes the bottom row and each icon takes
        /// 30 pixels at its side. The panel then fills the remaining 240 - 30 - 30 = 180 pixels.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Attachment));
            this.lblDivider = new Label();
            this.picDelete = new PictureBox();
            this.lbFileName = new Label();
            this.pnlSpaceHelp = new Panel();
            this.picNote = new PictureBox();
            this.pnlSpaceHelp.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblDivider
            // 
            this.lblDivider.Dock = DockStyle.Bottom;
            this.lblDivider.Location = new Point(0, 30);
            this.lblDivider.Name = "lblDivider";
            this.lblDivider.Size = new Size(240, 1);
            this.lblDivider.Text = "label1";
            // 
            // picDelete
            // 
            this.picDelete.Dock = DockStyle.Left;
            this.picDelete.Image = ((Image)(resources.GetObject("picDelete.Image")));
            this.picDelete.Location = new Point(0, 0);
            this.picDelete.Name = "picDelete";
            this.picDelete.Size = new Size(30, 30);
            this.picDelete.SizeMode = PictureBoxSizeMode.StretchImage;
            this.picDelete.Click += new EventHandler(this.picDelete_Click);
            // 
            // lbFileName
            // 
            this.lbFileName.BackColor = Color.Transparent;
            this.lbFileName.Dock = DockStyle.Bottom;
            this.lbFileName.Font = new Font("Tahoma", 11F, FontStyle.Regular);
            this.lbFileName.Location = new Point(0, 5);
            this.lbFileName.Name = "lbFileName";
            this.lbFileName.Size = new Size(180, 25);
            this.lbFileName.Text = "Temp Text";
            // 
            // pnlSpaceHelp
            // 
            this.pnlSpaceHelp.Controls.Add(this.lbFileName);
            this.pnlSpaceHelp.Dock = DockStyle.Fill;
            this.pnlSpaceHelp.Location = new Point(30, 0);
            this.pnlSpaceHelp.Name = "pnlSpaceHelp";
            this.pnlSpaceHelp.Size = new Size(180, 30);
            // 
            // picNote
            // 
            this.picNote.Dock = DockStyle.Right;
            this.picNote.Image = ((Image)(resources.GetObject("picNote.Image")));
            this.picNote.Location = new Point(210, 0);
            this.picNote.Name = "picNote";
            this.picNote.Size = new Size(30, 30);
            this.picNote.SizeMode = PictureBoxSizeMode.StretchImage;
            this.picNote.Click += new EventHandler(this.picNote_Click);
            // 
            // Attachment
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.pnlSpaceHelp);
            this.Controls.Add(this.picNote);
            this.Controls.Add(this.picDelete);
            this.Controls.Add(this.lblDivider);
            this.Name = "Attachment";
            this.Size = new Size(240, 31);
            this.pnlSpaceHelp.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public class AttachmentEventArgs : EventArgs
        {
            public UploadFile File { get; set; }
        }
    }
}
