/*
 * List row for one AssetTest, showing its name, due date, result, a compliance colour strip and a
 * completion icon. Clicking the icon raises DisplayTest with the test. Populate stores the test,
 * subscribes to its Updated event and fills the controls, and each later update repaints the row
 * through RefreshControl. DisplayMode sets the name's font size and whether the bottom due/result
 * strip is shown, and it is reapplied on every resize. SetHeight sizes the row to the wrapped test
 * name and needs Test to be set first.
 */
#region

using System;
using System.Drawing;
using System.Windows.Forms;
using com.ralletro.sw.elmelin.app.Code;
using com.ralletro.sw.elmelin.app.Constants;
using com.ralletro.sw.elmelin.app.Extentions;
using com.ralletro.sw.elmelin.app.Models;

#endregion

namespace com.ralletro.sw.elmelin.app.UserControls
{
    public partial class SingleTest : QuateVoUserControl
    {
        #region class variables

        /// <summary>
        /// Width matches the 40-pixel icon panel. The standard height allowance covers the 15-pixel
        /// bottom strip plus the 1-pixel divider, while text-only mode leaves room for the divider
        /// alone.
        /// </summary>
        private const int WIDTH_ADJUSTMENT = 40;
        private const int HEIGHT_ADJUSTMENT_STANDARD = 16;
        private const int HEIGHT_ADJUSTMENT_TEXTONLY = 1;

        private TestListItemDisplay _displayMode = TestListItemDisplay.StandardText;

        #endregion

        #region events

        public event EventHandler<DisplayTestEventArgs> DisplayTest;
        /// <summary>
        /// With no subscribers the event is silently skipped.
        /// </summary>
        protected void OnDisplayTest(DisplayTestEventArgs e)
        {
            if (DisplayTest != null)
                DisplayTest(this, e);
        }

        public class DisplayTestEventArgs : EventArgs
        {
            public AssetTest Test { get; set; }
            public DisplayTestEventArgs()
            {
            }

            public DisplayTestEventArgs(AssetTest test)
            {
                Test = test;
            }
        }

        #endregion

        #region properties

        public AssetTest Test { get; set; }
        public TestListItemDisplay DisplayMode
        {
            get
            {
                return _displayMode;
            }
            set
            {
                // Layout is applied at once, but SetupLayout does nothing until Test is set.
                _displayMode = value;
                SetupLayout();
            }
        }

        public int PageNumber { get; set; }

        #endregion

        #region functions

        public SingleTest()
        {
            InitializeComponent();
            SetupColours();
        }

        /// <summary>
        /// Example at 96 DPI in standard mode: a 240x42 start gives a 200x26 measuring box, and a
        /// measured height of 30 yields a row height of 30 + 16 = 46. At 144 DPI the box becomes
        /// 300x39 and the allowance becomes 24.
        /// </summary>
        public int SetHeight(Size startingControlSize)
        {
            var hAdjustment = HEIGHT_ADJUSTMENT_STANDARD;
            if (DisplayMode == TestListItemDisplay.TextOnly) hAdjustment = HEIGHT_ADJUSTMENT_TEXTONLY;

            var controlSize = new Size(startingControlSize.Width - WIDTH_ADJUSTMENT, startingControlSize.Height - hAdjustment);
            // The measuring rectangle is scaled to device pixels because the measured height comes
            // back in those units.
            var testSize = new Rectangle(0, 0, Convert.ToInt32(controlSize.Width * DPISizeFactor), Convert.ToInt32(controlSize.Height * DPISizeFactor));

            var szMain = MeasureString.MeasureStringEx(this, Test.TestName, this.lblTest.Font, testSize);
            // The measured height is already in scaled pixels; only the adjustment is scaled.
            this.Height = Convert.ToInt32(szMain.Height + hAdjustment * DPISizeFactor);
            return this.Height;
        }

        public void Populate(AssetTest test)
        {
            Test = test;
            // Subscribing keeps the row in step with later changes to the test.
            Test.Updated += Test_Updated;
            RefreshControl();
        }

