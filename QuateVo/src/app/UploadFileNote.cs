/*
 * Shows a form for viewing and editing the comments and keywords of an UploadFile tied to an
 * AssetTest. The constructor builds the controls, colours the labels pale blue and loads localised
 * label text. PopulateForm fills the two text boxes from the file, and SaveData later writes them
 * back into that same object.
 */
using com.ralletro.sw.elmelin.app.Constants;
using com.ralletro.sw.elmelin.app.Models;
using System.Windows.Forms;
using com.ralletro.sw.elmelin.app.Extentions;

namespace com.ralletro.sw.elmelin.app
{
    public class UploadFileNote : TestForm
    {
        private System.ComponentModel.IContainer components;
        private MainMenu mainMenu1;

        public UploadFile File { get; set; }

        public UploadFileNote() {
            InitializeComponent();
            SetupScreen();
        }
        private void SetupScreen() {
            lblComments.BackColor = Colour.PaleBlue;
            lblKeywords.BackColor = Colour.PaleBlue;
            lblSpacer1.BackColor = Colour.PaleBlue;
            lblSpacer2.BackColor = Colour.PaleBlue;
            // This runs after InitializeComponent, so it overrides the DisplayNoteButton = true
            // set there.
            DisplayNoteButton = false;
            ResetText();
        }
        protected override void ResetText()
        {
            //Localised Text
            lblComments.Text = this.GetLocalisedText("UploadFileNote_lblComments");
            lblKeywords.Text = this.GetLocalisedText("UploadFileNote_lblKeywords");
            base.ResetText();
        }

        /// <summary>
        /// File must already be set by PopulateForm, or these assignments fail; the result is
        /// always true.
        /// </summary>
        protected override bool SaveData() {
            File.Comments = txtComments.Text;
            File.Keywords = txtKeywords.Text;
            return true;
        }

        public void PopulateForm(AssetTest test, UploadFile file) {
            // The base form is populated first, and then the file's values are loaded into the
            // text boxes.
            PopulateForm(test);
            File = file;
            txtComments.Text = File.Comments;
            txtKeywords.Text = File.Keywords;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            mainMenu1 = new MainMenu();
            this.lblComments = new System.Windows.Forms.Label();
            this.lblKeywords = new System.Windows.Forms.Label();
            this.txtComments = new System.Windows.Forms.TextBox();
            this.txtKeywords = new System.Windows.Forms.TextBox();
            this.lblSpacer1 = new System.Windows.Forms.Label();
            this.lblSpacer2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblComments
            // 
            this.lblComments.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblComments.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblComments.Location = new System.Drawing.Point(0, 68);
            this.lblComments.Name = "lblComments";
            this.lblComments.Size = new System.Drawing.Size(240, 15);
            this.lblComments.Text = "Comments";
            // 
            // lblKeywords
            // 
            this.lblKeywords.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblKeywords.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblKeywords.Location = new System.Drawing.Point(0, 137);
            this.lblKeywords.Name = "lblKeywords";
            this.lblKeywords.Size = new System.Drawing.Size(240, 15);
            this.lblKeywords.Text = "Keywords";
            //
            // txtComments
            //
            this.txtComments.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtComments.Location = new System.Drawing.Point(0, 83);
            this.txtComments.Multiline = true;
            this.txtComments.Name = "txtComments";
            this.txtComments.Size = new System.Drawing.Size(240, 51);
            this.txtComments.TabIndex = 6;
            //
            // txtKeywords
            //
            this.txtKeywords.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtKeywords.Location = new System.Drawing.Point(0, 152);
            this.txtKeywords.Multiline = true;
            this.txtKeywords.Name = "txtKeywords";
            this.txtKeywords.Size = new System.Drawing.Size(240, 35);
            this.txtKeywords.TabIndex = 7;
            // 
            // lblSpacer1
            // 
            this.lblSpacer1.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblSpacer1.Location = new System.Drawing.Point(0, 65);
            this.lblSpacer1.Name = "lblSpacer1";
            this.lblSpacer1.Size = new System.Drawing.Size(240, 3);
            // 
            // lblSpacer2
            // 
            this.lblSpacer2.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblSpacer2.Location = new System.Drawing.Point(0, 134);
            this.lblSpacer2.Name = "lblSpacer2";
            this.lblSpacer2.Size = new System.Drawing.Size(240, 3);
            // 
            // UploadFileNote
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.txtKeywords);
            this.Controls.Add(this.lblKeywords);
            this.Controls.Add(this.lblSpacer2);
            this.Controls.Add(this.txtComments);
            this.Controls.Add(this.lblComments);
            this.Controls.Add(this.lblSpacer1);
            this.DisplayDescriptionButton = true;
            this.DisplayNoteButton = true;
            this.Menu = this.mainMenu1;
            this.Name = "UploadFileNote";
            this.Text = APP_NAME;
            this.Controls.SetChildIndex(this.lblSpacer1, 0);
            this.Controls.SetChildIndex(this.lblComments, 0);
            this.Controls.SetChildIndex(this.txtComments, 0);
            this.Controls.SetChildIndex(this.lblSpacer2, 0);
            this.Controls.SetChildIndex(this.lblKeywords, 0);
            this.Controls.SetChildIndex(this.txtKeywords, 0);
            this.ResumeLayout(false);

        }
        private System.Windows.Forms.Label lblComments;
        private System.Windows.Forms.Label lblKeywords;
        private System.Windows.Forms.TextBox txtComments;
        private System.Windows.Forms.TextBox txtKeywords;
        private System.Windows.Forms.Label lblSpacer1;
        private System.Windows.Forms.Label lblSpacer2;
    }
}
