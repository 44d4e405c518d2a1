/*
 * Shows one date on a button and, when clicked, opens the schedule result form for that date.
 * Setting DisplayDate relabels the button and marks today's date; a click stores the date in
 * settings, has the form populate assets for it, then shows the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using com.ralletro.sw.elmelin.app.Code;
using com.ralletro.sw.elmelin.app.Constants;
using com.ralletro.sw.elmelin.data;

namespace com.ralletro.sw.elmelin.app.UserControls
{
    public partial class SingleDateScheduleSelect : QuateVoUserControl
    {
        /// <summary>
        /// Backing field for DisplayDate; assigning it directly skips the setter, so the button
        /// text would not change.
        /// </summary>
        private DateTime displayDate;

        public SingleDateScheduleSelect()
        {
            InitializeComponent();
            // Runs after InitializeComponent, which creates the panel and label being coloured.
            SetupColours();
        }

        /// <summary>
        /// Stores the date and LastScheduleLocationViewed in settings before the schedule form is
        /// populated and shown.
        /// </summary>
        private void dateString_click(object sender, EventArgs e)
        {
            var schedule = FormHelper.OpenForm<ScheduleResult>(false);
            // The wait cursor spans the population and Show calls below.
            Cursor.Current = Cursors.WaitCursor;
            SettingsData.Default().ScheduleListDate = displayDate;
            SettingsData.Default().LastScheduleLocationViewed = Int64.MaxValue;
            schedule.PopulateAssets(displayDate, SettingsData.Default().IncludeInToleranceSchedule);
            schedule.Show();
            Cursor.Current = Cursors.Default;
        }

        public DateTime DisplayDate
        {
            get
            {
                return displayDate;
            }
            set
            {
                // Stored first so the getter returns the new value; the check below compares dates
                // only, so 15:30 today is still marked.
                displayDate = value;

                // Today's date is shown bold and framed by ">>" and "<<".
                if (displayDate.Date == DateTime.Now.Date)
                {
                    dateButton.Font = new Font(FontFamily.GenericSerif, 10, FontStyle.Bold);
                    dateButton.Text = ">> " + value.ToLongDateString() + " <<";
                }
                else
                {
                    // Restores the inherited font after today's bold serif one, so a date moved
                    // off today looks normal again.
                    dateButton.ResetFont();
                    dateButton.Text = value.ToLongDateString();
                }      
            }
        }

        #region setup colours

        private void SetupColours()
        {
            pnlSpaceHelp.BackColor = Colour.PaleBlue;
            lblDivider.BackColor = Colour.LightGrey;
        }

        #endregion
    }
}
