/*
 * Shows a test's name and its description, one at a time. Two panels fill the same area above the
 * footer, and footer buttons switch which one is visible. The name panel starts visible and the
 * description panel hidden. The caller passes both texts through Populate. The description goes
 * into a read-only multiline box with a vertical scroll bar, so long text can be scrolled.
 * Captions are localised in ResetText, which the constructor runs once the buttons exist.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using com.ralletro.sw.elmelin.data;
using com.ralletro.sw.elmelin.app.UserControls;
using com.ralletro.sw.elmelin.app.Code;
using com.ralletro.sw.elmelin.app.Models;
using com.ralletro.sw.elmelin.app.Extentions;

namespace com.ralletro.sw.elmelin.app
{
	public class TestDescription : QuateVoForm
	{
		private System.ComponentModel.IContainer components;
        private BottomMenu mbFooter;
		private Panel pnlTestDescription;
		private Label lblDescription;
		private TextBox lblTestDescription;
		private Panel pnlName;
		private Label lblName;
		private Label lblTestName;
		private Button btnDisplayTestName;
		private Button btnDisplayTestDescription;
		private Button btnCancel;

		#region "Windows Form Designer generated code "

        protected override void Dispose( bool disposing )
        {			
            if( disposing )
            {
                if (components != null) 
                    components.Dispose();
            }
            base.Dispose( disposing );
        }		

		private void InitializeComponent()
		{
            this.mbFooter = new BottomMenu();
            this.pnlTestDescription = new Panel();
            this.lblTestDescription = new System.Windows.Forms.TextBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.pnlName = new Panel();
            this.lblTestName = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.pnlTestDescription.SuspendLayout();
            this.pnlName.SuspendLayout();
            this.SuspendLayout();


            this.mbFooter.BackColor = Color.FromArgb(253, 170, 40);
            this.mbFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.mbFooter.ForeColor = Color.FromArgb(17, 41, 55);
            this.mbFooter.Location = new System.Drawing.Point(0, 264);
            this.mbFooter.Name = "mbFooter";
            this.mbFooter.Size = new System.Drawing.Size(240, 30);
            this.mbFooter.TabIndex = 1;
            
            this.pnlTestDescription.Controls.Add(this.lblTestDescription);
            this.pnlTestDescription.Controls.Add(this.lblDescription);
            this.pnlTestDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTestDescription.Location = new System.Drawing.Point(0, 30);
            this.pnlTestDescription.Name = "pnlTestDescription";
            this.pnlTestDescription.Size = new System.Drawing.Size(240, 234);
            this.pnlTestDescription.Visible = false;

            this.lblTestDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTestDescription.Location = new System.Drawing.Point(0, 28);
            this.lblTestDescription.Multiline = true;
            this.lblTestDescription.Name = "lblTestDescription";
            this.lblTestDescription.ReadOnly = true;            
            this.lblTestDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.lblTestDescription.Size = new System.Drawing.Size(240, 206);
            this.lblTestDescription.TabIndex = 0;
            
            this.lblDescription.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblDescription.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lblDescription.Location = new System.Drawing.Point(0, 0);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(240, 28);
            this.lblDescription.Text = "Test Description";
            
            this.pnlName.Controls.Add(this.lblTestName);
            this.pnlName.Controls.Add(this.lblName);
            this.pnlName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlName.Location = new System.Drawing.Point(0, 30);
            this.pnlName.Name = "pnlName";
            this.pnlName.Size = new System.Drawing.Size(240, 234);
            
            this.lblTestName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTestName.Location = new System.Drawing.Point(0, 28);
            this.lblTestName.Name = "lblTestName";
            this.lblTestName.Size = new System.Drawing.Size(240, 206);            
            
            this.lblName.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblName.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lblName.Location = new System.Drawing.Point(0, 0);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(240, 28);
            this.lblName.Text = "Test Name";            
            
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.ControlBox = false;            
            this.Controls.Add(this.pnlName);
            this.Controls.Add(this.pnlTestDescription);
            this.Controls.Add(this.mbFooter);
            this.Name = "TestDescription";
            this.Text = APP_NAME;
            this.Controls.SetChildIndex(this.mbFooter, 0);
            this.Controls.SetChildIndex(this.pnlTestDescription, 0);
            this.Controls.SetChildIndex(this.pnlName, 0);

            this.pnlTestDescription.ResumeLayout(false);
            this.pnlName.ResumeLayout(false);
            this.ResumeLayout(false);  

		}
		#endregion

        /// <summary>
        /// Layout is suspended around the whole setup so the added buttons and localised captions
        /// settle in one layout pass.
        /// </summary>
        public TestDescription()
        {
            this.SuspendLayout();

            this.InitializeComponent();

            this.SetUpButtons();
            
            // Must come after SetUpButtons. The footer buttons first take the designer label text,
            // and this call replaces it with localised captions.
            this.ResetText();

            this.ResumeLayout(false);

        }

        /// <summary>
        /// Exactly one of the two overlapping panels is shown at a time; the other is hidden.
        /// </summary>
        private void btnDisplayTestName_Click(object sender, EventArgs e)
        {
            this.pnlName.Visible = true;
            this.pnlTestDescription.Visible = false;
        }

        private void btnDisplayTestDescription_Click(object sender, EventArgs e)
        {
            this.pnlName.Visible = false;
            this.pnlTestDescription.Visible = true;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Sets the texts only; it does not change which panel is visible.
        /// </summary>
        public void Populate(string testName, string testDesc)
        {
            lblTestName.Text = testName;
            lblTestDescription.Text = testDesc;
        }

        /// <summary>
        /// Replaces the base sync prompt with a message built from the NotSyncButton texts, passing
        /// null and false to ShowMessage.
        /// </summary>
        protected override void DisplaySyncScreenPrompt()
        {
            this.ShowMessage(this.GetLocalisedText("NotSyncButton_Title"),
                string.Format(this.GetLocalisedText("NotSyncButton_Message")),
                null, false);
        }

        /// <summary>
        /// Each button is checked for null so this can run before SetUpButtons has created them.
        /// The footer buttons copy the just-localised label texts, so each panel heading and its
        /// button caption match.
        /// </summary>
        protected override void ResetText()
        {
            base.ResetText();

            lblDescription.Text = this.GetLocalisedText("TestDescription_lblDescription");
            lblName.Text = this.GetLocalisedText("TestDescription_lblName");

            if (btnCancel != null)
            {
                btnCancel.Text = this.GetLocalisedText("Standard_Cancel");
            }
            if (btnDisplayTestDescription != null)
            {
                btnDisplayTestDescription.Text = lblDescription.Text;
            }
            if (btnDisplayTestName != null)
            {
                btnDisplayTestName.Text = lblName.Text;
            }
        }

        private void SetUpButtons()
        {
            this.btnCancel = this.FormMenu.AddButton(this.GetLocalisedText("Standard_Cancel"), DockStyle.Right, 0);
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // Both footer buttons dock left, at indices 1 and 0.
            this.btnDisplayTestDescription = this.mbFooter.AddButton(lblDescription.Text, DockStyle.Left, 1);
            this.btnDisplayTestName = this.mbFooter.AddButton(lblName.Text, DockStyle.Left, 0);
            //Override width to localise correctly
            this.btnDisplayTestDescription.Width = 100;
            this.btnDisplayTestName.Width = 100;
            this.btnDisplayTestDescription.Click += new System.EventHandler(this.btnDisplayTestDescription_Click);
            this.btnDisplayTestName.Click += new System.EventHandler(this.btnDisplayTestName_Click);
        }

	}
}
