/*
 * Shows an asset type description as a bold title over a value, with an edit icon on the right.
 * Clicking the icon opens AssetTypeDescription filled with the stored type id, the current value
 * and the asset id. SetHeight lets a parent grow the row so the wrapped value fits, never
 * shrinking it below its starting height.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using com.ralletro.sw.elmelin.app.Code;
using com.ralletro.sw.elmelin.app.Constants;
using com.ralletro.sw.elmelin.app.Extentions;

namespace com.ralletro.sw.elmelin.app.UserControls.SingleDataItems
{
    public partial class AssetTypeDescriptionCRTL : DataItem
    {
        /// <summary>
        /// 30 equals the icon panel's width, and 16 equals the title label's 15 plus the divider's
        /// 1 in the designer layout; both are taken off the control size to get the value label's
        /// area.
        /// </summary>
        private const int WIDTH_ADJUSTMENT = 30;
        private const int HEIGHT_ADJUSTMENT_STANDARD = 16;
        private long _assetTypeId;
        private long _assetId;

        /// <summary>
        /// Kept so that frm_Closed can unsubscribe from the same form.
        /// </summary>
        AssetTypeDescription frm;

        public AssetTypeDescriptionCRTL()
        {
            this.InitializeComponent();

            this.SetupScreen();
        }
        public long AssetID
        {
            get { return _assetId; }
            set { this._assetId = value; }
        }

        public long AssetTypeID
        {
            get { return this._assetTypeId; }
            set { this._assetTypeId = value; }
        }
        public override string DataLabel
        {
            get { return this.lblText.Text; }
            set { this.lblText.Text = value; }
        }

        public override string DataValue
        {
            get { return this.lblValue.Text; }
            set { this.lblValue.Text = value; }
        }

        private void picEdit_Click(object sender, EventArgs e)
        {

            frm = FormHelper.OpenForm<AssetTypeDescription>();
            frm.Populate(this._assetTypeId, this.DataValue, AssetID);
            frm.Closed += (new EventHandler(frm_Closed));
        }
        void frm_Closed(object sender, EventArgs e)
        {
            // Delegates compare by target and method, so a new EventHandler for the same method
            // removes the one added when the form was opened.
            frm.Closed -= (new EventHandler(frm_Closed));
            
        }

        #region Set Screen Elements

        private void SetupScreen()
        {
            this.BackColor = Colour.PaleBlue;
            this.pnlIcon.BackColor = Colour.PaleBlue;
            this.lblText.BackColor = Colour.PaleBlue;
            this.lblValue.BackColor = Colour.PaleBlue;
            this.lblDivider.BackColor = Colour.LightGrey;
        }

        #endregion

        /// <summary>
        /// Calculates the height of the user control base on the label's text conent.
        /// </summary>
        public int SetHeight(Size startingControlSize)
        {
         
            Size labelStartingControlSize = new Size(startingControlSize.Width - WIDTH_ADJUSTMENT, startingControlSize.Height - HEIGHT_ADJUSTMENT_STANDARD);
            Rectangle r = new Rectangle(0, 0, System.Convert.ToInt32(labelStartingControlSize.Width * base.DPISizeFactor), System.Convert.ToInt32(labelStartingControlSize.Height * base.DPISizeFactor));
            Size size = MeasureString.MeasureStringEx(this, this.lblValue.Text, this.lblValue.Font, r);
            
            // With a factor of 1, text measuring 40 high gives a height of 56, while text
            // measuring 10 high gives 26. The measured height is already in scaled pixels.
            base.Height = System.Convert.ToInt32(size.Height + HEIGHT_ADJUSTMENT_STANDARD * base.DPISizeFactor);
           
            // The starting height acts as a floor: with a factor of 1 and a 240 by 38 start, text
            // measuring 10 high gives 26, which is raised to 38.
            if (base.Height < startingControlSize.Height * base.DPISizeFactor)
            {
                base.Height = System.Convert.ToInt32(startingControlSize.Height * base.DPISizeFactor);
            }
            return base.Height;
            
        }
    }
}
