/*
 * Lets the user pick a location by drilling down through drop-down tiers stacked in lpFilters, one
 * tier per hierarchy level. The constructor loads the top level. Choosing a value in a tier
 * removes every deeper tier and appends that location's children as a new tier, so the panel holds
 * a chain from the top down. The public members read or preset that chain.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using com.ralletro.sw.elmelin.data;

namespace com.ralletro.sw.elmelin.app.UserControls
{
    public partial class SelectLocationControl : QuateVoUserControl
    {
        public SelectLocationControl()
        {
            InitializeComponent();
            SetupScreen();
        }

        /// <summary>
        /// Scans tiers from the deepest upward and returns the first non-empty selection as an id,
        /// so the most specific choice wins; returns long.MinValue when nothing is selected or
        /// there are no tiers.
        /// </summary>
        public long SelectedLocationId
        {
            get
            {
                FindAssetTier ft;
                long retVal = long.MinValue;

                for (int CtrlCnt = lpFilters.Controls.Count - 1; CtrlCnt >= 0; CtrlCnt--)
                {
                    ft = (FindAssetTier)lpFilters.Controls[CtrlCnt];
                    if (!string.IsNullOrEmpty(ft.SelectedValue))
                    {
                        retVal = Convert.ToInt64(ft.SelectedValue);
                        break;
                    }
                }

                return retVal;
            }
        }

        /// <summary>
        /// Deeper tiers are removed before children are added, so stale children never remain below
        /// a changed tier.
        /// </summary>
        private void tier_SelectedIndexChanged(object sender, EventArgs e)
        {
            FindAssetTier ft = (FindAssetTier)sender;
            int thisCtrlIndex = lpFilters.Controls.GetChildIndex(ft);
            RemoveTiersFrom(thisCtrlIndex);
            if (!string.IsNullOrEmpty(ft.SelectedValue))
                AddChildLocations(Convert.ToInt64(ft.SelectedValue));
        }

        private void vsTiers_ValueChanged(object sender, EventArgs e)
        {
            lpFilters.SetVerticalScrollPosition(vsTiers.Value);
        }

        private void SetupScreen()
        {
            lpFilters.ItemHeight = (int)(36 * DPISizeFactor);

            // Tiers load only when SettingsData.IsRuntime is true; otherwise the panel starts
            // empty.
            if (SettingsData.IsRuntime)
                AddTopLevelLocations();
        }

        private void AddTopLevelLocations()
        {
            LocationData data = new LocationData();
            AddTier(data.GetTopLevel(), "name", "id", true);
        }

        private void AddChildLocations(long locationid)
        {
            LocationData data = new LocationData();
            AddTier(data.GetChildren(locationid), "name", "id", true);
        }

        /// <summary>
        /// Builds a tier whose empty first item means no selection, then closes the reader. The
        /// tier is added only if rows came back, so a location without children ends the chain.
        /// </summary>
        private void AddTier(IDataReader reader, string displayField, string valueField, bool addDefaultEventHandler)
        {
            bool hasRows = false;
            string firstValue = string.Empty;
            FindAssetTier ft = new FindAssetTier();
            ft.AddItem(string.Empty, string.Empty);

            using (reader)
            {
                while (reader.Read())
                {
                    hasRows = true;
                    firstValue = com.ralletro.sw.elmelin.data.DataAccessBase.DataString(reader[valueField]);
                    ft.AddItem(firstValue, com.ralletro.sw.elmelin.data.DataAccessBase.DataString(reader[displayField]));
                }

                reader.Close();
            }

            if (hasRows)
            {
                if (addDefaultEventHandler)
                    ft.SelectedIndexChanged += new EventHandler(tier_SelectedIndexChanged);
                lpFilters.AddListItem(ft);
                UpdateScrollBar();

                // Two items means the blank plus exactly one row, so that only choice is
                // preselected; with more rows the blank stays selected.
                if (ft.Items.Count == 2) //first value is empty, only 1 item returned
                    ft.SelectedValue = firstValue;
                else
                    ft.SelectedValue = string.Empty;
            }
        }

        /// <summary>
        /// Keeps tiers 0 to ctrlIndex. With 4 tiers and ctrlIndex 1, it removes indices 2 and 3;
        /// disposing a tier takes it out of the panel.
        /// </summary>
        private void RemoveTiersFrom(int ctrlIndex)
        {
            // The same index is reused on each pass because each disposal shifts the next tier
            // into that slot.
            while ((ctrlIndex + 1) < lpFilters.Controls.Count)
                lpFilters.Controls[ctrlIndex + 1].Dispose();
        }

        private void UpdateScrollBar()
        {
            // With 5 tiers 36 high and a panel 150 high, Maximum is 180 and Value is 30, which
            // keeps the newest tier in view; when all tiers fit, Value stays 0.
            int max = lpFilters.Controls.Count * lpFilters.ItemHeight;
            vsTiers.Maximum = max;
            vsTiers.Value = Math.Max(0, max - lpFilters.Height);
        }

        public void PopulateLocation(List<Int64> locationList)
        {

            // Count is re-read on each pass, so the loop stops at the shorter of the list and the
            // tiers present at that moment.
            for (int loopCnt = 0; loopCnt < locationList.Count && loopCnt < lpFilters.Controls.Count; loopCnt++)
            {
                ((FindAssetTier)lpFilters.Controls[loopCnt]).SelectedValue = locationList[loopCnt].ToString();
            }
        }
		
		public string GetSearchLocationFullName()
        {
            StringBuilder sb = new StringBuilder();

            FindAssetTier ft;

            for (int loopCnt = 0; loopCnt < lpFilters.Controls.Count; loopCnt++)
            {
                ft = (FindAssetTier)lpFilters.Controls[loopCnt];

                // Index 0 is the blank item, so unselected tiers add nothing.
                if (ft.SelectedIndex != 0)
                {
                    if (loopCnt != 0)
                        sb.Append(" - ");

                    sb.Append(ft.SelectedText);
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Gives ids top to bottom, in the order PopulateLocation applies them.
        /// </summary>
        public List<Int64> LocationHierarchy()
        {
            List<Int64> locationList = new List<Int64>();
            string sLocationID = string.Empty;

            for (int loopCnt = 0; loopCnt < lpFilters.Controls.Count; loopCnt++)
            {
                sLocationID = ((FindAssetTier)lpFilters.Controls[loopCnt]).SelectedValue;
                if (!string.IsNullOrEmpty(sLocationID))
                    locationList.Add(Convert.ToInt64(sLocationID));
            }

            return locationList;
        }
    }
}