        public void RefreshControl()
        {
            if (Test != null)
            {
                lblTest.Text = Test.TestName;
                lblResult.Text = Test.Result;

                // DateTime.MinValue stands for no scheduled date, so the due label is left blank.
                if (Test.ScheduledDate == DateTime.MinValue)
                {
                    lblDue.Text = string.Empty;
                }
                else if (Test.ScheduledDate.Date == DateTime.Today)
                {
                    lblDue.Text = this.GetLocalisedText("SingleTest_lblDue_Today");
                }
                else
                {
                    // A time of exactly midnight shows only the date, while any other time adds a
                    // 24-hour clock, for example 14:05.
                    if (Test.ScheduledDate.TimeOfDay == TimeSpan.Zero)
                    {
                        lblDue.Text = Test.ScheduledDate.ToString("dd-MMM-yyyy");
                    }
                    else
                    {
                        lblDue.Text = Test.ScheduledDate.ToString("dd-MMM-yyyy HH:mm");
                    }
                }

                switch (Test.ResultCompliance)
                {
                    // Any other compliance value falls to the default case and hides the strip.
                    case TrafficLight.RED:
                        lblTrafficLight.Visible = true;
                        lblTrafficLight.BackColor = Colour.BrightRed;
                        break;
                    case TrafficLight.AMBER:
                        lblTrafficLight.Visible = true;
                        lblTrafficLight.BackColor = Colour.BrightOrange;
                        break;
                    case TrafficLight.GREEN:
                        lblTrafficLight.Visible = true;
                        lblTrafficLight.BackColor = Colour.BrightGreen;
                        break;
                    default:
                        lblTrafficLight.Visible = false;
                        break;
                }

                if (Test.Completed)
                {
                    // A completed test with attached files gets a different icon from one without.
                    if (Test.Files.Count == 0)
                        picComplete.Image = Global.Complete;
                    else
                        picComplete.Image = Global.CompleteWAtt;
                }
                else
                {
                    picComplete.Image = Global.InComplete;
                }

                // The font is refreshed here because boldness follows the completion state.
                SetTestFont();
            }
        }

        private void picComplete_Click(object sender, EventArgs e)
        {
            OnDisplayTest(new DisplayTestEventArgs(Test));
        }

        private void SingleTest_Resize(object sender, EventArgs e)
        {
            SetupLayout();
        }

        private void Test_Updated(object sender, EventArgs e)
        {
            RefreshControl();
        }

        private void SetupColours()
        {
            lblTest.BackColor = Colour.PaleBlue;
            lblResult.BackColor = Colour.PaleBlue;
            lblDue.BackColor = Colour.PaleBlue;
            picComplete.BackColor = Colour.PaleBlue;
            lblTrafficLight.BackColor = Colour.PaleBlue;
            pnlButtons.BackColor = Colour.PaleBlue;
            pnlBottom.BackColor = Colour.PaleBlue;
            lblDivider.BackColor = Colour.LightGrey;
        }

        private void SetupLayout()
        {
            if (Test != null)
            {
                // With the 40-pixel icon panel and the 4-pixel strip, a 240-pixel row leaves the
                // name 196 pixels.
                lblTest.Width = this.Width - (pnlButtons.Width + lblTrafficLight.Width);
                lblTest.Location = new Point(pnlButtons.Width, 0);

                SetTestFont();

                switch(DisplayMode)
                {
                    // Both text sizes keep the due/result strip; only TextOnly hides it.
                    case TestListItemDisplay.LargeText:
                    case TestListItemDisplay.StandardText:
                        pnlBottom.Visible = true;
                        break;
                    case TestListItemDisplay.TextOnly:
                        pnlBottom.Visible = false;
                        break;        
                }
            }           
        }

        private void SetTestFont()
        {
            // Sizes are 9 for standard, 12 for large and 10 for text-only. Bold marks an
            // incomplete test. Test must be non-null, and both callers check this first.
            var fontSize = 9.0f;
            if (DisplayMode == TestListItemDisplay.LargeText)
                fontSize = 12.0f;
            else if (DisplayMode == TestListItemDisplay.TextOnly)
                fontSize = 10.0f;

            if (Test.Completed)
                lblTest.Font = new Font("Tahoma", fontSize, FontStyle.Regular);
            else
                lblTest.Font = new Font("Tahoma", fontSize, FontStyle.Bold);
        }

        #endregion
    }

}
