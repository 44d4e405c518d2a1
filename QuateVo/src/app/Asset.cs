/*
 * Shows one asset's tests as a paged list of item controls, with Save and Cancel in the form menu
 * and previous/next paging in the bottom bar. DisplayAsset is the entry point: it loads the test
 * models, hooks the computation tests, builds one SingleTest control per model, splits them into
 * pages by height, then shows the first page. Paging state lives in PageIndex (0-based) and
 * MaxPages, while each control carries a 1-based PageNumber. Tapping a test opens an editor form
 * chosen by its type. Computation results are reported through messages, and the MessageClosed
 * overrides act on the reference values passed with them.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Linq;

using com.ralletro.sw.elmelin.app.Code;
using com.ralletro.sw.elmelin.app.Models;
using com.ralletro.sw.elmelin.app.UserControls;
using com.ralletro.sw.elmelin.app.Constants;
using com.ralletro.sw.elmelin.data;
using System.Collections.Generic;
using System.Drawing;
using com.ralletro.sw.elmelin.app.Extentions;

namespace com.ralletro.sw.elmelin.app
{
    public partial class Asset : QuateVoForm
    {
        /// <summary>
        /// Minimum item height before DPI scaling; also used as the width of both pager buttons.
        /// </summary>
        private const int MIN_TEST_ITEM_HEIGHT = 40;
        private int PageIndex { get; set; } // This always starts on page 0
        private int MaxPages { get; set; } // This starts at 1
        /// <summary>
        /// Reference passed to ShowMessage when computation setup fails; MessageClosed matches it
        /// by its string form to close the form.
        /// </summary>
        private const string INVALID_COMPUTATION_MESSAGE = "INVALID_COMPUTATION_MESSAGE";

        #region Control Declarations
        private Button btnPrevious;
        private Button btnNext;
        private System.Windows.Forms.Label lblPageCount;
        private Button btnSave;
        private Button btnCancel;
        #endregion

        /// <summary>
        /// Test models loaded by DisplayAsset and passed back to AssetTest.SaveList on save.
        /// </summary>
        private List<AssetTest> _dataList;
        /// <summary>
        /// One SingleTest control per model, in the same order as _dataList, each tagged with the
        /// page it belongs to.
        /// </summary>
        private List<SingleTest> _testList;
        private Models.Asset assetObj;
        private Int64 locationId;

        /// <summary>
        /// Read from settings at construction and compared again on each activation, so a changed
        /// mode triggers repagination.
        /// </summary>
        private TestListItemDisplay displayMode;

        public Asset()
        {
            SuspendLayout();

            InitializeComponent();
            SetupMenuButtons();

            // The stored setting is converted to a number and then cast to the enum, so it must
            // hold a numeric mode value.
            displayMode = (TestListItemDisplay)Convert.ToInt64(SettingsData.Default().TaskDisplayMode);
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            ResumeLayout(false);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // A new asset has no stored id yet, so Int64.MinValue and its UploadId are passed; an
            // existing asset passes its Id with an empty Guid.
            AssetTest.SaveList(_dataList, assetObj.IsNew ? Int64.MinValue : assetObj.Id, assetObj.IsNew ? assetObj.UploadId : Guid.Empty);
            Close();
        }

        protected override void DisplaySyncScreenPrompt()
        {
            ShowMessage(this.GetLocalisedText("NotSyncButton_Title"),
                        string.Format(this.GetLocalisedText("NotSyncButton_Message")));
        }

        private void SetupMenuButtons()
        {
            btnSave = FormMenu.AddButton(this.GetLocalisedText("Standard_Save"), DockStyle.Right, 1);
            btnCancel = FormMenu.AddButton(this.GetLocalisedText("Standard_Cancel"), DockStyle.Right, 2);
            btnSave.Click += btnSave_Click;
            btnCancel.Click += btnCancel_Click;

            btnPrevious = bmPager.AddButton(" < ", DockStyle.Left, 1);
            btnPrevious.Width = MIN_TEST_ITEM_HEIGHT;
            btnNext = bmPager.AddButton(" > ", DockStyle.Right, 2);
            btnNext.Width = MIN_TEST_ITEM_HEIGHT;
            // DisplayTasks and ResetText rewrite this text from PageIndex and MaxPages.
            lblPageCount = bmPager.AddLabel(string.Format(this.GetLocalisedText("Standard_Paging"), 1, 2), DockStyle.Fill);

            btnPrevious.Click += btnPrevious_Click;
            btnNext.Click += btnNext_Click;
        }

        protected override void ResetText()
        {
            base.ResetText();

            if (btnSave != null)
            {
                btnSave.Text = this.GetLocalisedText("Standard_Save");
            }

            if (btnCancel != null)
            {
                btnCancel.Text = this.GetLocalisedText("Standard_Cancel");
            }

            // Displayed page numbers are 1-based, so PageIndex 0 with MaxPages 3 is formatted with
            // 1 and 3.
            lblPageCount.Text = string.Format(this.GetLocalisedText("Standard_Paging"), PageIndex + 1, MaxPages);
        }

        void btnNext_Click(object sender, EventArgs e)
        {
            // There is no bounds check here; DisplayTasks disables Next on the last page, which
            // keeps PageIndex below MaxPages.
            PageIndex = PageIndex + 1;
            DisplayTasks();
        }

        void btnPrevious_Click(object sender, EventArgs e)
        {
            // DisplayTasks disables Previous on the first page, which keeps PageIndex from going
            // below 0.
            PageIndex = PageIndex - 1;
            DisplayTasks();
        }

        private void DisplayTasks()
        {
            // Before DisplayAsset runs, MaxPages is 0, so nothing is drawn; an index past the last
            // page also leaves the list unchanged.
            if (PageIndex < MaxPages)
            {
                lpTasks.Clear();

                // PageNumber is 1-based while PageIndex is 0-based, hence the +1.
                IEnumerable<SingleTest> list = _testList.Where(t => t.PageNumber == PageIndex + 1);
                foreach (var test in list)
                {
                    lpTasks.AddListItem(test, test.Height);
                }

                lblPageCount.Text = string.Format(this.GetLocalisedText("Standard_Paging"), PageIndex + 1, MaxPages);
                // For PageIndex 1 with MaxPages 3 both buttons are enabled; at index 2, Next is
                // disabled because 3 < 3 is false.
                btnPrevious.Enabled = PageIndex == 0 ? false : true;
                btnNext.Enabled = PageIndex + 1 < MaxPages ? true : false;
            }
        }

        private void picAssetInfo_Click(object sender, EventArgs e)
        {
            var info = FormHelper.OpenForm<AssetInfo>();
            // Uses assetObj, which only DisplayAsset sets.
            info.Populate(assetObj);
        }

        private void test_DisplayTest(object sender, SingleTest.DisplayTestEventArgs e)
        {
            TestForm formToDisplay = null;
            // Only these five test types open an editor; any other type leaves formToDisplay null,
            // and the tap does nothing.
            switch (e.Test.TestType)
            {
                case TestTypes.Number:
                    formToDisplay = FormHelper.OpenForm<NumericTest>();
                    break;
                case TestTypes.OptionGroup:
                    formToDisplay = FormHelper.OpenForm<OptionGroupTest>();
                    break;
                case TestTypes.Text:
                    formToDisplay = FormHelper.OpenForm<FreeTextTest>();
                    break;
                case TestTypes.Date:
                    formToDisplay = FormHelper.OpenForm<DateTest>();
                    break;
                case TestTypes.Computation:
                    formToDisplay = FormHelper.OpenForm<TestNote>();
                    break;
            }

            if (formToDisplay != null)
            {
                Cursor.Current = Cursors.WaitCursor;
                formToDisplay.PopulateForm(e.Test);
                Cursor.Current = Cursors.Default;
            }
        }
        
        #region computation tests
        private void ComputationTest_ResultChanged(object sender, EventArgs e)
        {
            // Only senders that are ComputationTest instances are processed; any other sender is
            // ignored.
            ComputationTest result = sender as ComputationTest;
            
            if (result != null)
            {
                ProcessComputationTestResult(result);
            }
        }
        #endregion computation tests

        #region Public Methods

        public void DisplayAsset(System.Data.DataRow asset, bool barcodeScanned)
        {
            AssetData data = new AssetData();
            Cursor.Current = Cursors.WaitCursor;

            // The asset type id is looked up to get a display name, while the identifier column is
            // shown as it is.
            lblAssetIdentifier.Text = data.GetAssetType(DataAccessBase.DataInt(asset["assettype_id"]));
            lblAssetName.Text = DataAccessBase.DataString(asset["assetIdentifier"]);

            _dataList = AssetTest.FromAssetId(DataAccessBase.DataInt(asset["id"]), DataAccessBase.DataInt(asset["assettype_id"]), barcodeScanned, FormHelper.UserId);

            // Computation tests are populated and hooked before the controls are built; if that
            // step throws, a message is shown and loading continues.
            ProcessComputationTests();
            LoadControls();

            // assetObj and locationId are set after the controls are built; saving and the info
            // icon depend on them.
            assetObj = Models.Asset.FromId(DataAccessBase.DataInt(asset["id"]));
            locationId = DataAccessBase.DataInt(asset["location_Id"]);

            // The red info icon marks a location that has recorded health and safety risks.
            if (!HandSFlag(locationId))
            {
                picAssetInfo.Image = Global.info;
            } 
            else
            {
                picAssetInfo.Image = Global.info_red;
            }

            DisplayTasks();
            Cursor.Current = Cursors.Default; 
        }
        #endregion

        #region Display methods

        private void LoadControls()
        {
            _testList = new List<SingleTest>();
            foreach (AssetTest model in _dataList)
            {
                SingleTest test = new SingleTest();
                test.Populate(model);
                test.DisplayTest += test_DisplayTest;
                _testList.Add(test);
            }

            SetupControlPages();
        }

        private void SetupControlPages()
        {
            // Pages are numbered from 1; height sums the items placed on the current page so far.
            int pageTally = 1;
            int height = 0;
            Size minSize = new Size(lpTasks.Width, MIN_TEST_ITEM_HEIGHT);
            foreach (SingleTest test in _testList)
            {
                test.DisplayMode = displayMode;
                // Each control sizes itself for the current display mode against the list width,
                // and is then raised to at least the DPI-scaled minimum.
                test.SetHeight(minSize);

                if (test.Height < (minSize.Height*DPISizeFactor))
                {
                    test.Height = Convert.ToInt32(minSize.Height*DPISizeFactor);
                }

                // With a 194-pixel list and a scale factor of 1, items of 40, 80, 50 and 60
                // accumulate to 40, 120, 170 and then 230, so the fourth item starts page 2 with
                // height 60.
                height = test.Height + height;

                // If height is greater than available space
                if (height > lpTasks.Height)
                {
                    pageTally++;
                    height = test.Height;
                }

                test.PageNumber = pageTally;
            }

            // Repagination always returns to the first page, including after a display mode change
            // in OnActivated.
            PageIndex = 0;
            MaxPages = pageTally;
        }

        private bool HandSFlag(Int64 locationId)
        {
            // The result is true only when the location row exists and its healthAndSafetyRisks
            // column is not empty.
            bool flag = false;
            LocationData data = new LocationData();
            DataRow results = data.GetLocation(locationId);

            if (results != null)
            {
                if (!string.IsNullOrEmpty(DataAccessBase.DataString(results["healthAndSafetyRisks"])))
                {
                    flag = true;
                }
            }

            return flag;
        }
        #endregion


        private void ProcessComputationTests()
        {
            try
            {
                // This loop goes through the models in _dataList, not the SingleTest controls.
                foreach (var test in _dataList)
                {
                    // computation tests display the results immediately
                    if (test.TestType == TestTypes.Computation)
                    {
                        // Each computation model is populated and subscribed, so that later result
                        // changes are reported by message.
                        test.EnsurePopulated();
                        test.ResultChanged += ComputationTest_ResultChanged;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception ends the loop, so the remaining computation tests stay unhooked;
                // closing the resulting message closes the form.
                Logger.Log(Logger.LogLevel.Warn, "Error Processing Computation Tests");
                Logger.Log(ex);
                ShowMessage(this.GetLocalisedText("Asset_InvalidComputation_Title"),
                    this.GetLocalisedText("Asset_InvalidComputation_Body"), INVALID_COMPUTATION_MESSAGE);
            }
        }

        private void ProcessComputationTestResult(ComputationTest completedTest)
        {
            // A computation that has not completed produces no message.
            if (completedTest.Completed)
            {
                // Only display the value when we get a valid value 
                if (!System.Double.IsInfinity(completedTest.ResultNumber) && !System.Double.IsNaN(completedTest.ResultNumber))
                {
                    ShowMessage(this.GetLocalisedText("Asset_EvaluatedTest"),
                        string.Format("{0} = {1}", completedTest.TestName, completedTest.Result));
                }
                else
                {
                    ShowMessage(this.GetLocalisedText("Asset_InfinityResult_Title"), 
                        string.Format(this.GetLocalisedText("Asset_InfinityResult_Body"), completedTest.TestName));
                }
                                
                // if we need a note, display that note box once the message is closed
                if (!completedTest.ValidateNotes())
                {
                    // A reason line is added only when the test reports a compliance string; it
                    // combines the result with that string.
                    string reason = string.Empty;
                    if (completedTest.ResultComplianceString != string.Empty)
                    {
                        reason = Environment.NewLine + string.Format(this.GetLocalisedText("TestForm_NotesRequired_Reason"),
                            completedTest.Result, completedTest.ResultComplianceString);
                    }
                    // The test itself is the message reference, so MessageClosed(object) can open
                    // the note form for it.
                    ShowMessage(this.GetLocalisedText("TestForm_NotesRequired_Title"),
                                completedTest.TestName + " - " + this.GetLocalisedText("TestForm_NotesRequired_Body") + reason,
                                completedTest);
                }
            }
        }

        /// <summary>
        /// The reference is compared by its string form, so only the INVALID_COMPUTATION_MESSAGE
        /// reference closes the form; okClicked is not checked.
        /// </summary>
        public override void MessageClosed(object reference, bool okClicked)
        {
            // close when the invalid computation message is closed
            if (reference != null && reference.ToString() == Asset.INVALID_COMPUTATION_MESSAGE)
            {
                this.Close();
            }
        }


        #region UI actions

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            // The setting is read again on every activation, so a mode chosen elsewhere takes
            // effect when this form regains focus; pages are rebuilt only when the mode differs.
            TestListItemDisplay tempDisplayMode = (TestListItemDisplay)Convert.ToInt64(SettingsData.Default().TaskDisplayMode);
            if (tempDisplayMode != displayMode)
            {
                displayMode = tempDisplayMode;
                SetupControlPages();
                DisplayTasks();
            }
        }

        public override void MessageClosed(object reference)
        {
            // Only a ComputationTest reference, as passed by the notes-required message, opens the
            // note form.
            ComputationTest computation = reference as ComputationTest;

            if (computation != null)
            {
                TestForm formToDisplay = FormHelper.OpenForm<TestNote>();
                formToDisplay.PopulateForm(computation);
            }
        }
        #endregion
    }
}
