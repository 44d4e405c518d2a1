/*
 * Edits one asset on a form whose three panels share the space above the footer: details,
 * attributes, and the health and safety notes for the asset's location. Populate loads one asset
 * object into both user controls and picks which panel opens first. The footer buttons switch
 * panels, and leaving edited details goes through a save prompt that _message_Ok answers. Save
 * checks both controls, writes the asset and then any changed attributes, and then either reopens
 * this form on the attributes panel or opens the asset view. The constructor must run
 * InitializeComponent before SetupScreen, because SetupScreen reads and restyles the labels it
 * creates.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using com.ralletro.sw.elmelin.app.Code;
using com.ralletro.sw.elmelin.app.Extentions;
using com.ralletro.sw.elmelin.app.Models;
using com.ralletro.sw.elmelin.app.UserControls;
using static com.ralletro.sw.elmelin.app.UserControls.Message;
using com.ralletro.sw.elmelin.data;
using Colour = com.ralletro.sw.elmelin.app.Constants.Colour;

namespace com.ralletro.sw.elmelin.app
{
    public class AssetInfo : QuateVoForm
    {
        /// <summary>
        /// These five buttons are not built by InitializeComponent but by SetUpButtons, so they
        /// stay null until that runs.
        /// </summary>
        private Button btnDisplayAssetDetail;
        private Button btnDisplayAssetAttr;
        private Button btnHAndS;
        private Button btnCancel;
        private Button btnSave;
        /// <summary>
        /// The asset given to the last Populate call; Save writes this object and its Attributes
        /// and reads its Id afterwards.
        /// </summary>
        private com.ralletro.sw.elmelin.app.Models.Asset _asset;

        #region Required designer variable
        private System.ComponentModel.IContainer components = null;
        private BottomMenu mbFooter;
        private Label lblAddInfoTitle;
        private Panel pnlAssetDetail;
        private Panel pnlAssetAttr;
        private Label lblAssetAttr;
        private Panel pnlHAndS;
        private Label lblHAndS;
        private Label lblHAndSText;
        private MainMenu mainMenu1;
        private AssetDetails ucAssetDetail;
        private AssetAttributes ucAssetAttributes;
        #endregion Required designer variable

        #region Modular Form Code

        public AssetInfo()
        {
            // Layout stays suspended until the details panel is chosen, so the form is not laid
            // out with a different panel shown first.
            SuspendLayout();
            // Creates the labels, panels and footer that SetupScreen and DisplayAssetDetailItems
            // use next.
            InitializeComponent();
            SetupScreen();
            ApplyScaling();

            DisplayAssetDetailItems();

            ResumeLayout(false);
        }

        private void btnDisplayAssetDetail_Click(object sender, EventArgs e)
        {
            DisplayAssetDetailItems();
        }

        /// <summary>
        /// Switching to attributes while details have unsaved edits asks the user to save first;
        /// the reference tag routes the answer back to _message_Ok.
        /// </summary>
        private void btnDisplayAssetAttr_Click(object sender, EventArgs e)
        {
            if (!ucAssetDetail.AssetEdited())
            {
                DisplayAssetAttrItems();
            }
            else
            {
                ShowMessage(this.GetLocalisedText("Standard_MustSaveAssetNowTitle"),
                    this.GetLocalisedText("Standard_MustSaveAssetNow"), "SAVE_MID_ASSET", true);

            }
        }

        protected override void _message_Ok( object sender, MessageClosedEventArgs e )
        {
            // Only an OK on the save prompt saves here; any other message just falls through to
            // the base handling.
            if (e.Reference != null && e.Reference.ToString() == "SAVE_MID_ASSET" && e.OkClicked)
            {
                Save(false);
            }
            // The reference is passed to both MessageClosed overloads whether or not a save was
            // started above.
            MessageClosed(e.Reference);
            MessageClosed(e.Reference, e.OkClicked);
        }

        private void btnHAndS_Click(object sender, EventArgs e)
        {
            DisplayHAndS();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            Save(true);
        }

        /// <summary>
        /// Exactly one of the three panels is visible at a time; all three fill the same area above
        /// the footer.
        /// </summary>
        private void DisplayAssetDetailItems()
        {
            pnlAssetAttr.Visible = false;
            pnlAssetDetail.Visible = true;
            pnlHAndS.Visible = false;
        }

        private void DisplayAssetAttrItems()
        {
            pnlAssetAttr.Visible = true;
            pnlAssetDetail.Visible = false;
            pnlHAndS.Visible = false;
        }

        private void DisplayHAndS()
        {
            pnlHAndS.Visible = true;
            pnlAssetAttr.Visible = false;
            pnlAssetDetail.Visible = false;
        }

        /// <summary>
        /// Used when a barcode is scanned for the asset: the new barcode marks the asset dirty so
        /// Save writes it even if nothing else changes.
        /// </summary>
        public void Populate( Models.Asset asset, string newBarcode )
        {
            // The caller's asset object is changed in place before it is loaded.
            asset.Barcode = newBarcode;
            asset.IsDirty = true;
            Populate( asset );
        }

        public void Populate( Models.Asset asset )
        {
            var source = new LocationData();
            // _asset is kept even when null; Save assumes it is set.
            _asset = asset;
            if ( asset != null )
            {
                // A new asset (Id still long.MinValue) defaults to the location last used for an
                // asset, but only when that setting exists and is not long.MaxValue.
                if ( asset.Id == long.MinValue && SettingsData.Default().DoesLocationIDForAssetExist )
                {
                    var lastLocation = SettingsData.Default().LastLocationIDForAsset;
                    if ( lastLocation != long.MaxValue ) asset.LocationId = lastLocation;
                }

                var locationRow = source.GetLocation( asset.LocationId );
                if ( locationRow != null )
                    lblHAndSText.Text = DataAccessBase.DataString( locationRow[ "healthAndSafetyRisks" ] );

                // Both controls get the same asset instance, and Save later checks IsDirty on that
                // instance and on each of its Attributes.
                ucAssetDetail.Populate( asset );
                ucAssetAttributes.Populate( asset );

                // Any health and safety text for the location makes that panel the first one
                // shown, so the notes are seen before editing.
                if ( ! string.IsNullOrEmpty( lblHAndSText.Text ) )
                    DisplayHAndS();
            }

        }

        /// <summary>
        /// close is true for the Save button and false for the save started from the prompt.
        /// </summary>
        private void Save( bool close )
        {
            string message;
            // Both controls must validate; the attribute control is only checked when the detail
            // control passes, and message holds the text of whichever failed.
            if ( ucAssetDetail.Save( out message ) && ucAssetAttributes.Save(out message) )
            {
                // The asset row is written before its attributes, so a new asset has its Id by the
                // time the attributes and the reopen below use it.
                if ( _asset.IsDirty )
                {
                    _asset.Save();
                    // Clearing the flag stops a later Save from writing the same row again.
                    _asset.IsDirty = false;
                }
                // Each attribute is written on its own, and only when its own IsDirty flag is set.
                foreach ( var assetAttr in _asset.Attributes )
                {
                    if ( assetAttr.IsDirty )
                    {
                        assetAttr.Save();
                        assetAttr.IsDirty = false;
                    }
                }

                // close is false only for the save asked for before switching panels: the asset is
                // reloaded by Id into a fresh AssetInfo on the attributes panel, and this form
                // closes.
                if ( ! close )
                {
                    // The asset is read back by Id, so the new form gets the stored values and the
                    // Id that the save assigned.
                    var asset = Models.Asset.FromId(_asset.Id);
                    var assetForm = FormHelper.OpenForm<AssetInfo>(true);
                    assetForm.Populate( asset );
                    assetForm.DisplayAssetAttrItems();
                    // The new form is opened before this one closes.
                    Close();
                }
                else
                {
                    // Still long.MinValue after saving means nothing was stored, so the asset view
                    // cannot be opened and this form stays open.
                    if ( _asset.Id == long.MinValue )
                    {
                        ShowMessage(this.GetLocalisedText("Standard_ValidationFail"), "Please Enter Some Information");
                        return;
                    }

                    // The wait cursor covers the row lookup and the opening of the view, and it is
                    // reset only after this form closes.
                    Cursor.Current = Cursors.WaitCursor;
                    // Asset here is the asset view form, which has DisplayAsset and Show; it is
                    // not the Models.Asset being edited.
                    var nf = FormHelper.OpenForm<Asset>(false);
                    var nda = new AssetData();
                    var row = nda.GetAssetbyId(_asset.Id);
                    nf.DisplayAsset(row, false);
                    nf.Show();
                    Close();
                    Cursor.Current = Cursors.Default;
                }
            }
            else
            {
                // Neither the asset nor its attributes are written, the form stays open, and
                // message holds the text from the control that failed.
                ShowMessage(this.GetLocalisedText("Standard_ValidationFail"), message );
            }
        }

        private void SetupScreen()
        {
            // The pale blue background sets the health and safety notes apart from the title label
            // above them.
            lblHAndSText.BackColor = com.ralletro.sw.elmelin.app.Constants.Colour.PaleBlue;

            SetUpButtons();
            // This runs after SetUpButtons, so the footer buttons, which were created with the
            // designer's label text such as "More Info", get their localised titles here.
            ResetText();
        }

        protected override void ResetText()
        {
            // The base text is reset first, then this form's labels.
            base.ResetText();
            lblAddInfoTitle.Text = this.GetLocalisedText("AssetInfo_lblAddInfoTitle");
            lblAssetAttr.Text = this.GetLocalisedText("AssetInfo_lblAssetAttr");
            lblHAndS.Text = this.GetLocalisedText("AssetInfo_lblHAndS");

            if (btnCancel != null) btnCancel.Text = this.GetLocalisedText("Standard_Cancel");
            // The footer buttons reuse the panel titles, so they are set after the labels; they
            // are null until SetUpButtons has run.
            if (btnDisplayAssetAttr != null) btnDisplayAssetAttr.Text = lblAssetAttr.Text;
            if (btnDisplayAssetDetail != null) btnDisplayAssetDetail.Text = lblAddInfoTitle.Text;
            if (btnHAndS != null) btnHAndS.Text = lblHAndS.Text;
        }

        private void SetUpButtons()
        {
            // Save | Cancel
            btnSave = FormMenu.AddButton(this.GetLocalisedText("Standard_Save"), DockStyle.Right, 0 );
            // Save and Cancel go on FormMenu rather than mbFooter, so the footer holds only the
            // three panel buttons.
            btnSave.Click += btnSave_Click;
            btnCancel = FormMenu.AddButton( this.GetLocalisedText("Standard_Cancel"), DockStyle.Right, 0 );
            btnCancel.Click += btnCancel_Click;

            // The footer buttons take their text from the labels, so the labels must be localised
            // first.
            btnHAndS = mbFooter.AddButton( lblHAndS.Text, DockStyle.Left, 1 );
            btnDisplayAssetAttr = mbFooter.AddButton( lblAssetAttr.Text, DockStyle.Left, 1 );
            btnDisplayAssetDetail = mbFooter.AddButton( lblAddInfoTitle.Text, DockStyle.Left, 0 );

            // Three buttons at 80 each take 240 in total, which is the footer's full designed
            // width.
            btnDisplayAssetAttr.Width = 80;
            btnDisplayAssetDetail.Width = 80;
            btnHAndS.Width = 80;

            btnDisplayAssetDetail.Click += btnDisplayAssetDetail_Click;
            btnDisplayAssetAttr.Click += btnDisplayAssetAttr_Click;
            btnHAndS.Click += btnHAndS_Click;
        }

        private void ApplyScaling()
        {
            // With Dpi mode, controls scale by the screen DPI over the 96 given here, so on a 192
            // DPI screen 192 / 96 = 2 and every size doubles.
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
        }

        protected override void DisplaySyncScreenPrompt()
        {
            // The prompt carries a null reference, so the SAVE_MID_ASSET check in _message_Ok
            // never matches it.
            ShowMessage( this.GetLocalisedText("NotSyncButton_Title"),
                         string.Format( this.GetLocalisedText("NotSyncButton_Message")),
                         null,
                         false );
        }

        protected override void Dispose( bool disposing )
        {
            // Managed components are released only when disposing is true; the base class then
            // disposes the controls.
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Child index 0 is the front of the z-order, so the SetChildIndex calls at the end leave,
        /// from front to back, attributes, details, health and safety, then the footer. WinForms
        /// docks from back to front, so the bottom-docked footer takes its strip first and each
        /// fill-docked panel gets the area above it.
        /// </summary>
        private void InitializeComponent()
        {
            this.mbFooter = new com.ralletro.sw.elmelin.app.UserControls.BottomMenu();
            this.lblAddInfoTitle = new System.Windows.Forms.Label();
            this.pnlAssetDetail = new System.Windows.Forms.Panel();
            this.ucAssetDetail = new com.ralletro.sw.elmelin.app.UserControls.AssetDetails();
            this.pnlAssetAttr = new System.Windows.Forms.Panel();
            this.ucAssetAttributes = new com.ralletro.sw.elmelin.app.UserControls.AssetAttributes();
            this.lblAssetAttr = new System.Windows.Forms.Label();
            this.pnlHAndS = new System.Windows.Forms.Panel();
            this.lblHAndSText = new System.Windows.Forms.Label();
            this.lblHAndS = new System.Windows.Forms.Label();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.pnlAssetDetail.SuspendLayout();
            this.pnlAssetAttr.SuspendLayout();
            this.pnlHAndS.SuspendLayout();
            this.SuspendLayout();
            // 
            // mbFooter
            // 
            this.mbFooter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(170)))), ((int)(((byte)(40)))));
            this.mbFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.mbFooter.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(41)))), ((int)(((byte)(55)))));
            this.mbFooter.Location = new System.Drawing.Point(0, 238);
            this.mbFooter.Name = "mbFooter";
            this.mbFooter.Size = new System.Drawing.Size(240, 30);
            this.mbFooter.TabIndex = 1;
            // 
            // lblAddInfoTitle
            // 
            this.lblAddInfoTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblAddInfoTitle.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lblAddInfoTitle.Location = new System.Drawing.Point(0, 0);
            this.lblAddInfoTitle.Name = "lblAddInfoTitle";
            this.lblAddInfoTitle.Size = new System.Drawing.Size(240, 28);
            this.lblAddInfoTitle.Text = "More Info";
            // 
            // pnlAssetDetail
            // 
            this.pnlAssetDetail.Controls.Add(this.ucAssetDetail);
            this.pnlAssetDetail.Controls.Add(this.lblAddInfoTitle);
            this.pnlAssetDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAssetDetail.Location = new System.Drawing.Point(0, 30);
            this.pnlAssetDetail.Name = "pnlAssetDetail";
            this.pnlAssetDetail.Size = new System.Drawing.Size(240, 208);
            // 
            // ucAssetDetail
            // 
            this.ucAssetDetail.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ucAssetDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucAssetDetail.Location = new System.Drawing.Point(0, 28);
            this.ucAssetDetail.Name = "ucAssetDetail";
            this.ucAssetDetail.Size = new System.Drawing.Size(240, 180);
            this.ucAssetDetail.TabIndex = 2;
            // 
            // pnlAssetAttr
            // 
            this.pnlAssetAttr.Controls.Add(this.ucAssetAttributes);
            this.pnlAssetAttr.Controls.Add(this.lblAssetAttr);
            this.pnlAssetAttr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAssetAttr.Location = new System.Drawing.Point(0, 30);
            this.pnlAssetAttr.Name = "pnlAssetAttr";
            this.pnlAssetAttr.Size = new System.Drawing.Size(240, 208);
            this.pnlAssetAttr.Visible = false;
            // 
            // ucAssetAttributes
            // 
            this.ucAssetAttributes.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ucAssetAttributes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucAssetAttributes.Location = new System.Drawing.Point(0, 28);
            this.ucAssetAttributes.Name = "ucAssetAttributes";
            this.ucAssetAttributes.Size = new System.Drawing.Size(240, 180);
            this.ucAssetAttributes.TabIndex = 1;
            // 
            // lblAssetAttr
            // 
            this.lblAssetAttr.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblAssetAttr.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lblAssetAttr.Location = new System.Drawing.Point(0, 0);
            this.lblAssetAttr.Name = "lblAssetAttr";
            this.lblAssetAttr.Size = new System.Drawing.Size(240, 28);
            this.lblAssetAttr.Text = "Attributes";
            // 
            // pnlHAndS
            // 
            this.pnlHAndS.Controls.Add(this.lblHAndSText);
            this.pnlHAndS.Controls.Add(this.lblHAndS);
            this.pnlHAndS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlHAndS.Location = new System.Drawing.Point(0, 30);
            this.pnlHAndS.Name = "pnlHAndS";
            this.pnlHAndS.Size = new System.Drawing.Size(240, 208);
            this.pnlHAndS.Visible = false;
            // 
            // lblHAndSText
            // 
            this.lblHAndSText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHAndSText.Location = new System.Drawing.Point(0, 28);
            this.lblHAndSText.Name = "lblHAndSText";
            this.lblHAndSText.Size = new System.Drawing.Size(240, 180);
            // 
            // lblHAndS
            // 
            this.lblHAndS.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblHAndS.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lblHAndS.Location = new System.Drawing.Point(0, 0);
            this.lblHAndS.Name = "lblHAndS";
            this.lblHAndS.Size = new System.Drawing.Size(240, 28);
            this.lblHAndS.Text = "H && S";
            // 
            // AssetInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.pnlAssetAttr);
            this.Controls.Add(this.pnlAssetDetail);
            this.Controls.Add(this.pnlHAndS);
            this.Controls.Add(this.mbFooter);
            this.Menu = this.mainMenu1;
            this.Name = "AssetInfo";
            this.Text = APP_NAME;
            this.Controls.SetChildIndex(this.mbFooter, 0);
            this.Controls.SetChildIndex(this.pnlHAndS, 0);
            this.Controls.SetChildIndex(this.pnlAssetDetail, 0);
            this.Controls.SetChildIndex(this.pnlAssetAttr, 0);
            this.pnlAssetDetail.ResumeLayout(false);
            this.pnlAssetAttr.ResumeLayout(false);
            this.pnlHAndS.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion Modular Form Code
    }
}
