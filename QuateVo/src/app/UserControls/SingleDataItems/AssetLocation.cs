/*
 * Holds one location id for a data form, shows that location's path of names from the top of the
 * tree down, joined with " - ", and lets the user pick another location in SelectLocation. Setting
 * DataValue parses the id and rebuilds the shown path through LocationRows, which climbs parent
 * links in LocationData. picEdit_Click gives the picker the same chain as ids, and
 * frm_LocationSelected writes the choice back through DataValue and marks the item dirty.
 * SetHeight measures whatever text lblValue holds, so it gives the right height only after
 * DataValue has been set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using com.ralletro.sw.elmelin.app.Code;
using com.ralletro.sw.elmelin.app.Constants;
using com.ralletro.sw.elmelin.app.Extentions;
using com.ralletro.sw.elmelin.data;

namespace com.ralletro.sw.elmelin.app.UserControls.SingleDataItems
{
    /// <summary>
    /// Data item for a location. The value is the location id as text ("0" for no location), the
    /// row shows the location's full name, and the edit icon opens SelectLocation to pick another.
    /// </summary>
    public class AssetLocation : DataItem
    {
        /// <summary>
        /// Matches the 30-pixel edit icon panel docked on the right.
        /// </summary>
        private const int WIDTH_ADJUSTMENT = 30;
        /// <summary>
        /// Matches the 15-pixel header label plus the 1-pixel divider.
        /// </summary>
        private const int HEIGHT_ADJUSTMENT_STANDARD = 16;
        /// <summary>
        /// Zero or below means no location, which DataValue reads back as "0".
        /// </summary>
        private long _locationId;

        private Label lblDivider;
        private Label lblText;
        private Label lblValue;
        private PictureBox picEdit;
        private Panel pnlIcon;

        public AssetLocation()
        {
            this.InitializeComponent();
            this.SetupScreen();
        }

        public override string DataLabel
        {
            get { return this.lblText.Text; }
            set { this.lblText.Text = value; }
        }

        public override string DataValue
        {
            get { return this._locationId.ToString(); }
            set
            {
                // Null or empty gives 0, and text that is not a whole number makes Convert.ToInt64
                // throw before the label changes. For example, "42" under parent 7 at the top
                // shows the name of 7, then " - ", then the name of 42.
                this._locationId = string.IsNullOrEmpty(value) ? 0 : Convert.ToInt64(value);
                this.lblValue.Text = string.Join(" - ", this.LocationNames().ToArray());
            }
        }

        /// <summary>
        /// A required location must be one: "0" counts as empty.
        /// </summary>
        public override bool Validate(out string validationMessage)
        {
            validationMessage = string.Empty;
            // Only a required item with an id of 0 or below fails; the id is not checked against
            // the location table.
            if (this.Required && this._locationId <= 0)
            {
                validationMessage = string.Format(this.GetLocalisedText("QuateVoForm_Required_Message"), this.DataLabel);
                return false;
            }
            return true;
        }

        private void picEdit_Click(object sender, EventArgs e)
        {
            SelectLocation frm = FormHelper.OpenForm<SelectLocation>();
            // The ids run from the top of the tree down to the current location, and the list is
            // empty when none is set. The handler is attached to the form OpenForm returns each
            // time the icon is clicked.
            frm.PopulateLocation(this.LocationHierarchy());
            frm.LocationSelected += new EventHandler(this.frm_LocationSelected);
        }

        /// <summary>
        /// Nothing chosen in any tier picks no location.
        /// </summary>
        private void frm_LocationSelected(object sender, EventArgs e)
        {
            long selected = ((SelectLocation)sender).SelectedLocationId;
            // The picker's long.MinValue becomes 0, so it passes through DataValue as no location
            // and clears the names shown.
            this.DataValue = (selected == long.MinValue ? 0 : selected).ToString();
            this.IsDirty = true;
        }

        private List<long> LocationHierarchy()
        {
            List<long> ids = new List<long>();
            foreach (DataRow row in this.LocationRows())
                ids.Add(DataAccessBase.DataInt(row["id"]));
            return ids;
        }

        private List<string> LocationNames()
        {
            List<string> names = new List<string>();
            foreach (DataRow row in this.LocationRows())
                names.Add(DataAccessBase.DataString(row["name"]));
            return names;
        }

        /// <summary>
        /// The locations from the top of the tree down to this one.
        /// </summary>
        private List<DataRow> LocationRows()
        {
            List<DataRow> rows = new List<DataRow>();
            // When SettingsData.IsRuntime is false, no database is read and the label stays empty,
            // just as it does for no location.
            if (this._locationId <= 0 || !SettingsData.IsRuntime)
                return rows;

            LocationData data = new LocationData();
            DataRow row = data.GetLocation(this._locationId);
            while (row != null)
            {
                // Inserting at the front turns the upward walk into a top-down list: for the chain
                // 42 → 7 → 3 (top), the rows end as 3, 7, 42.
                rows.Insert(0, row);
                long parentId = DataAccessBase.DataInt(row["parentLocation_id"], 0);
                // With the 0 default, a location without a parent ends the walk. An id with no row
                // also ends it, keeping the rows found so far.
                row = parentId > 0 ? data.GetLocation(parentId) : null;
            }
            return rows;
        }

        /// <summary>
        /// Calculates the height of the control from the location name it shows.
        /// </summary>
        public int SetHeight(Size startingControlSize)
        {
            // The measuring box leaves out the 30-pixel icon column and the 16 pixels of header
            // and divider. At 240×38 with a factor of 1.5, the box is 210×22 and scales to 315×33.
            Size labelStartingControlSize = new Size(startingControlSize.Width - WIDTH_ADJUSTMENT, startingControlSize.Height - HEIGHT_ADJUSTMENT_STANDARD);
            Rectangle r = new Rectangle(0, 0, Convert.ToInt32(labelStartingControlSize.Width * DPISizeFactor), Convert.ToInt32(labelStartingControlSize.Height * DPISizeFactor));
            Size size = MeasureString.MeasureStringEx(this, this.lblValue.Text, this.lblValue.Font, r);

            // The measured height is already in scaled pixels; only the adjustment is scaled.
            this.Height = Convert.ToInt32(size.Height + HEIGHT_ADJUSTMENT_STANDARD * DPISizeFactor);
            // The control never ends below its starting height, scaled. At 240×38 and 1.5, a name
            // measured at 20 gives 20 + 24 = 44, which is raised to 57.
            if (this.Height < startingControlSize.Height * DPISizeFactor)
                this.Height = Convert.ToInt32(startingControlSize.Height * DPISizeFactor);
            return this.Height;
        }

        private void SetupScreen()
        {
            this.BackColor = Colour.PaleBlue;
            this.pnlIcon.BackColor = Colour.PaleBlue;
            this.lblText.BackColor = Colour.PaleBlue;
            this.lblValue.BackColor = Colour.PaleBlue;
            this.lblDivider.BackColor = Colour.LightGrey;
        }

        private void InitializeComponent()
        {
            this.lblDivider = new System.Windows.Forms.Label();
            this.lblText = new System.Windows.Forms.Label();
            this.lblValue = new System.Windows.Forms.Label();
            this.picEdit = new System.Windows.Forms.PictureBox();
            this.pnlIcon = new System.Windows.Forms.Panel();
            this.pnlIcon.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblDivider
            // 
            this.lblDivider.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblDivider.Location = new System.Drawing.Point(0, 37);
            this.lblDivider.Name = "lblDivider";
            this.lblDivider.Size = new System.Drawing.Size(240, 1);
            // 
            // lblText
            // 
            this.lblText.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblText.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblText.Location = new System.Drawing.Point(0, 0);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(210, 15);
            // 
            // lblValue
            // 
            this.lblValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblValue.Location = new System.Drawing.Point(0, 15);
            this.lblValue.Name = "lblValue";
            this.lblValue.Size = new System.Drawing.Size(210, 22);
            // 
            // picEdit
            // 
            this.picEdit.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picEdit.Image = Global.EditIcon;
            this.picEdit.Location = new System.Drawing.Point(0, 3);
            this.picEdit.Name = "picEdit";
            this.picEdit.Size = new System.Drawing.Size(30, 30);
            this.picEdit.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picEdit.Click += new System.EventHandler(this.picEdit_Click);
            // 
            // pnlIcon
            // 
            this.pnlIcon.Controls.Add(this.picEdit);
            this.pnlIcon.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlIcon.Location = new System.Drawing.Point(210, 0);
            this.pnlIcon.Name = "pnlIcon";
            this.pnlIcon.Size = new System.Drawing.Size(30, 37);
            // 
            // AssetLocation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lblValue);
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.pnlIcon);
            this.Controls.Add(this.lblDivider);
            this.Name = "AssetLocation";
            this.Size = new System.Drawing.Size(240, 38);
            this.pnlIcon.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
