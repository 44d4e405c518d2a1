/*
 * Edits the note on a Test record and writes it back only when the entry passes a check. The
 * constructor builds the controls, colours them, fills the note-status list and applies localised
 * labels. PopulateData copies Test's notes, flags and status into the controls and subscribes to
 * Test.Updated, so later changes to Test.Notes reach the text box. SaveData copies the controls
 * back into Test, or returns false and writes nothing when a cannot-complete note has no text. The
 * icon and picture buttons open the attach, users and auto-note screens on the same Test object,
 * and Dispose drops the Updated subscription.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using com.ralletro.sw.elmelin.app.Code;
using com.ralletro.sw.elmelin.app.Constants;
using com.ralletro.sw.elmelin.app.Extentions;
using com.ralletro.sw.elmelin.data;

namespace com.ralletro.sw.elmelin.app
{
    public class TestNote : TestForm
    {
        #region Constructors
        /// <summary>
        /// InitializeComponent must run before SetupScreen, because SetupScreen sets colours and
        /// items on controls that exist only once InitializeComponent has created them.
        /// </summary>
        public TestNote()
        {
            InitializeComponent();

            SetupScreen();
        }
        #endregion

        #region Overrides
        protected override void OnIconClicked(EventArgs e)
        {
            base.OnIconClicked(e);

            // The cannot-complete check comes before the licence check, so that message wins when
            // both apply.
            if (chkCannotTest.Checked)
            {
                ShowMessage(
                    this.GetLocalisedText ("CannotAddDocument_CouldNotComplete_Title"),
                    this.GetLocalisedText ("CannotAddDocument_CouldNotComplete"));
                return;
            }

            // Attachments are refused when the licence setting does not allow document upload.
            if (!SettingsData.Default().documentUploadAllowed)
            {
                ShowMessage(this.GetLocalisedText ("LicenceExceeded_Title"), this.GetLocalisedText ("UploadDocument_LicenceExceeded_Message"));
                return;
            }

            // The attach screen gets the same Test instance being edited here, not a separate
            // record.
            AttachFile attachWindow = FormHelper.OpenForm<AttachFile>();
            attachWindow.PopulateForm(Test);
        }

        /// <summary>
        /// Wired to picUsers in InitializeComponent. Like the attach button, it refuses while the
        /// cannot-complete box is ticked; otherwise it opens the users screen for this Test.
        /// </summary>
        private void picUsers_Click(object sender, EventArgs e)
        {
            if (chkCannotTest.Checked)
            {
                ShowMessage(this.GetLocalisedText ("CannotAddWU_Title"), this.GetLocalisedText ("CannotAddWU_Message"));
                return;
            }

            TestNoteUsers testNoteUsers = FormHelper.OpenForm<TestNoteUsers>();
            testNoteUsers.PopulateForm(Test);
        }

        /// <summary>
        /// Unlike the users and attach buttons, this opens even while the cannot-complete box is
        /// ticked.
        /// </summary>
        private void picAutoNote_Click(object sender, EventArgs e)
        {
            AutoNotes autoNotes = FormHelper.OpenForm<AutoNotes>();
            // The current text is copied into Test.Notes before the picker is populated, so the
            // picker works from what is typed now rather than from the last saved note.
            Test.Notes = txtNewNote.Text;
            autoNotes.PopulateForm(Test);
        }

        /// <summary>
        /// Subscribed in PopulateData and unsubscribed in Dispose. It copies Test.Notes into the
        /// text box whenever Test raises Updated.
        /// </summary>
        private void Test_Updated(object sender, EventArgs e)
        {
            // The handler is removed when the form is disposed, and a disposed form must not touch
            // its controls. An empty note is ignored so that an update cannot blank out text
            // already typed.
            if (!this.IsDisposed && !String.IsNullOrEmpty(Test.Notes))
            {
                txtNewNote.Text = Test.Notes;
            }
        }

        /// <summary>
        /// The status match uses ordinal, case-sensitive string equality. For example,
        /// "IN_PROGRESS" selects In Progress, while "in_progress" matches nothing.
        /// </summary>
        protected override void PopulateData()
        {
            txtNewNote.Text = Test.Notes;
            chkImedAction.Checked = Test.ImmediateAction;
            chkCannotTest.Checked = Test.CannotComplete;
            // With a null or empty status the default chosen in PopulateNoteStatus stays selected.
            // A status that matches no item also leaves that default selected.
            if (!String.IsNullOrEmpty(Test.NoteStatus))
            {
                foreach (var combo in cboNoteStatus.Items)
                {
                    // The cast holds because PopulateNoteStatus adds only ComboItem instances.
                    if (((ComboItem)combo).Value== Test.NoteStatus)
                    {
                        cboNoteStatus.SelectedItem = combo;
                        break;
                    }
                }
            }

            // Removed first, so populating again does not attach the handler twice.
            Test.Updated -= Test_Updated;
            Test.Updated += Test_Updated;
        }

        /// <summary>
        /// The check tests only the text length. So "   " (length 3) passes, and only a truly empty
        /// box with cannot-complete ticked returns false.
        /// </summary>
        protected override Boolean SaveData()
        {
            // A cannot-complete note must carry text. The save is refused and nothing is written
            // back to Test until there is some.
            if (chkCannotTest.Checked 
                && txtNewNote.Text.Length == 0)
            {
                ShowMessage(
                    this.GetLocalisedText ("CannotComplete_RequiredMsg_Title"),
                    this.GetLocalisedText ("CannotComplete_RequiredMsg_Message"));
                return false;
            }

            // All four fields are written together, after validation, so a refused save leaves
            // every field of Test as it was.
            Test.Notes = txtNewNote.Text;
            Test.ImmediateAction = chkImedAction.Checked;
            // With no status selected, an empty string is stored rather than null.
            Test.NoteStatus = cboNoteStatus.SelectedItem == null ?
                String.Empty : ((ComboItem)cboNoteStatus.SelectedItem).Value;
            Test.CannotComplete = chkCannotTest.Checked;

            return true;
        }

        /// <summary>
        /// Gives the labels, panel and check boxes the pale blue and light grey scheme, then fills
        /// the status list and applies the localised texts.
        /// </summary>
        private void SetupScreen()
        {
            // The note button is repurposed to open the attach screen handled in OnIconClicked.
            NoteButtonImage = Global.AddFile;
            OverrideNoteButton = true;

            lblBorderLeft.BackColor = Colour.PaleBlue;
            lblBorderRight.BackColor = Colour.PaleBlue;
            lblBorderTop.BackColor = Colour.PaleBlue;
            lblPriorityDivider.BackColor = Colour.LightGrey;
            lblImedAction.BackColor = Colour.PaleBlue;
            lblCannotTest.BackColor = Colour.PaleBlue;
            lblOutOfSpecDivider.BackColor = Colour.LightGrey;
            lblCannotTestDivider.BackColor = Colour.LightGrey;
            lblCannotTestSpacer.BackColor = Colour.PaleBlue;
            lblNoteStatus.BackColor = Colour.PaleBlue;
            lblWatchUsers.BackColor = Colour.PaleBlue;
            lblPreviousSpacer.BackColor = Colour.PaleBlue;
            lblDivider.BackColor = Colour.LightGrey;

            pnlPriority.BackColor = Colour.PaleBlue;
           
            chkImedAction.BackColor = Colour.PaleBlue;
            chkCannotTest.BackColor  = Colour.PaleBlue;

            // The status list must be filled before ResetText and before PopulateData, which
            // selects from these items.
            PopulateNoteStatus();
            ResetText();
        }

        /// <summary>
        /// Stored values are the upper-case codes; PopulateData matches them exactly, so renaming a
        /// Value orphans saved statuses.
        /// </summary>
        void PopulateNoteStatus()
        {
            // Clearing first means a second call rebuilds the five items instead of appending
            // duplicates. DisplayMember shows Name, while PopulateData and SaveData work with
            // Value.
            cboNoteStatus.Items.Clear();
            cboNoteStatus.DisplayMember = "Name";
            cboNoteStatus.ValueMember = "Value";
           
            var defaultItem = new ComboItem {Name = "Unacknowledged", Value = "UNACKNOWLEDGED"};
            cboNoteStatus.Items.Add(defaultItem);
            
            var item = new ComboItem { Name = "Acknowledged", Value = "ACKNOWLEDGED" };
            cboNoteStatus.Items.Add(item);

            item = new ComboItem { Name = "In Progress", Value = "IN_PROGRESS" };
            cboNoteStatus.Items.Add(item);

            item = new ComboItem { Name = "Awaiting Feedback", Value = "AWAITING_FEEDBACK" };
            cboNoteStatus.Items.Add(item);

            item = new ComboItem { Name = "Propose Closure", Value = "PROPOSE_CLOSURE" };
            cboNoteStatus.Items.Add(item);

            // Unacknowledged is the default for a new note.
            cboNoteStatus.SelectedItem = defaultItem;
        }

        /// <summary>
        /// The base reset runs first. Then the four localised strings replace the designer texts
        /// such as "Watch Users" and "Cannot Test".
        /// </summary>
        protected override void ResetText()
        {
            base.ResetText();

            lblWatchUsers.Text = this.GetLocalisedText("TestNote_lblWatchUsers");
            lblImedAction.Text = this.GetLocalisedText("TestNote_lblImedAction");
            lblNoteStatus.Text = this.GetLocalisedText("TestNote_lblNoteStatus");
            lblCannotTest.Text = this.GetLocalisedText("TestNote_lblCannotTest");
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Removing Test_Updated stops Test from keeping a reference to this form and calling into
        /// it after disposal. The null check covers a form whose Test was never set.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && Test != null)
            {
                Test.Updated -= Test_Updated;
            }
            if (disposing && (this.components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer container, disposed in Dispose together with whatever it holds.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Label lblWatchUsers;
        private Panel pnlPriority;
        private System.Windows.Forms.Label lblNoteStatus;
        private System.Windows.Forms.ComboBox cboNoteStatus;
        private System.Windows.Forms.Label lblPriorityDivider;
        private System.Windows.Forms.Panel pnlOutOfSpec;
        private System.Windows.Forms.CheckBox chkImedAction;
        private System.Windows.Forms.Label lblImedAction;
        private System.Windows.Forms.Label lblOutOfSpecDivider;
        private System.Windows.Forms.Panel pnlEdit;
        private System.Windows.Forms.Label lblBorderLeft;
        private System.Windows.Forms.Label lblBorderRight;
        private System.Windows.Forms.Label lblBorderTop;
        private TextBox txtNewNote;
        /// <summary>
        /// Assigned to the form's Menu at the end of InitializeComponent.
        /// </summary>
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.Label lblDivider;
        private Panel panel1;
        private PictureBox picUsers;
        private Label lblPreviousSpacer;
        private Panel pnlCannotTest;
        private CheckBox chkCannotTest;
        private Label lblCannotTest;
        private Label lblCannotTestSpacer;
        private Label lblCannotTestDivider;
        private Panel panel2;
        private PictureBox picAutoNote;

       
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TestNote));
            this.lblWatchUsers = new System.Windows.Forms.Label();
            this.pnlPriority = new System.Windows.Forms.Panel();
            this.cboNoteStatus = new System.Windows.Forms.ComboBox();
            this.lblNoteStatus = new System.Windows.Forms.Label();
            this.lblPriorityDivider = new System.Windows.Forms.Label();
            this.pnlOutOfSpec = new System.Windows.Forms.Panel();
            this.chkImedAction = new System.Windows.Forms.CheckBox();
            this.lblImedAction = new System.Windows.Forms.Label();
            this.lblOutOfSpecDivider = new System.Windows.Forms.Label();
            this.pnlEdit = new System.Windows.Forms.Panel();
            this.txtNewNote = new System.Windows.Forms.TextBox();
            this.lblBorderRight = new System.Windows.Forms.Label();
            this.lblBorderTop = new System.Windows.Forms.Label();
            this.lblBorderLeft = new System.Windows.Forms.Label();
            this.lblDivider = new System.Windows.Forms.Label();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblPreviousSpacer = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.picAutoNote = new System.Windows.Forms.PictureBox();
            this.picUsers = new System.Windows.Forms.PictureBox();
            this.pnlCannotTest = new System.Windows.Forms.Panel();
            this.chkCannotTest = new System.Windows.Forms.CheckBox();
            this.lblCannotTest = new System.Windows.Forms.Label();
            this.lblCannotTestSpacer = new System.Windows.Forms.Label();
            this.lblCannotTestDivider = new System.Windows.Forms.Label();
            this.pnlPriority.SuspendLayout();
            this.pnlOutOfSpec.SuspendLayout();
            this.pnlEdit.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pnlCannotTest.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblWatchUsers
            // 
            this.lblWatchUsers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblWatchUsers.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblWatchUsers.Location = new System.Drawing.Point(0, 10);
            this.lblWatchUsers.Name = "lblWatchUsers";
            this.lblWatchUsers.Size = new System.Drawing.Size(170, 25);
            this.lblWatchUsers.Text = "Watch Users";
            // 
            // pnlPriority
            // 
            this.pnlPriority.Controls.Add(this.cboNoteStatus);
            this.pnlPriority.Controls.Add(this.lblNoteStatus);
            this.pnlPriority.Controls.Add(this.lblPriorityDivider);
            this.pnlPriority.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlPriority.Location = new System.Drawing.Point(0, 238);
            this.pnlPriority.Name = "pnlPriority";
            this.pnlPriority.Size = new System.Drawing.Size(240, 30);
            // 
            // cboNoteStatus
            // 
            this.cboNoteStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboNoteStatus.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.cboNoteStatus.Location = new System.Drawing.Point(100, 0);
            this.cboNoteStatus.Name = "cboNoteStatus";
            this.cboNoteStatus.Size = new System.Drawing.Size(140, 27);
            this.cboNoteStatus.TabIndex = 1;
            // 
            // lblNoteStatus
            // 
            this.lblNoteStatus.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblNoteStatus.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblNoteStatus.Location = new System.Drawing.Point(0, 0);
            this.lblNoteStatus.Name = "lblNoteStatus";
            this.lblNoteStatus.Size = new System.Drawing.Size(100, 29);
            this.lblNoteStatus.Text = "Note Status";
            // 
            // lblPriorityDivider
            // 
            this.lblPriorityDivider.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblPriorityDivider.Location = new System.Drawing.Point(0, 29);
            this.lblPriorityDivider.Name = "lblPriorityDivider";
            this.lblPriorityDivider.Size = new System.Drawing.Size(240, 1);
            // 
            // pnlOutOfSpec
            // 
            this.pnlOutOfSpec.Controls.Add(this.chkImedAction);
            this.pnlOutOfSpec.Controls.Add(this.lblImedAction);
            this.pnlOutOfSpec.Controls.Add(this.lblOutOfSpecDivider);
            this.pnlOutOfSpec.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlOutOfSpec.Location = new System.Drawing.Point(0, 208);
            this.pnlOutOfSpec.Name = "pnlOutOfSpec";
            this.pnlOutOfSpec.Size = new System.Drawing.Size(240, 30);
            // 
            // chkImedAction
            // 
            this.chkImedAction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkImedAction.Location = new System.Drawing.Point(100, 0);
            this.chkImedAction.Name = "chkImedAction";
            this.chkImedAction.Size = new System.Drawing.Size(140, 29);
            this.chkImedAction.TabIndex = 3;
            // 
            // lblImedAction
            // 
            this.lblImedAction.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblImedAction.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblImedAction.Location = new System.Drawing.Point(0, 0);
            this.lblImedAction.Name = "lblImedAction";
            this.lblImedAction.Size = new System.Drawing.Size(100, 29);
            this.lblImedAction.Text = "Imed. Action";
            // 
            // lblOutOfSpecDivider
            // 
            this.lblOutOfSpecDivider.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblOutOfSpecDivider.Location = new System.Drawing.Point(0, 29);
            this.lblOutOfSpecDivider.Name = "lblOutOfSpecDivider";
            this.lblOutOfSpecDivider.Size = new System.Drawing.Size(240, 1);
            this.lblOutOfSpecDivider.Text = "label4";
            // 
            // pnlEdit
            // 
            this.pnlEdit.Controls.Add(this.txtNewNote);
            this.pnlEdit.Controls.Add(this.lblBorderRight);
            this.pnlEdit.Controls.Add(this.lblBorderTop);
            this.pnlEdit.Controls.Add(this.lblBorderLeft);
            this.pnlEdit.Controls.Add(this.lblDivider);
            this.pnlEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlEdit.Location = new System.Drawing.Point(0, 100);
            this.pnlEdit.Name = "pnlEdit";
            this.pnlEdit.Size = new System.Drawing.Size(240, 78);
            // 
            // txtNewNote
            // 
            this.txtNewNote.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtNewNote.Location = new System.Drawing.Point(10, 2);
            this.txtNewNote.Multiline = true;
            this.txtNewNote.Name = "txtNewNote";
            this.txtNewNote.Size = new System.Drawing.Size(220, 75);
            this.txtNewNote.TabIndex = 7;
            // 
            // lblBorderRight
            // 
            this.lblBorderRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblBorderRight.Location = new System.Drawing.Point(230, 2);
            this.lblBorderRight.Name = "lblBorderRight";
            this.lblBorderRight.Size = new System.Drawing.Size(10, 75);
            // 
            // lblBorderTop
            // 
            this.lblBorderTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblBorderTop.Location = new System.Drawing.Point(10, 0);
            this.lblBorderTop.Name = "lblBorderTop";
            this.lblBorderTop.Size = new System.Drawing.Size(230, 2);
            // 
            // lblBorderLeft
            // 
            this.lblBorderLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblBorderLeft.Location = new System.Drawing.Point(0, 0);
            this.lblBorderLeft.Name = "lblBorderLeft";
            this.lblBorderLeft.Size = new System.Drawing.Size(10, 77);
            // 
            // lblDivider
            // 
            this.lblDivider.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblDivider.Location = new System.Drawing.Point(0, 77);
            this.lblDivider.Name = "lblDivider";
            this.lblDivider.Size = new System.Drawing.Size(240, 1);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblWatchUsers);
            this.panel1.Controls.Add(this.lblPreviousSpacer);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 65);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 35);
            // 
            // lblPreviousSpacer
            // 
            this.lblPreviousSpacer.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblPreviousSpacer.Location = new System.Drawing.Point(0, 0);
            this.lblPreviousSpacer.Name = "lblPreviousSpacer";
            this.lblPreviousSpacer.Size = new System.Drawing.Size(170, 10);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.picAutoNote);
            this.panel2.Controls.Add(this.picUsers);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(170, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(70, 35);
            // 
            // picAutoNote
            // 
            this.picAutoNote.Dock = System.Windows.Forms.DockStyle.Right;
            this.picAutoNote.Image = ((System.Drawing.Image)(resources.GetObject("picAutoNote.Image")));
            this.picAutoNote.Location = new System.Drawing.Point(0, 0);
            this.picAutoNote.Name = "picAutoNote";
            this.picAutoNote.Size = new System.Drawing.Size(35, 35);
            this.picAutoNote.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picAutoNote.Click += new System.EventHandler(picAutoNote_Click);
            // 
            // picUsers
            // 
            this.picUsers.Dock = System.Windows.Forms.DockStyle.Right;
            this.picUsers.Image = ((System.Drawing.Image)(resources.GetObject("picUsers.Image")));
            this.picUsers.Location = new System.Drawing.Point(35, 0);
            this.picUsers.Name = "picUsers";
            this.picUsers.Size = new System.Drawing.Size(35, 35);
            this.picUsers.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picUsers.Click += new System.EventHandler(this.picUsers_Click);
            // 
            // pnlCannotTest
            // 
            this.pnlCannotTest.Controls.Add(this.chkCannotTest);
            this.pnlCannotTest.Controls.Add(this.lblCannotTest);
            this.pnlCannotTest.Controls.Add(this.lblCannotTestSpacer);
            this.pnlCannotTest.Controls.Add(this.lblCannotTestDivider);
            this.pnlCannotTest.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlCannotTest.Location = new System.Drawing.Point(0, 178);
            this.pnlCannotTest.Name = "pnlCannotTest";
            this.pnlCannotTest.Size = new System.Drawing.Size(240, 30);
            // 
            // chkCannotTest
            // 
            this.chkCannotTest.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkCannotTest.Location = new System.Drawing.Point(100, 2);
            this.chkCannotTest.Name = "chkCannotTest";
            this.chkCannotTest.Size = new System.Drawing.Size(140, 27);
            this.chkCannotTest.TabIndex = 3;
            // 
            // lblCannotTest
            // 
            this.lblCannotTest.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblCannotTest.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblCannotTest.Location = new System.Drawing.Point(0, 2);
            this.lblCannotTest.Name = "lblCannotTest";
            this.lblCannotTest.Size = new System.Drawing.Size(100, 27);
            this.lblCannotTest.Text = "Cannot Test";
            // 
            // lblCannotTestSpacer
            // 
            this.lblCannotTestSpacer.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblCannotTestSpacer.Location = new System.Drawing.Point(0, 0);
            this.lblCannotTestSpacer.Name = "lblCannotTestSpacer";
            this.lblCannotTestSpacer.Size = new System.Drawing.Size(240, 2);
            // 
            // lblCannotTestDivider
            // 
            this.lblCannotTestDivider.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblCannotTestDivider.Location = new System.Drawing.Point(0, 29);
            this.lblCannotTestDivider.Name = "lblCannotTestDivider";
            this.lblCannotTestDivider.Size = new System.Drawing.Size(240, 1);
            this.lblCannotTestDivider.Text = "label4";
            // 
            // TestNote
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.pnlEdit);
            this.Controls.Add(this.pnlCannotTest);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnlOutOfSpec);
            this.Controls.Add(this.pnlPriority);
            this.DisplayDescriptionButton = true;
            this.DisplayNoteButton = true;
            this.Menu = this.mainMenu1;
            this.Name = "TestNote";
            this.Text = APP_NAME;
            this.Controls.SetChildIndex(this.pnlPriority, 0);
            this.Controls.SetChildIndex(this.pnlOutOfSpec, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.pnlCannotTest, 0);
            this.Controls.SetChildIndex(this.pnlEdit, 0);
            this.pnlPriority.ResumeLayout(false);
            this.pnlOutOfSpec.ResumeLayout(false);
            this.pnlEdit.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.pnlCannotTest.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
