/*
 * Lets the user pick a date with three combo boxes for day, month and year. PopulateData seeds
 * them from the saved result date or today. Changing the month or year rebuilds the day list, so
 * it only offers days that exist in that month. SaveData writes the chosen date back to the test,
 * or DateTime.MinValue when the test is marked as cannot complete.
 */
using System;
using System.Windows.Forms;
using com.ralletro.sw.elmelin.app.Models;
using com.ralletro.sw.elmelin.app.Extentions;

namespace com.ralletro.sw.elmelin.app
{
    public partial class DateTest : TestForm
    {
        public DateTest()
        {
            InitializeComponent();
            SetupScreen();
        }

        /// <summary>
        /// Every combination the combos can offer is accepted, so no extra check runs before
        /// saving.
        /// </summary>
        protected override bool ValidateResult
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// The cast throws InvalidCastException if the test attached to this form is not a
        /// DateDataTest.
        /// </summary>
        private DateDataTest TypedTest
        {
            get
            {
                return (DateDataTest)Test;
            }
        }

        /// <summary>
        /// Both combos must have a selection, because PopulateData fills the month before the year
        /// and the year is still empty then. Today's day is only a fallback, since PopulateDay
        /// keeps any day already picked.
        /// </summary>
        private void cboMonth_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboYear.SelectedItem != null && cboMonth.SelectedItem != null)
            {
                PopulateDay((int)cboYear.SelectedItem, (int)cboMonth.SelectedItem, DateTime.Today.Day);
            }
        }

        private void cboYear_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboYear.SelectedItem != null && cboMonth.SelectedItem != null)
            {
                PopulateDay((int)cboYear.SelectedItem, (int)cboMonth.SelectedItem, DateTime.Today.Day);
            }
        }

        protected override void PopulateData()
        {
            DateTime date = DateTime.Today;
            // Only a completed test that could be completed holds a real result date; otherwise
            // the form starts on today.
            if (TypedTest.Completed && !TypedTest.CannotComplete)
            {
                date = TypedTest.ResultDate;
            }

            // Days are filled first, so selecting the month and then the year, whose handler
            // rebuilds the day list, keeps this day as the selected item.
            PopulateDay(date.Year, date.Month, date.Day);
            PopulateMonth(date.Month);
            PopulateYear(date.Year);
        }

        protected override bool SaveData()
        {
            if (!TypedTest.CannotComplete)
            {
                // All three combos need a selection here, otherwise the DateTime constructor gets
                // 0 and throws.
                TypedTest.ResultDate = new DateTime(Convert.ToInt32(cboYear.SelectedItem), Convert.ToInt32(cboMonth.SelectedItem), Convert.ToInt32(cboDay.SelectedItem));
            }
            else
            {
                ShowMessage(this.GetLocalisedText("NoSave_CannotCompleteResult_Title_Date"), this.GetLocalisedText("NoSave_CannotCompleteResult_Title_Message_Date"));
                // MinValue marks that no date was recorded.
                TypedTest.ResultDate = DateTime.MinValue;
            }
            return true;
        }

        private void SetupScreen()
        {
            lblDay.BackColor = Constants.Colour.PaleBlue;
            lblDaySpacer.BackColor = Constants.Colour.PaleBlue;
            lblMonth.BackColor = Constants.Colour.PaleBlue;
            lblMonthSpacer.BackColor = Constants.Colour.PaleBlue;
            lblYear.BackColor = Constants.Colour.PaleBlue;
            lblYearSpacer.BackColor = Constants.Colour.PaleBlue;
            pnlDay.BackColor = Constants.Colour.PaleBlue;
            pnlMonth.BackColor = Constants.Colour.PaleBlue;
            pnlYear.BackColor = Constants.Colour.PaleBlue;
            lblDayDivider.BackColor = Constants.Colour.LightGrey;
            lblMonthDivider.BackColor = Constants.Colour.LightGrey;
            lblYearDivider.BackColor = Constants.Colour.LightGrey;
            ResetText();
        }

        protected override void ResetText()
        {
            base.ResetText();
            lblDay.Text = this.GetLocalisedText("DateTest_lblDay");
            lblMonth.Text = this.GetLocalisedText("DateTest_lblMonth");
            lblYear.Text = this.GetLocalisedText("DateTest_lblYear");
        }

        /// <summary>
        /// For example, with 31 picked and the month changed to February 2023, the list gets 28
        /// days and the selection is clamped to 28.
        /// </summary>
        private void PopulateDay(int year, int month, int day)
        {
            int daysInMonth = 0;
            // Keep the day the user already picked.
            if (cboDay.SelectedItem != null)
            {
                day = (int)cboDay.SelectedItem;
            }

            switch (month)
            {
                case 1:
                case 3:
                case 5:
                case 7:
                case 8:
                case 10:
                case 12:
                    daysInMonth = 31;
                    break;
                case 4:
                case 6:
                case 9:
                case 11:
                    daysInMonth = 30;
                    break;
                case 2:
                    if (DateTime.IsLeapYear(year))
                        daysInMonth = 29;
                    else
                        daysInMonth = 28;
                    break;
            }

            if (day > daysInMonth)
                day = daysInMonth;

            cboDay.Items.Clear();
            for (int i = 1; i <= daysInMonth; i++)
            {
                cboDay.Items.Add(i);
            }
            cboDay.SelectedItem = day;
        }

        private void PopulateMonth(int month)
        {
            // Selecting the month again raises SelectedIndexChanged, which rebuilds the day list
            // once a year is also selected.
            cboMonth.SelectedItem = null;
            cboMonth.Items.Clear();
            for (int i = 1; i <= 12; i++)
            {
                cboMonth.Items.Add(i);
            }
            cboMonth.SelectedItem = month;
        }

        private void PopulateYear(int year)
        {
            cboYear.SelectedItem = null;
            cboYear.Items.Clear();
            // The list covers 41 years centred on the given one; for 2024 it runs from 2004 to
            // 2044.
            for (int i = year - 20; i <= year + 20; i++)
            {
                cboYear.Items.Add(i);
            }
            cboYear.SelectedItem = year;
        }
    }
}
