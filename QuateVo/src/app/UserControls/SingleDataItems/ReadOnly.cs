/*
 * A DataItem control that shows a caption above a read-only value, with a thin divider below.
 * DataLabel and DataValue read and write the two label texts directly. The constructor applies the
 * colour scheme after the designer builds the labels, and SetHeight resizes the control so that
 * wrapped value text fits.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using com.ralletro.sw.elmelin.app.Code;
using com.ralletro.sw.elmelin.app.Constants;

namespace com.ralletro.sw.elmelin.app.UserControls.SingleDataItems
{
    public partial class ReadOnly : DataItem
    {
        #region Constants And Variables
        
        private const int WIDTH_ADJUSTMENT = 0;
        /// <summary>
        /// Equals the designer heights of lblText (15) and lblDivider (1), the part of the control
        /// that is not value text.
        /// </summary>
        private const int HEIGHT_ADJUSTMENT_STANDARD = 16;
        
        #endregion


        #region Implementation

        /// <summary>
        /// Gets or sets the textbox label
        /// </summary>
        public override string DataLabel
        {
            get
            {
                return this.lblText.Text;
            }

            set
            {
                this.lblText.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets the textbox data.
        /// </summary>
        public override string DataValue
        {
            get
            {
                return this.lblValue.Text;
            }

            set
            {
                this.lblValue.Text = value;
            }
        }

        /// <summary>
        /// Set up the screen
        /// </summary>
        private void SetupScreen()
        {
            this.BackColor = com.ralletro.sw.elmelin.app.Constants.Colour.PaleBlue;
            this.lblText.BackColor = com.ralletro.sw.elmelin.app.Constants.Colour.PaleBlue;
            this.lblValue.BackColor = com.ralletro.sw.elmelin.app.Constants.Colour.PaleBlue;
            this.lblDivider.BackColor = com.ralletro.sw.elmelin.app.Constants.Colour.LightGrey;
        }

        #endregion


        #region Constructors and Destructors

        /// <summary>
        /// Constructor
        /// </summary>
        public ReadOnly()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the labels it recolours are created there.
            this.SetupScreen();
        }
        #endregion

        /// <summary>
        /// Set the controls heigth dependent on the contents of the label.
        /// </summary>
        /// <returns>The new height.</returns>
        public int SetHeight(Size startingControlSize)
        {
            // Measures the value inside the starting size less the fixed part, scaled by
            // DPISizeFactor, then adds the fixed part back and never shrinks below the scaled
            // starting height. For 240x38 at factor 1, the text is measured in 240x22. A measured
            // height of 50 gives 66, while a measured height of 10 gives 26, which is raised to
            // 38.
            Size newSize = new Size(startingControlSize.Width, startingControlSize.Height - HEIGHT_ADJUSTMENT_STANDARD);
            Rectangle controlSize = new Rectangle(0, 0, Convert.ToInt32(newSize.Width * DPISizeFactor), Convert.ToInt32(newSize.Height * DPISizeFactor));
            Size calSize = MeasureString.MeasureStringEx(this, this.lblValue.Text, this.lblValue.Font, controlSize);

            this.Height = Convert.ToInt32(calSize.Height + HEIGHT_ADJUSTMENT_STANDARD);

            if (this.Height < startingControlSize.Height * DPISizeFactor)
                this.Height = Convert.ToInt32(startingControlSize.Height * DPISizeFactor);

            return this.Height;
        }
    }
}
