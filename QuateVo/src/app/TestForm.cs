using System;
using System.Drawing;
using System.Windows.Forms;
using com.ralletro.sw.elmelin.app.Code;
using com.ralletro.sw.elmelin.app.Extentions;
using com.ralletro.sw.elmelin.app.Models;
using ExtentionMethods = com.ralletro.sw.elmelin.app.Extentions.ExtentionMethods;

namespace com.ralletro.sw.elmelin.app
{
    /// <summary>
    /// A base form that is used as a 'stem' from which to dervive new tests from. The form allows for the notes button to be disabled although is it enabled by default.
    /// </summary>
    public partial class TestForm : QuateVoForm
    {
        private const string MESSAGE_REFERENCE_NOTES_REQUIRED = "NOTES_REQUIRED";

        private System.Windows.Forms.Panel _pnlContainer;
        private System.Windows.Forms.Panel _pnlButtons;
        private System.Windows.Forms.Label _lblInstructions;
        private System.Windows.Forms.PictureBox _picNotes;
        private System.Windows.Forms.PictureBox _picDescription;
        private System.Windows.Forms.Button _btnSave;
        private System.Windows.Forms.Button _btnCancel;

        public TestForm()
        {
            // The note screen is opened by default. Derived forms or callers set this to true to
            // handle the notes icon themselves.
            OverrideNoteButton = false;//By default this is false.
            InitialiseComponent();

            SetupMenuButtons();

        }

        /// <summary>
        /// Gets or sets the view model for the test
        /// </summary>
        /// <value>
        /// The test.
        /// </value>
        public AssetTest Test { get; set; }

        /// <summary>
        /// Gets or sets the instructions.
        /// </summary>
        /// <value>
        /// The instructions.
        /// </value>
        public string Instructions
        {
            get { return _lblInstructions.Text; }
            set { _lblInstructions.Text = value; }
        }

