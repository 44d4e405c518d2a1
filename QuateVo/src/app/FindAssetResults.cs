/*
 * A form that runs an asset search by asset type and location and shows the results one page at a
 * time in a list panel, with previous and next buttons in a bottom pager bar. SearchAssets starts
 * the search through AssetData, stores the total count, resets the paging state and calls
 * DisplayTasks. DisplayTasks fetches the current page with GetPage and adds one SingleAsset row
 * per record. Page size, row height and page count are worked out from the list panel height on
 * first use and cached in fields; only the page count is reset for each search. Selecting a row
 * loads that asset and opens the Asset form when its status is "Active", otherwise it shows a
 * message.
 */
using System.Windows.Forms;
using com.ralletro.sw.elmelin.app.Code;
using com.ralletro.sw.elmelin.app.UserControls;
using com.ralletro.sw.elmelin.data;

using System;
using System.Drawing;
using com.ralletro.sw.elmelin.app.Controls;

using com.ralletro.sw.elmelin.app.Constants;
using Constants = com.ralletro.sw.elmelin.app.Constants.Constants;
using com.ralletro.sw.elmelin.app.Extentions;

using System.Data;

namespace com.ralletro.sw.elmelin.app
{
    public class FindAssetResults : QuateVoForm
    {
        #region Constants
        /// <summary>
        /// Minimum row height in pixels at 96 DPI; it is scaled by DPISizeFactor to work out
        /// PageSize, and it also sets the width of both pager buttons.
        /// </summary>
        private const int MIN_TEST_ITEM_HEIGHT = 40;
        #endregion

        public FindAssetResults() : base()
        {
            // Layout stays suspended while InitializeComponent and SetupScreen add controls, and
            // is resumed once at the end without forcing an immediate layout pass.
            this.SuspendLayout();

            InitializeComponent();
            SetupScreen();

            // Repeats the DPI scaling set in InitializeComponent, now after SetupScreen has added
            // the menu and pager controls.
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;

            this.ResumeLayout(false);
        }

        #region Private Member Fields: Components, _pageSize, 
        private System.ComponentModel.IContainer components;

        // components
        private UserControls.BottomMenu bmPager;
        private com.ralletro.sw.elmelin.app.Controls.ListPanel lpAssets;
        private System.Windows.Forms.Label lblSearchLocation;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnPrevious;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Label lblPageCount;
        private System.Windows.Forms.Button btnCancel;


        // fields
        private int _pageSize;
        /// <summary>
        /// Cached row height; 0 means TestItemHeight has not computed it yet.
        /// </summary>
        private int _testItemHeight;

