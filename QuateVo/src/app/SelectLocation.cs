/*
 * Wraps SelectLocationControl in a form so the user can pick a location. The caller fills the list
 * through PopulateLocation and subscribes to LocationSelected. The Select button raises that event
 * and then closes the form, while the Close button shuts it without raising anything. The chosen
 * id lives in the embedded control and is read through SelectedLocationId, so handlers can read it
 * while the event runs, before Close is called.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using com.ralletro.sw.elmelin.app.Extentions;
using com.ralletro.sw.elmelin.app.UserControls;

namespace com.ralletro.sw.elmelin.app
{
    /// <summary>
    /// Select Locaion window
    ///  </summary>
    public class SelectLocation : QuateVoForm
    {
        private Button btnSelect;
        private Button btnClose;
        private System.ComponentModel.IContainer components;
        private SelectLocationControl selectLocationControl1;
        public SelectLocation()
        {
            this.InitializeComponent();
            this.SetupScreen();
        }

        /// <summary>
        /// Forwards to the embedded control, so the value reflects whatever is selected there at
        /// the moment of reading.
        /// </summary>
        public long SelectedLocationId
        {
            get
            {
                return this.selectLocationControl1.SelectedLocationId;
            }
        }

        #region "Events"
        public event EventHandler LocationSelected;
        #endregion

        #region "Event Handlers"
        /// <summary>
        /// With no subscribers, the null check makes raising the event a no-op.
        /// </summary>
        private void OnLocationSelected(EventArgs e)
        {
            if (LocationSelected != null)
            {
                LocationSelected(this, e);
            }
        }
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// The event is raised before Close so subscribers see the form and its control still open.
        /// </summary>
        private void btnSelect_Click(object sender, EventArgs e)
        {
            this.OnLocationSelected(EventArgs.Empty);
            this.Close();
        }
        #endregion
        #region "Methods"
        /// <summary>
        /// Runs after InitializeComponent in the constructor, so the menu buttons are added once
        /// the embedded control exists. Both buttons are docked right at index 0.
        /// </summary>
        private void SetupScreen()
        {
            this.btnSelect = this.FormMenu.AddButton(this.GetLocalisedText("Standard_Select"), DockStyle.Right, 0);
            this.btnSelect.Click += new EventHandler(this.btnSelect_Click);
            this.btnClose = this.FormMenu.AddButton(this.GetLocalisedText("Standard_Close"), DockStyle.Right, 0);
            this.btnClose.Click += new EventHandler(this.btnClose_Click);

            this.AutoScaleDimensions = new SizeF(96, 96);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ResetText();
        }
        protected override void ResetText()
        {
            base.ResetText();
        }
        public void PopulateLocation(System.Collections.Generic.List<long> locationList)
        {
            this.selectLocationControl1.PopulateLocation(locationList);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here when it exists; base.Dispose handles
            // the rest of the form.
            if (disposing)
            {
                if (this.components != null) this.components.Dispose();
            }
            base.Dispose(disposing);
        }



        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.selectLocationControl1 = new com.ralletro.sw.elmelin.app.UserControls.SelectLocationControl();
            this.SuspendLayout();
            // 
            // selectLocationControl1
            // 
            this.selectLocationControl1.AutoScroll = true;
            this.selectLocationControl1.BackColor = System.Drawing.Color.White;
            this.selectLocationControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.selectLocationControl1.Location = new System.Drawing.Point(0, 30);
            this.selectLocationControl1.Name = "selectLocationControl1";
            this.selectLocationControl1.Size = new System.Drawing.Size(240, 264);
            this.selectLocationControl1.TabIndex = 1;
            // 
            // SelectLocation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.selectLocationControl1);
            this.Name = "SelectLocation";
            this.Text = APP_NAME;
            this.Controls.SetChildIndex(this.selectLocationControl1, 0);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
