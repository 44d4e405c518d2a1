using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using com.ralletro.sw.elmelin.app.Controls;
using com.ralletro.sw.elmelin.app.Extentions;
using System.Linq;
using com.ralletro.sw.elmelin.app.UserControls;
using com.ralletro.sw.elmelin.data;
using com.ralletro.sw.elmelin.app.Code;

namespace com.ralletro.sw.elmelin.app
{
    public partial class Schedule : QuateVoForm
    {
        #region fields
        
        /// <summary>
        /// One entry per calendar day from the first to the last schedule date, both included.
        /// </summary>
        private List<DateTime> _dateRange = new List<DateTime>();
        #endregion


        public Schedule()
        {
            InitializeComponent();

            SetupScreen();
        }


        #region event handlers

        /// <summary>
        /// Handler for vertical scroll bar value changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void vScrollBar1_ValueChanged(object sender, EventArgs e)
        {
            dateList.SetVerticalScrollPosition(vScrollBar1.Value);
        }


        /// <summary>
        /// Handler for the back button click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Handler for the include all tasks check box, stores the choice in the settings
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkChanged(object sender, EventArgs e)
        {
            SettingsData.Default().IncludeInToleranceSchedule = includeAllTasks_chk.Checked;
        }
        #endregion

        #region helper members

        /// <summary>
        /// perform screen setup
        /// </summary>
        private void SetupScreen()
        {
            btnCancel = FormMenu.AddButton(this.GetLocalisedText("Standard_Cancel"), DockStyle.Right, 1);
            btnCancel.Click += new EventHandler(btnCancel_Click);

            // Set again after InitializeComponent, so the menu button added above scales with the
            // same DPI settings.
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            includeAllTasks_chk.Checked = SettingsData.Default().IncludeInToleranceSchedule;
            // The dates must exist before list items are built and before the saved-day check
            // below.
            PopulateDateArray();
            PopulateListWithDates();
            ResetText();

            if (SettingsData.Default().ScheduleInUse)
            {
                DateTime lastScheduleDate = SettingsData.Default().ScheduleListDate;
                // A saved date is only reopened while it is still inside the current schedule
                // range; an exact DateTime match is required, time of day included.
                if (IsLastDateInList(lastScheduleDate))
                {
                    ScheduleResult frm = FormHelper.OpenForm<ScheduleResult>(false);
                    // The wait cursor covers asset loading, which runs on the UI thread before the
                    // result form is shown.
                    Cursor.Current = Cursors.WaitCursor;
                    frm.PopulateAssets(lastScheduleDate, includeAllTasks_chk.Checked);
                    frm.Show();
                    try
                    {
                        // Closing from inside the constructor can throw; it is swallowed so the
                        // result form stays open.
                        this.Close();
                    }
                    catch
                    {

                    }
                }
            }

            try
            {
                // Exceptions are swallowed, for example when the form has already been closed
                // above.
                UpdateScrollBar();
            }
            catch
            {

            }
        }

        private bool IsLastDateInList(DateTime lastScheduleDate)
        {
            foreach (DateTime entry in _dateRange)
            {
                if (lastScheduleDate == entry)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// create the date schdule select screens for each date retrieved from database
        /// </summary>
        private void PopulateListWithDates()
        {
            foreach (DateTime singleDate in _dateRange)
            {
                SingleDateScheduleSelect dateSelect = new SingleDateScheduleSelect();
                dateSelect.DisplayDate = singleDate;
                dateList.AddListItem(dateSelect);
            }
        }

        /// <summary>
        /// Get the dates from the database
        /// </summary>
        private void PopulateDateArray()
        {
            _dateRange.Clear();
            ClientData cD = new ClientData();
            DateTime firstDate = cD.getFirstScheduleDate();
            DateTime lastDate = cD.getLastScheduleDate();

            DateTime loopDate = firstDate;

            // The first date is always added, so even when last is before first the list holds one
            // day.
            _dateRange.Add(firstDate);
            // AddDays keeps the time of day of firstDate, so every entry carries that time; the
            // dates alone are compared, so no day after the last one is added.
            while (loopDate.Date < lastDate.Date)
            {
                loopDate = loopDate.AddDays(1);
                _dateRange.Add(loopDate);
            }
        }

        #endregion


        #region overrides
        protected override void ResetText()
        {
            base.ResetText();
            this.lblScheduleTitle.Text = this.GetLocalisedText("schedule_lblScheduleTitle");
            // Null when ResetText runs before SetupScreen has created the button.
            if (btnCancel != null)
            {
                this.btnCancel.Text = this.GetLocalisedText("Standard_Cancel");
            }    
        }

        private void UpdateScrollBar()
        {
            // The maximum is the summed item height, so scrolling is in pixels, not items.
            vScrollBar1.Maximum = dateList.TotalHeight();
            vScrollBar1.Value = 0;
        }
        #endregion

    }
}