        /// <summary>
        /// Gets a value indicating whether or not this form reqires a result to validate before it can be saved.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [validate data]; otherwise, <c>false</c>.
        /// </value>
        protected virtual bool ValidateResult
        {
            // Derived forms return true when a saved result must pass the note check before the
            // form may close.
            get { return false; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [override note button].
        /// </summary>
        /// <value>
        ///     <c>true</c> if [override note button]; otherwise, <c>false</c>.
        /// </value>
        public bool OverrideNoteButton { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [override description button].
        /// </summary>
        /// <value>
        ///     <c>true</c> if [override description button]; otherwise, <c>false</c>.
        /// </value>
        public bool OverrideDescriptionButton { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [display note button].
        /// </summary>
        /// <value>
        ///     <c>true</c> if [display note button]; otherwise, <c>false</c>.
        /// </value>
        public bool DisplayNoteButton { get { return _picNotes.Visible; } set { _picNotes.Visible = value; } }

        /// <summary>
        /// Gets or sets a value indicating whether [display description button].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [display description button]; otherwise, <c>false</c>.
        /// </value>
        public bool DisplayDescriptionButton { get { return _picDescription.Visible; } set { _picDescription.Visible = value; } }

        /// <summary>
        /// Gets or sets the note button image.
        /// </summary>
        /// <value>
        /// The note button image.
        /// </value>
        public Image NoteButtonImage { get { return _picNotes.Image; } set { _picNotes.Image = value; } }

        /// <summary>
        /// Gets or sets the description button image.
        /// </summary>
        /// <value>
        /// The description button image.
        /// </value>
        public Image DescriptionButtonImage { get { return _picDescription.Image; } set { _picDescription.Image = value; } }

        /// <summary>
        /// Gets a value indicating whether [data available].
        /// </summary>
        /// <value>
        /// <c>true</c> if [data available]; otherwise, <c>false</c>.
        /// </value>
        protected bool DataAvailable
        {
            // This is false when no test has been assigned, as well as when the test reports
            // itself unpopulated.
            get { return (Test != null && Test.IsPopulated); }
        }

        #region Events / Handling

        /// <summary>
        /// Occurs when [icon clicked].
        /// </summary>
        public event EventHandler IconClicked;

        /// <summary>
        /// Called when [icon clicked].
        /// </summary>
        /// <param name="e">The e.</param>
        protected virtual void OnIconClicked(EventArgs e)
        {
            if (IconClicked != null) IconClicked(this, e);
        }

        /// <summary>
        /// Occurs when [description icon clicked].
        /// </summary>
        public event EventHandler DescriptionIconClicked;

        /// <summary>
        /// Called when [description icon clicked].
        /// </summary>
        /// <param name="e">The e.</param>
        protected virtual void OnDescriptionIconClicked(EventArgs e)
        {
            if (DescriptionIconClicked != null) DescriptionIconClicked(this, e);
        }

        /// <summary>
        /// Handles the Click event of the _picNotes control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void _picNotes_Click(object sender, EventArgs e)
        {
            // With the override set, the note screen is not opened. The IconClicked event below
            // still fires either way, so a derived form or a subscriber can supply its own
            // behaviour.
            if (!OverrideNoteButton)
            {
                var frm = FormHelper.OpenForm<TestNote>();
                frm.PopulateForm(Test);                
            }
            OnIconClicked(EventArgs.Empty);
        }

        /// <summary>
        /// Handles the Click event of the _picDescription control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void _picDescription_Click(object sender, EventArgs e)
        {
            // With the override set, the description screen is not opened. The
            // DescriptionIconClicked event below still fires either way.
            if (!OverrideDescriptionButton)
            {
                var frm = FormHelper.OpenForm<TestDescription>();
                frm.Populate(Test.TestName, Test.Description);
            }
            OnDescriptionIconClicked(EventArgs.Empty);
        }

        /// <summary>
        /// Handles the Click event of the btnCancel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (CloseForm())
                Close();
        }

        /// <summary>
        /// Handles the Click event of the btnSave control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            Save();
        }

        #endregion

        /// <summary>
        /// Populates the form.
        /// </summary>
        /// <param name="test">The system test.</param>
        public void PopulateForm(AssetTest test)
        {
            // Test is assigned before anything reads it, so the argument must not be null.
            Test = test;
            Instructions = Test.TestName;

            // EnsurePopulated runs before PopulateData, so derived forms always receive a
            // populated test. The instructions are taken from TestName before this call.
            Test.EnsurePopulated();

            PopulateData();
        }

        /// <summary>
        /// Populates the data.
        /// </summary>
        protected virtual void PopulateData()
        {
            //Derived Classes
        }

        /// <summary>
        /// Displays the sync screen prompt.
        /// </summary>
        protected override void DisplaySyncScreenPrompt()
        {
            ShowMessage(this.GetLocalisedText("NotSyncButton_Title"),
                        string.Format(this.GetLocalisedText("NotSyncButton_Message")));
        }

        /// <summary>
        /// Saves the data.
        /// </summary>
        private void Save()
        {
            // Order matters here. The derived class stores its result first, then the notes are
            // checked against that result. Only then are listeners told and the form closed. If
            // SaveData returns false, nothing else happens and the form stays open.
            if (SaveData())
            {
                if (ValidateResult)
                {
                    // When the notes are not valid, the method returns without notifying or
                    // closing. The message is tagged with MESSAGE_REFERENCE_NOTES_REQUIRED so that
                    // MessageClosed opens the note screen once the user dismisses it.
                    if (!Test.ValidateNotes())
                    {
                        string reason = string.Empty;

                        // The reason line is added only when there is a compliance string to
                        // quote. Otherwise the body ends after the generic text.
                        if (Test.ResultComplianceString != string.Empty)
                            reason = Environment.NewLine + string.Format(this.GetLocalisedText("TestForm_NotesRequired_Reason"),
                                                                            Test.Result,
                                                                            Test.ResultComplianceString);

                        ShowMessage(this.GetLocalisedText("TestForm_NotesRequired_Title"),
                                    Test.TestName + " - " + this.GetLocalisedText("TestForm_NotesRequired_Body") + reason, 
                                    MESSAGE_REFERENCE_NOTES_REQUIRED);

                        return;
                    }
                }

                // This runs only after a successful save and, where ValidateResult is true, a
                // passing note check. It runs before Close so listeners see the update while the
                // form still exists.
                Test.NotifyUpdated(GetType());
                Close();
            }
        }

        /// <summary>
        /// Saves the data.
        /// </summary>
        protected virtual bool SaveData()
        {
            // Returning false stops the save: no validation, no notification and no close.
            return true;
        }

///<summary>
/// Closes the form.
/// </summary>
protected virtual bool CloseForm()
        {
            // Returning false keeps the form open when Cancel is pressed.
            return true;
        }

        private void SetupMenuButtons()
        {
            // The last argument gives the order of the buttons in the menu: Save takes position 1
            // and Cancel position 2, both docked right.
            _btnSave = FormMenu.AddButton(this.GetLocalisedText("Standard_Save"), DockStyle.Right, 1);
            _btnCancel = FormMenu.AddButton(this.GetLocalisedText("Standard_Cancel"), DockStyle.Right, 2);

            //Wire up events
            _btnSave.Click += new EventHandler(btnSave_Click);
            _btnCancel.Click += new EventHandler(btnCancel_Click);
        }

        protected override void ResetText()
        {
            base.ResetText();

            // The buttons are assigned only in SetupMenuButtons, which the constructor calls after
            // InitialiseComponent. Until then they are null, so the text is refreshed only for
            // buttons that exist.
            if (_btnSave != null)
                _btnSave.Text = this.GetLocalisedText("Standard_Save");

            if (_btnCancel != null)
                _btnCancel.Text = this.GetLocalisedText("Standard_Cancel");
        }

        /// <summary>
        /// Initialises the component.
        /// </summary>
        private void InitialiseComponent()
        {
            this._pnlContainer = new System.Windows.Forms.Panel();
            this._lblInstructions = new System.Windows.Forms.Label();
            this._picNotes = new System.Windows.Forms.PictureBox();
            this._picDescription = new System.Windows.Forms.PictureBox();
            this._pnlButtons = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            this._pnlContainer.SuspendLayout();
            this._pnlContainer.Controls.Add(this._lblInstructions);
            // The buttons panel is added after the label, so it is docked first and claims 70 of
            // the 240 pixels on the right. The filling label gets the remaining 170.
            this._pnlContainer.Controls.Add(this._pnlButtons);
            this._pnlContainer.Dock = DockStyle.Top;
            this._pnlContainer.Location = new System.Drawing.Point(0, 30);
            this._pnlContainer.Size = new System.Drawing.Size(240, 35);
            this._lblInstructions.Dock = DockStyle.Fill;
            this._lblInstructions.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this._lblInstructions.Location = new System.Drawing.Point(0, 0);
            this._lblInstructions.Size = new System.Drawing.Size(240, 35);
            this._pnlButtons.Controls.Add(this._picDescription);
            // The notes picture is added last, so it is docked first and sits at the far right (x
            // 35). The description picture fills the other 35 pixels at x 0, and the two together
            // make up the 70 pixel panel.
            this._pnlButtons.Controls.Add(this._picNotes);
            this._pnlButtons.Dock = DockStyle.Right;
            this._pnlButtons.Location = new System.Drawing.Point(205, 0);
            this._pnlButtons.Size = new System.Drawing.Size(70, 35);
            this._picNotes.Dock = DockStyle.Right;
            this._picNotes.Image = Global.EditIcon;
            this._picNotes.Location = new System.Drawing.Point(35, 0);
            this._picNotes.Size = new System.Drawing.Size(35, 35);
            // The icons are stretched to the fixed 35 by 35 box whatever their own size.
            this._picNotes.SizeMode = PictureBoxSizeMode.StretchImage;
            this._picNotes.Click += new System.EventHandler(this._picNotes_Click);
            this._picDescription.Dock = DockStyle.Right;
            this._picDescription.Image = Global.info;
            this._picDescription.Location = new System.Drawing.Point(0, 0);
            this._picDescription.Size = new System.Drawing.Size(35, 35);
            this._picDescription.SizeMode = PictureBoxSizeMode.StretchImage;
            this._picDescription.Click += new System.EventHandler(this._picDescription_Click);
            this.Controls.Add(this._pnlContainer);
            // Index 0 is the front of the z-order. Docking is laid out from the back, so this
            // panel takes whatever top space is left after the form's other top-docked controls.
            this.Controls.SetChildIndex(this._pnlContainer, 0);
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this._pnlContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Messages the closed.
        /// </summary>
        /// <param name="reference">The reference.</param>
        public override void MessageClosed(object reference)
        {
            // Only the notes-required message leads to the note screen. Other messages, and a null
            // reference, are ignored here.
            if (reference != null && reference.ToString() == MESSAGE_REFERENCE_NOTES_REQUIRED)
            {
                var form = FormHelper.OpenForm<TestNote>();
                form.PopulateForm(Test);
            }
        }
    }
}
