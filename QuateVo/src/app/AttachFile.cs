/*
 * Keeps a working copy of the test's attached files apart from the test itself. PopulateData
 * copies Test.Files into _files and adds one Attachment row per file to lpFiles. A file chosen in
 * the dialog is appended to both, and a row's Delete event removes it from both. Only SaveData
 * hands the list back to Test.Files. Each add or delete recomputes the scroll range and returns to
 * the top.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using com.ralletro.sw.elmelin.app.Code;
using com.ralletro.sw.elmelin.app.Constants;
using com.ralletro.sw.elmelin.app.Extentions;
using com.ralletro.sw.elmelin.app.Models;
using com.ralletro.sw.elmelin.app.UserControls;

namespace com.ralletro.sw.elmelin.app
{
    /// <summary>
    /// Chooses the files to attach to a result. Each file is listed with a button to remove it and
    /// one to give it comments and keywords; the list goes to the test on Save.
    /// </summary>
    public class AttachFile : TestForm
    {
        /// <summary>
        /// Starts empty and is replaced by the copy made in PopulateData.
        /// </summary>
        private List<UploadFile> _files = new List<UploadFile>();

        private com.ralletro.sw.elmelin.app.Controls.ListPanel lpFiles;
        private System.Windows.Forms.Button btnChooseFile;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.VScrollBar vScrollBar1;

        public AttachFile()
        {
            InitializeComponent();
            SetupScreen();
        }

        protected override void PopulateData()
        {
            // A new list, so adding or removing files here leaves Test.Files unchanged until
            // SaveData.
            _files = new List<UploadFile>(Test.Files);
            foreach (UploadFile file in _files)
                AddAttachment(file);
        }

        protected override bool SaveData()
        {
            Test.Files = _files;
            return true;
        }

        private void btnChooseFile_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                    AddFile(dialog.FileName);
            }
        }

        private void AddFile(string path)
        {
            // Nothing checks for a path already in the list, so picking the same file twice lists
            // it twice.
            UploadFile file = new UploadFile(path);
            _files.Add(file);
            AddAttachment(file);
        }

        private void AddAttachment(UploadFile file)
        {
            Attachment attachment = new Attachment();
            attachment.Populate(file);
            attachment.Delete += new EventHandler(attachment_Delete);
            attachment.AddCommentsClick += new EventHandler<Attachment.AttachmentEventArgs>(attachment_AddCommentsClick);
            lpFiles.AddListItem(attachment, attachment.Height);
            UpdateScrollBar();
        }

        private void attachment_Delete(object sender, EventArgs e)
        {
            Attachment attachment = (Attachment)sender;
            // Removes the first entry equal to the row's file, then the row itself.
            _files.Remove(attachment.File);
            lpFiles.RemoveListItem(attachment);
            UpdateScrollBar();
        }

        private void attachment_AddCommentsClick(object sender, Attachment.AttachmentEventArgs e)
        {
            // The note screen is given the test and the file of the row that was clicked.
            UploadFileNote note = FormHelper.OpenForm<UploadFileNote>();
            note.PopulateForm(Test, e.File);
        }

        private void vScrollBar1_ValueChanged(object sender, EventArgs e)
        {
            lpFiles.SetVerticalScrollPosition(vScrollBar1.Value);
        }

        private void UpdateScrollBar()
        {
            // The range covers every row's height; resetting Value to 0 shows the list from its
            // first row.
            vScrollBar1.Maximum = lpFiles.TotalHeight();
            vScrollBar1.Value = 0;
        }

        private void SetupScreen()
        {
            DisplayNoteButton = false;
            btnChooseFile.BackColor = Colour.PaleBlue;
            btnChooseFile.ForeColor = Colour.Text;
            ResetText();
        }

        protected override void ResetText()
        {
            base.ResetText();
            // The guard lets this run while the button does not yet exist.
            if (btnChooseFile != null)
                btnChooseFile.Text = this.GetLocalisedText("AttachFile_lblChooseFile");
        }

        private void InitializeComponent()
        {
            this.btnChooseFile = new System.Windows.Forms.Button();
            this.lpFiles = new com.ralletro.sw.elmelin.app.Controls.ListPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnChooseFile
            // 
            this.btnChooseFile.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnChooseFile.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btnChooseFile.Location = new System.Drawing.Point(0, 65);
            this.btnChooseFile.Name = "btnChooseFile";
            this.btnChooseFile.Size = new System.Drawing.Size(240, 30);
            this.btnChooseFile.TabIndex = 1;
            this.btnChooseFile.Click += new System.EventHandler(this.btnChooseFile_Click);
            // 
            // lpFiles
            // 
            this.lpFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lpFiles.ItemHeight = 31;
            this.lpFiles.Location = new System.Drawing.Point(0, 0);
            this.lpFiles.Name = "lpFiles";
            this.lpFiles.Size = new System.Drawing.Size(205, 199);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lpFiles);
            this.panel1.Controls.Add(this.vScrollBar1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 95);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 199);
            // 
            // vScrollBar1
            // 
            this.vScrollBar1.Dock = System.Windows.Forms.DockStyle.Right;
            this.vScrollBar1.LargeChange = 40;
            this.vScrollBar1.Location = new System.Drawing.Point(205, 0);
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.Size = new System.Drawing.Size(35, 199);
            this.vScrollBar1.SmallChange = 20;
            this.vScrollBar1.TabIndex = 3;
            this.vScrollBar1.ValueChanged += new System.EventHandler(this.vScrollBar1_ValueChanged);
            // 
            // AttachFile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnChooseFile);
            this.Name = "AttachFile";
            this.Text = APP_NAME;
            this.Controls.SetChildIndex(this.btnChooseFile, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