        /// <summary>
        /// Cached page count; 0 means MaxPages will recompute it, which is why SearchAssets sets it
        /// back to 0 for each new search.
        /// </summary>
        private int _maxPages;
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.bmPager = new UserControls.BottomMenu();
            this.lpAssets = new com.ralletro.sw.elmelin.app.Controls.ListPanel();
            this.lblSearchLocation = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // bmPager
            // 
            this.bmPager.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(170)))), ((int)(((byte)(40)))));
            this.bmPager.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bmPager.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(41)))), ((int)(((byte)(55)))));
            this.bmPager.Location = new System.Drawing.Point(0, 264);
            this.bmPager.Name = "bmPager";
            this.bmPager.Size = new System.Drawing.Size(240, 30);
            this.bmPager.TabIndex = 3;
            // 
            // lpAssets
            // 
            this.lpAssets.BackColor = System.Drawing.Color.White;
            this.lpAssets.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lpAssets.ItemHeight = 50;
            this.lpAssets.Location = new System.Drawing.Point(0, 30);
            this.lpAssets.Name = "lpAssets";
            this.lpAssets.Size = new System.Drawing.Size(240, 204);
            // 
            // lblSearchLocation
            // 
            this.lblSearchLocation.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblSearchLocation.Location = new System.Drawing.Point(0, 0);
            this.lblSearchLocation.Name = "lblSearchLocation";
            this.lblSearchLocation.Size = new System.Drawing.Size(240, 30);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lpAssets);
            this.panel1.Controls.Add(this.lblSearchLocation);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 30);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 234);
            // 
            // FindAssetResults
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.bmPager);
            this.Name = "FindAssetResults";
            this.Text = APP_NAME;
            this.Controls.SetChildIndex(this.bmPager, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region GenericFormMethods
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // The Next button is enabled only while PageIndex + 1 < MaxPages, so this cannot move
            // past the last page.
            this.PageIndex++;
            DisplayTasks();
        }

        private void btnPrevious_Click(object sender, EventArgs e)
        {
            // The Previous button is disabled on page 0, so this cannot take PageIndex below zero.
            this.PageIndex--;
            DisplayTasks();
        }

        /// <summary>
        /// Each SingleAsset row raises SelectAsset when it is chosen; DisplayTasks wires this
        /// handler to every row it creates.
        /// </summary>
        private void assetItem_SelectAsset(object sender, SingleAsset.SelectAssetEventArgs e)
        {
            this.GoToAsset(e.AssetId);
        }   

        /// <summary>
        /// Must run after InitializeComponent, because bmPager, lpAssets and lblSearchLocation are
        /// created there; the Cancel button goes on the inherited FormMenu and the paging controls
        /// go on bmPager.
        /// </summary>
        private void SetupScreen()
        {
            //Configure menu bar

            // Cancel *******
            btnCancel = this.FormMenu.AddButton(this.GetLocalisedText("Standard_Cancel"), DockStyle.Right, 2);
            btnCancel.Click += new EventHandler(btnCancel_Click);

            // Paging  *******
            // Previous
            this.btnPrevious = this.bmPager.AddButton(" < ", DockStyle.Left, 1);
            btnPrevious.Width = MIN_TEST_ITEM_HEIGHT;

            // Next
            this.btnNext = bmPager.AddButton(" > ", DockStyle.Right, 2);
            btnNext.Width = MIN_TEST_ITEM_HEIGHT;

            // Current
            this.lblPageCount = this.bmPager.AddLabel(string.Format(this.GetLocalisedText("Standard_Paging"), 0, 0), DockStyle.Fill);
            this.lblSearchLocation.BackColor = Colour.PaleBlue;

            // Set event handlers for all buttons
            this.btnPrevious.Click += new EventHandler(btnPrevious_Click);
            this.btnNext.Click += new EventHandler(btnNext_Click);

            // Replaces the designer's ItemHeight of 50 with 46.
            this.lpAssets.ItemHeight = 46;
       
               
        }

        protected override void ResetText()
        {
            base.ResetText();
            // MaxPages depends on TotalItems, so before any search has run this shows page 1 of 0.
            this.lblPageCount.Text = string.Format(this.GetLocalisedText("Standard_Paging"), this.PageIndex + 1, this.MaxPages);
            if (this.btnCancel != null)
            {
                this.btnCancel.Text = this.GetLocalisedText("Standard_Cancel");
            }
        }




        #region Search assets
        /// <summary>
        /// Runs a new search, labels the results with the location name and shows the first page;
        /// the total from NewAssetSearch drives all later paging.
        /// </summary>
        public void SearchAssets(long assetTypeId, long locationId, string searchLocationFullName)
        {
            int totalNr = 0;

            AssetData assignmentData = new AssetData();
            assignmentData.NewAssetSearch(
                assetTypeId, 
                locationId, 
                out totalNr);

            this.lblSearchLocation.Text = searchLocationFullName;

            // TotalItems must be set before DisplayTasks, because MaxPages reads it when _maxPages
            // is 0.
            this._maxPages = 0;
            this.PageIndex = 0;
            this.TotalItems = totalNr;
            this.DisplayTasks();
        }

        /// <summary>
        /// Creates, populates and display the new form
        /// </summary>
        /// <param name="assetId">the id of the asset to show.</param>
        private void GoToAsset(long assetId)
        {
            AssetData assetData = new AssetData();
            Cursor.Current = Cursors.WaitCursor;
            System.Data.DataRow itemData = assetData.GetAssetbyId(assetId);
            Cursor.Current = Cursors.Default;
            // Object.Equals compares the cell with the string "Active"; DBNull or any other status
            // counts as not active, and the status value is placed into the message.
            if (!Object.Equals(itemData["assetStatus"], "Active"))
            {
                this.ShowMessage(
                    this.GetLocalisedText("ScanAsset_AssetNotActive_Title"),
                    string.Format(
                        this.GetLocalisedText("ScanAsset_AssetNotActive_Message"),
                        itemData["assetStatus"]), null, false);

            }
            else
            {
                Asset assetForm = FormHelper.OpenForm<Asset>(false);

                // The wait cursor covers DisplayAsset and Show, and is reset after the form is
                // shown.
                Cursor.Current = Cursors.WaitCursor;
                assetForm.DisplayAsset(itemData, false);
                assetForm.Show();

                Cursor.Current = Cursors.Default;
            }

        }

        #endregion

        #region Paging
        private void DisplayTasks()
        {
            AssetData assetData = new AssetData();

            // A search with no results still clears the list and updates the pager.
            if (this.PageIndex < this.MaxPages || this.MaxPages == 0)
            {
                lpAssets.Clear();

                // GetPage takes a 1-based page number, while PageIndex counts from 0.
                var data = assetData.GetPage(this.PageIndex + 1, this.PageSize);

                

                using (IDataReader reader = data)
                {
                    while (reader.Read())
                    {
                        SingleAsset assetItem = new SingleAsset();
                        assetItem.AssetId = DataAccessBase.DataInt(reader["asset_id"]);
                        assetItem.AssetName = DataAccessBase.DataString(reader["assetIdentifier"]);
                        assetItem.AssetLocation = DataAccessBase.DataString(reader["fulllocation"]);
                        assetItem.Barcode = DataAccessBase.DataString(reader["barcode"]);
                        assetItem.AssetType = DataAccessBase.DataString(reader["assetType"]);
                        assetItem.SelectAsset += new EventHandler<SingleAsset.SelectAssetEventArgs>(assetItem_SelectAsset);

                        // Each row gets TestItemHeight, so a full page fills the panel height.
                        lpAssets.AddListItem(assetItem, this.TestItemHeight);

                    }

                    this.lblPageCount.Text = string.Format(this.GetLocalisedText("Standard_Paging"), this.PageIndex + 1, this.MaxPages);
                    // Example: with MaxPages 3, page index 0 disables Previous and enables Next,
                    // and page index 2 enables Previous and disables Next.
                    this.btnPrevious.Enabled = !(this.PageIndex == 0);
                    this.btnNext.Enabled = (this.PageIndex + 1 < this.MaxPages);
                }
            }

        }

        private int PageSize
        {
            get
            {
                // Example: DPISizeFactor 1.5 gives (int)(40 * 1.5) = 60 pixels as the minimum row
                // height.
                int minitemheight = (int)(MIN_TEST_ITEM_HEIGHT * this.DPISizeFactor);
                if (this._pageSize == 0)
                {
                    // Floor division of the panel height by the minimum row height, computed once;
                    // example: height 204 and minimum 40 give (204 - 4) / 40 = 5 rows per page.
                    this._pageSize = (this.lpAssets.Height - (this.lpAssets.Height % minitemheight)) / minitemheight;
                }
                return this._pageSize;
            }
        }


        private int TestItemHeight
        {
            get
            {
                if (this._testItemHeight == 0)
                {
                    // Spreads the panel height evenly over PageSize rows; example: height 204 and
                    // 5 rows give (204 - 4) / 5 = 40 pixels per row.
                    this._testItemHeight = (this.lpAssets.Height - (this.lpAssets.Height % this.PageSize)) / this.PageSize;
                }
                return this._testItemHeight;
            }
        }

        private int PageIndex
        {
            get;
            set;

        }

        private int TotalItems
        {
            get;
            set;
        }

        private int MaxPages
        {
            get
            {
                if (this._maxPages == 0)
                {
                    // Rounds TotalItems / PageSize up; example: 12 items at 5 per page leave a
                    // remainder of 2, giving (10 / 5) + 1 = 3 pages, while 10 items give exactly
                    // 2.
                    int remainder = (this.TotalItems % this.PageSize);

                    if (remainder != 0)
                    {
                        this._maxPages = ((this.TotalItems - remainder) / this.PageSize) + 1;
                    }
                    else
                    {
                        this._maxPages = (this.TotalItems / this.PageSize);
                    }
                }

                // When the result is 0 (no items), nothing is cached, so the value is recomputed
                // on each read.
                return this._maxPages;
            }

        }


        #endregion

        #endregion


    }
}
