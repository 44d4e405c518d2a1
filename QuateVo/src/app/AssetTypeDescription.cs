/*
 * Shows an asset type's name and description and lets the user go on to change the asset's type.
 * Populate fills the name and description text, loads the asset, and decides whether the change
 * button is enabled. That button passes the loaded asset to ChangeAssetType and closes this form.
 * The constructor builds the controls, adds Cancel to FormMenu and then applies localised text, in
 * that order.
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
    /// <summary>
    /// Shows an asset type's name and description. Its button opens ChangeAssetType for the asset
    /// passed to Populate.
    /// </summary>
    public class AssetTypeDescription : QuateVoForm
    {
        private System.ComponentModel.IContainer components;
        private TextBox lblAssetTypeDescription;
        private Label lblAssetTypeName;
        private Label lblDescription;
        private Label lblName;
        private Panel pnlName;
        private Button changeTypebtn;
        private Button btnCancel;

        private Models.Asset assetObj;



        #region "Windows Form Designer generated code "
        protected override void Dispose(bool disposing)
        {
            // Child components are disposed only on an explicit dispose, but the base class is
            // always called.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The panel's controls all dock to the top, and the one added last is placed highest. So,
        /// from the top down, the order is lblName, lblAssetTypeName, lblDescription, the
        /// description box and then the change button. btnCancel is not created here; SetUpButtons
        /// creates it.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblAssetTypeDescription = new System.Windows.Forms.TextBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.pnlName = new System.Windows.Forms.Panel();
            this.lblAssetTypeName = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.changeTypebtn = new System.Windows.Forms.Button();
            this.pnlName.SuspendLayout();
            this.SuspendLayout();

      
            this.changeTypebtn.Dock = DockStyle.Top;
            this.changeTypebtn.Location = new System.Drawing.Point(0, 45);
            this.changeTypebtn.Name = "ChangeAssetType";
            this.changeTypebtn.Size = new System.Drawing.Size(66, 47);
            this.changeTypebtn.TabIndex = 2;
            this.changeTypebtn.Text = "Change Asset Type";
            this.changeTypebtn.Click+=new EventHandler(ChangeAssetType_click);
            
            this.lblAssetTypeDescription.Dock = DockStyle.Top;
            this.lblAssetTypeDescription.Location = new System.Drawing.Point(0, 84);
            this.lblAssetTypeDescription.Multiline = true;
            this.lblAssetTypeDescription.Name = "lblAssetTypeDescription";
            this.lblAssetTypeDescription.ReadOnly = true;
            this.lblAssetTypeDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.lblAssetTypeDescription.Size = new System.Drawing.Size(240, 142);
            this.lblAssetTypeDescription.TabIndex = 0;
            // 
            // lblDescription
            // 
            this.lblDescription.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblDescription.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lblDescription.Location = new System.Drawing.Point(0, 56);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(240, 28);
            this.lblDescription.Text = "Asset Type Description";
            // 
            // pnlName
            // 
            this.pnlName.Controls.Add(this.changeTypebtn);
            this.pnlName.Controls.Add(this.lblAssetTypeDescription);
            this.pnlName.Controls.Add(this.lblDescription);
            this.pnlName.Controls.Add(this.lblAssetTypeName);
            this.pnlName.Controls.Add(this.lblName);
            this.pnlName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlName.Location = new System.Drawing.Point(0, 30);
            this.pnlName.Name = "pnlName";
            this.pnlName.Size = new System.Drawing.Size(240, 264);
            // 
            // lblAssetTypeName
            // 
            this.lblAssetTypeName.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblAssetTypeName.Location = new System.Drawing.Point(0, 28);
            this.lblAssetTypeName.Name = "lblAssetTypeName";
            this.lblAssetTypeName.Size = new System.Drawing.Size(240, 28);
            // 
            // lblName
            // 
            this.lblName.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblName.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lblName.Location = new System.Drawing.Point(0, 0);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(240, 28);
            this.lblName.Text = "Asset Type Name";
            // 
            // AssetTypeDescription
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.ControlBox = false; 
            this.Controls.Add(this.pnlName);
            this.Name = "AssetTypeDescription";
            this.Text = APP_NAME;
            this.Controls.SetChildIndex(this.pnlName, 0);
            this.pnlName.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        public AssetTypeDescription()
        {
            this.SuspendLayout();

            this.InitializeComponent();

            this.SetUpButtons();

            // This runs after SetUpButtons so that btnCancel already exists and its text is
            // localised along with the labels' text.
            this.ResetText();

            this.ResumeLayout(false);

        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// assetObj is only set by Populate, so Populate must run before this button is usable.
        /// </summary>
        private void ChangeAssetType_click(object sender, EventArgs e)
        {
            //Open Change Asset Type Screen
            ChangeAssetType asettype = FormHelper.OpenForm<ChangeAssetType>();
            asettype.Populate(assetObj);
            // This form closes once ChangeAssetType has been handed the asset.
            this.Close();

        }

        public void Populate(long assetTypeId, string assetTypeName,long assetID)
        {
            lblAssetTypeName.Text = assetTypeName;
            AssetData assetData = new AssetData();
            lblAssetTypeDescription.Text = assetData.GetAssetTypeDescription(assetTypeId);
            // If this comes back null, the IsNew check below throws.
            assetObj=Models.Asset.FromId(DataAccessBase.DataInt(assetID));

            // The button is enabled here first so that a reused form is not left disabled by an
            // earlier asset. The checks below only ever disable it.
            changeTypebtn.Enabled = true;

            // An asset that is still new has no saved record, so its type cannot be changed.
            if (assetObj.IsNew)
            {
                changeTypebtn.Enabled = false;
            }

            // Results are looked up only when the saved-data store exists. Without it, nothing
            // blocks the change.
            if (SavedDataAccessBase.Exists())
            {
                HandHeldResult results = new HandHeldResult();

                // An asset that already has results cannot have its type changed.
                if (results.hasAssetGotResults(assetID))
                {
                    changeTypebtn.Enabled = false;
                }
            }
        }


        private void SetUpButtons()
        {           
            // Cancel goes on the form's shared menu at index 0, docked to the right, not inside
            // pnlName.
            btnCancel = this.FormMenu.AddButton(this.GetLocalisedText("Standard_Cancel"), DockStyle.Right, 0);
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
        }

        protected override void ResetText()
        {
            base.ResetText();

            lblDescription.Text = this.GetLocalisedText("AssetTypeDescription_lblDescription");
            lblName.Text = this.GetLocalisedText("AssetTypeDescription_lblName");
            // The null check lets ResetText run safely whenever it is called before SetUpButtons
            // has created the Cancel button.
            if (btnCancel != null)
            {
                btnCancel.Text = this.GetLocalisedText("Standard_Cancel");
            }
        }

        private void ApplyScaling()
        {
            // These are the same 96 DPI scaling settings that InitializeComponent applies.
            this.AutoScaleDimensions = new SizeF(96, 96);
            this.AutoScaleMode = AutoScaleMode.Dpi;
        }



        protected override void DisplaySyncScreenPrompt()
        {
            this.ShowMessage(this.GetLocalisedText("NotSyncButton_Title"),
                string.Format(this.GetLocalisedText("NotSyncButton_Message")),
                null, false);
        }
    }
}
