/*
 * Shows one list row: a text label, a one-pixel grey line along the bottom, and an optional
 * selection image on the left. Clicking the image flips the selected state, which switches between
 * a bold and a regular font and between the selected and unselected images, and then raises
 * ItemClicked. The image is hidden until Selectable is set to true.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace com.ralletro.sw.elmelin.app.UserControls
{
    public partial class SimpleListItem : QuateVoUserControl
    {

        #region Constructors

        public SimpleListItem()
        {
            InitializeComponent();

            SetupButtons();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Only stored here. Nothing in this control reads it.
        /// </summary>
        public string ItemValue { get; set; }

        public string ItemText
        {
            get { return this.lblText.Text; }
            set { this.lblText.Text = value; }
        }

        /// <summary>
        /// Each set creates a new Font, even when the value does not change. It does not raise
        /// ItemClicked, so setting it from code notifies no listener.
        /// </summary>
        public bool IsSelected 
        {
            get { return _selected; }
            set
            {
                _selected = value;
                if (_selected)
                {
                    this.Font = new Font("Tahoma", 9F, FontStyle.Bold);
                    this.picSel.Image = Global.Selected;
                }
                else
                {
                    this.Font = new Font("Tahoma", 9F, FontStyle.Regular);
                    this.picSel.Image = Global.UnSelected;
                }
            }
        }

        /// <summary>
        /// picSel is the only click target for selection, and it starts hidden. A row therefore
        /// cannot be toggled by the user until this is set to true.
        /// </summary>
        public bool Selectable
        {
            get { return _selectable; }
            set
            {
                _selectable = value;
                this.picSel.Visible = _selectable;
            }
        }

        #endregion

        #region Events

        public event EventHandler ItemClicked;

        protected void OnItemClicked(EventArgs e)
        {
            if (ItemClicked != null)
            {
                ItemClicked(this, e);
            }
        }

        private void picSel_Click(object sender, EventArgs e)
        {
            // The state is flipped before the event is raised, so handlers already see the new
            // IsSelected value.
            IsSelected = !IsSelected;
            OnItemClicked(EventArgs.Empty);
        }

        #endregion

        #region Methods

        private void SetupButtons()
        {
            label1.BackColor = Constants.Colour.LightGrey;
            lblText.BackColor = Constants.Colour.PaleBlue;
            // The unselected image is set here because _selected starts as false and the
            // IsSelected setter has not run yet.
            picSel.Image = Global.UnSelected;
        }

        #endregion

        #region Privates

        private bool _selected;
        private bool _selectable;

        #endregion


    }
}
