/*
 * Drop-down field whose label is the text of lblText and whose value is the Value of the selected
 * ComboItem. The combo box is filled from Items when Items is assigned or DataValue is set, but
 * only while the box is still empty. Setting DataValue then selects the first item with a matching
 * Value, or nothing. Any change of selection, including one made by setting DataValue, marks the
 * field dirty.
 */
#region

using System.Collections.Generic;
using System.Windows.Forms;
using com.ralletro.sw.elmelin.app.Code;
using com.ralletro.sw.elmelin.app.Constants;

#endregion

namespace com.ralletro.sw.elmelin.app.UserControls.SingleDataItems
{
    public partial class SelectDataItem : DataItem
    {
        /// <summary>
        /// Created lazily by the Items getter, so reading Items never returns null.
        /// </summary>
        private List<ComboItem> _items;

        public SelectDataItem()
        {
            InitializeComponent();
            SetupScreen();
        }

        public override string DataLabel
        {
            get
            {
                return lblText.Text;
            }
            set
            {
                lblText.Text = value;
            }
        }

        public override string DataValue
        {
            get
            {
                var result = string.Empty;

                if (cboValues.SelectedItem != null)
                {
                    result = ((ComboItem)cboValues.SelectedItem).Value;
                }

                return result;
            }

            set
            {
                PopulateComboBox();

                // Clearing first means an unmatched value leaves no selection, and DataValue then
                // reads as an empty string.
                cboValues.SelectedItem = null;

                foreach (ComboItem item in cboValues.Items)
                {
                    if (item.Value == value)
                    {
                        cboValues.SelectedItem = item;
                        break;
                    }
                }
            }
        }

        public List<ComboItem> Items
        {
            get
            {
                if (_items == null) _items = new List<ComboItem>();
                return _items;
            }
            set
            {
                _items = value;
                PopulateComboBox();
            }
        }

        #region private methods

        private void PopulateComboBox()
        {
            // Once the box holds items, later calls add nothing, so a list assigned to Items
            // afterwards does not reach the box.
            if (cboValues.Items.Count == 0)
            {
                // The box shows each item's Name property.
                cboValues.DisplayMember = "Name";
                cboValues.ValueMember = "Value";
                foreach (var item in Items)
                {
                    cboValues.Items.Add(item);
                }
            }
        }

        private void cboValues_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            IsDirty = true;
        }

        private void SetupScreen()
        {
            BackColor = Colour.PaleBlue;
            lblText.BackColor = Colour.PaleBlue;
            lblDivider.BackColor = Colour.LightGrey;
        }

        #endregion
    }
}
