/*
 * Shows one line of result text beside a delete icon. Clicking the icon raises Delete, so the
 * owner can remove this row.
 */
using System;
using System.Windows.Forms;
using com.ralletro.sw.elmelin.app.Constants;

namespace com.ralletro.sw.elmelin.app.UserControls
{
    public partial class SingleNumericResult : QuateVoUserControl
    {
        public SingleNumericResult()
        {
            InitializeComponent();
            SetupColours();
        }

        public string ResultText
        {
            get { return this.lblResult.Text; }
            set { this.lblResult.Text = value; }
        }

        public event EventHandler Delete;

        /// <summary>
        /// Does nothing when there are no subscribers; otherwise this control is passed as the
        /// sender.
        /// </summary>
        protected void OnDelete(EventArgs e)
        {
            if (Delete != null)
                Delete(this, e);
        }

        private void picDelete_Click(object sender, EventArgs e)
        {
            OnDelete(EventArgs.Empty);
        }

        private void SetupColours()
        {
            pnlSpaceHelp.BackColor = Colour.PaleBlue;
            lblResult.BackColor = Colour.PaleBlue;
            lblDivider.BackColor = Colour.LightGrey;
        }
    }
}
