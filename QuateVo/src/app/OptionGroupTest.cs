/*
 * Shows an option test's choices as a list where only one item can be selected, and writes the
 * chosen option's text back as the test result. PopulateData rebuilds the list from the test's
 * options. Unless the test is flagged CannotComplete, it preselects the item whose text equals
 * ResultText. Clicking an item deselects all the others, and the scroll bar sets the list's
 * vertical position. When a test flagged CannotComplete is saved, any selection is cleared and the
 * save is refused; with no selection, ResultText is set to empty.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;


using com.ralletro;
using com.ralletro.sw.elmelin.app.Controls;
using com.ralletro.sw.elmelin.app.Extentions;
using com.ralletro.sw.elmelin.app.Models;
using com.ralletro.sw.elmelin.app.UserControls;

namespace com.ralletro.sw.elmelin.app {
    public partial class OptionGroupTest : TestForm {

        public OptionGroupTest() {
            InitializeComponent();
        }

        protected override bool ValidateResult { get { return true; } }

        #region Properties

        /// <summary>
        /// Casts Test, so this form works only when Test is an OptionTest; any other type throws
        /// InvalidCastException.
        /// </summary>
        private OptionTest TypedTest {
            get {
                return (OptionTest) Test;
            }
        }

        #endregion


        protected override bool CloseForm() {
            return true;
        }

        private void item_Click(Object sender, EventArgs e) {
            SimpleListItem lst = ((SimpleListItem) sender);

            // Treats every control in lpOptions as a SimpleListItem; the foreach cast throws if
            // any other control is present.
            foreach(SimpleListItem item in lpOptions.Controls) {
                item.IsSelected = (item == lst);
            }
        }

        private void vScrollBar1_ValueChanged(object sender, EventArgs e) {
            lpOptions.SetVerticalScrollPosition(vScrollBar1.Value);
        }

        protected override void PopulateData() {
            lpOptions.Clear();
            lpOptions.ItemHeight = 30;

            foreach(OptionTest.Option o in this.TypedTest.Options) {
                SimpleListItem lst = new SimpleListItem();
                lst.ItemText = o.Text;
                lst.Selectable = true;
                lst.Height = 30;
                if(!TypedTest.CannotComplete) {
                    // Matching is by text, so any option whose text equals ResultText is shown as
                    // selected.
                    lst.IsSelected = o.Text == TypedTest.ResultText;
                }
                lst.ItemClicked += new EventHandler(item_Click);
                lpOptions.AddListItem(lst);
            }
            UpdateScrollBar();
                
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        }

        protected override bool SaveData() {
            OptionTest.Option selectedOption = null;
            bool result = true;

            if(!TypedTest.CannotComplete) {
                foreach(SimpleListItem item in lpOptions.Controls) {
                    if(item.IsSelected) {
                        // Only the first selected item counts, and its option is found by text, so
                        // null means nothing was selected or no option has that text.
                        selectedOption = TypedTest.Options.FirstOrDefault(o => o.Text == item.ItemText);
                        break;
                    }
                }

                if(selectedOption != null) {
                    TypedTest.ResultText = selectedOption.Text;
                    result = true;
                }
                else {
                    result = false;
                    ShowMessage(this.GetLocalisedText("OptionGroup_ValidationFail_Title"), 
                        this.GetLocalisedText("OptionGroup_ValidationFail_Message"));
                }
            }
            else {
                foreach(SimpleListItem item in lpOptions.Controls) {
                    if(item.IsSelected) {
                        selectedOption = TypedTest.Options.FirstOrDefault(o => o.Text == item.ItemText);
                        break;
                    }
                }

                if(selectedOption != null) {
                    // Clears the selection before refusing the save, so the list shows nothing
                    // chosen for a test that cannot be completed.
                    foreach(SimpleListItem item in lpOptions.Controls) {
                        item.IsSelected = false;
                    }
                    ShowMessage(this.GetLocalisedText("NoSave_CannotCompleteResult_Title"), this.GetLocalisedText("NoSave_CannotCompleteResult_Title_Message_Option"));
                    return false;
                }
                else {

                    TypedTest.ResultText = string.Empty;
                }
            }


            return result;
        }

        private void UpdateScrollBar() {
            // Each item counts as ItemHeight plus 15. For example, 4 items of height 30 give a
            // Maximum of 4 × 45 = 180, and resetting Value to 0 returns the list to its top.
            int numTotalHeight = ((lpOptions.Controls.Count) * (lpOptions.ItemHeight + 15));
            vScrollBar1.Maximum = numTotalHeight;
            vScrollBar1.Value = 0;
        }
    }
}
