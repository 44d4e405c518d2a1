/*
 * Wraps a combo box of ComboItem entries as a reusable picker row. It exposes the selected item's
 * Value and Name rather than the item itself, and re-raises the box's selection change as its own
 * SelectedIndexChanged with this control as sender. The constructor builds the designer layout
 * first and only then applies colours and binding members.
 */
using System;
using System.Windows.Forms;
using com.ralletro.sw.elmelin.app.Code;
using com.ralletro.sw.elmelin.app.Constants;

namespace com.ralletro.sw.elmelin.app.UserControls
{
    public partial class FindAssetTier : UserControl
    {
        public FindAssetTier()
        {
            InitializeComponent();
            SetupScreen();
        }

        public ComboBox.ObjectCollection Items
        {
            get { return this.cboList.Items; }
        }

        public string SelectedValue
        {
            get
            {
                if (this.cboList.SelectedItem != null)
                {
                    return ((ComboItem)this.cboList.SelectedItem).Value;
                }
                else
                {
                    return string.Empty;
                }
            }
            set
            {
                // Selection is cleared first, then the first item whose Value equals the argument
                // is selected. If none matches, nothing stays selected and SelectedValue reads
                // back as empty.
                this.cboList.SelectedItem = null;
                foreach (var item in this.cboList.Items)
                {
                    if ((item as ComboItem).Value == value) { this.cboList.SelectedItem = item; break; }
                }
            }
        }

        public string SelectedText
        {
            get
            {
                if (this.cboList.SelectedItem != null)
                {
                    return ((ComboItem)this.cboList.SelectedItem).Name;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public int SelectedIndex
        {
            get
            {
                if (this.cboList.SelectedItem != null)
                {
                    return cboList.SelectedIndex;
                }
                else
                {
                    // With nothing selected this reports 0, the same as when the first item is
                    // selected.
                    return 0;
                }
            }
        }

        public event EventHandler SelectedIndexChanged;

        private void OnSelectedIndexChanged(EventArgs e)
        {
            if (SelectedIndexChanged != null) { SelectedIndexChanged(this, e); }
        }

        private void cboList_SelectedIndexChanged(object sender, EventArgs e)
        {
            OnSelectedIndexChanged(EventArgs.Empty);
        }

        #region Private Methods

        private void SetupScreen()
        {
            this.lblSpacer.BackColor = Colour.PaleBlue;
            this.BackColor = Colour.PaleBlue;
            this.lblDivider.BackColor = Colour.LightGrey;

            // Items show their Name and report their Value, matching the ComboItem objects that
            // both AddItem overloads insert.
            this.cboList.DisplayMember = "Name";
            this.cboList.ValueMember = "Value";
        }

        public void AddItem(ComboItem item)
        {           
            this.cboList.Items.Add(item);
        }

        public void AddItem(string value, string name)
        {            
            this.cboList.Items.Add(new ComboItem
            {
                Value = value,
                Name = name,
            });
        }

        #endregion
    }
}
