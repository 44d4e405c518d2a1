/*
 * Shows a settings row with a dropdown of probe ports and saves the chosen one to
 * SettingsData.Default().ProbePort. The constructor builds the list and preselects the stored port
 * while _isLoading is true, so the selection change fired by that preselect is not written back.
 * After that, each pick the user makes is saved at once.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using com.ralletro.sw.elmelin.app.Code;
using com.ralletro.sw.elmelin.app.Constants;
using com.ralletro.sw.elmelin.app.Extentions;
using com.ralletro.sw.elmelin.data;

namespace com.ralletro.sw.elmelin.app.UserControls.Settings
{
    public partial class ProbePort : QuateVoUserControl, ISettingUserControl
    {

        /// <summary>
        /// Holds the same ComboItem objects that are put in the dropdown, so the selected item can
        /// be cast back to ComboItem.
        /// </summary>
        private List<ComboItem> _items;
        private bool _isLoading ;

        #region Constructor

        public ProbePort()
        {
            // This must be set before InitializeComponent, which wires SelectedIndexChanged, and
            // before SetupScreen, whose preselect fires that event.
            this._isLoading = true;
            this.InitializeComponent();
            this.SetupScreen();

            this._isLoading = false;
            
        }

        #endregion

        #region Events

        private void cboProbePortList_SelectedIndexChanged(object sender, EventArgs e)
        {

            // SelectedItem is null when nothing is chosen, and then there is nothing to save.
            if (!this._isLoading && cboProbePortList.SelectedItem != null)
            {
                SettingsData.Default().ProbePort = ((ComboItem)cboProbePortList.SelectedItem).Value;
            }
        }
        #endregion

        #region Set Screen Elements

        private void SetupScreen()
        {
            this.lblDivider.BackColor = Colour.LightGrey;
            this.lblText.BackColor = Colour.PaleBlue;
            this.pnlSpaceHelp.BackColor = Colour.PaleBlue;

            this.lblSpacer.BackColor = Colour.PaleBlue;
                        
            this.SetupProbeList();


        }

        private void SetupProbeList()
        {
            this._items = new List<ComboItem>();            
            cboProbePortList.ValueMember = "Value";
            cboProbePortList.DisplayMember = "Name";

            // There are eleven entries, n/a and then COM1 to COM10, each with the same Value and
            // Name.
            this._items.Add(new ComboItem() { Value = "n/a", Name = "n/a" });
            this._items.Add(new ComboItem() { Value = "COM1", Name = "COM1" });
            this._items.Add(new ComboItem() { Value = "COM2", Name = "COM2" });
            this._items.Add(new ComboItem() { Value = "COM3", Name = "COM3" });
            this._items.Add(new ComboItem() { Value = "COM4", Name = "COM4" });
            this._items.Add(new ComboItem() { Value = "COM5", Name = "COM5" });
            this._items.Add(new ComboItem() { Value = "COM6", Name = "COM6" });
            this._items.Add(new ComboItem() { Value = "COM7", Name = "COM7" });
            this._items.Add(new ComboItem() { Value = "COM8", Name = "COM8" });
            this._items.Add(new ComboItem() { Value = "COM9", Name = "COM9" });
            this._items.Add(new ComboItem() { Value = "COM10", Name = "COM10" });
            
            foreach (ComboItem cmbItem in this._items)
            {
                this.cboProbePortList.Items.Add(cmbItem);

                // String equality is exact and case-sensitive, so a stored value of com3, or any
                // port not in the list, leaves nothing selected and the dropdown blank.
                if (cmbItem.Value == SettingsData.Default().ProbePort)
                {
                    this.cboProbePortList.SelectedItem = cmbItem;                    
                }
            }

        }
                
        #endregion

        #region Public Methods

        public void ResetText()
        {
            // The label text is looked up under the key ProbePort_lblText.
            this.lblText.Text = ExtentionMethods.GetLocalisedText(this, "ProbePort_lblText");
        }

        #endregion

    }
}
