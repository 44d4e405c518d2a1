using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using com.ralletro.sw.elmelin.app.UserControls;
using com.ralletro.sw.elmelin.data;
using com.ralletro.sw.elmelin.app.Extentions;
using VersidControl;

namespace com.ralletro.sw.elmelin.app
{
    /// <summary>
    /// Used by the Admin page to setup the calibration between the 
    /// versid thermometer and another
    /// </summary>
    public partial class SetProbeCalibration : QuateVoForm
    {
        public SetProbeCalibration()
        {
            InitializeComponent();
            SetupScreen();
        }

        #region Private Members

        private Versid versidControl = null;
        private Button btnClose;
        private Button btnSave;
        bool probeAttached = false;
        #endregion

        #region Events

        #region Screen Events

        private void btnClose_Click(object sender, EventArgs e)
        {
            //Close Versid port if it is open
            stopVersidCapture();
            this.Close();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // getOffset returns double.MaxValue for unparsable text and shows why; the form then
            // stays open so the offset can be corrected.
            double offset = getOffset();
            if (offset == double.MaxValue)
                return;
            //Close Versid port if it is open
            stopVersidCapture();
            SettingsData.Default().ProbeOffset = offset;
            this.Close();
        }


        #endregion

        #region Public Methods

        
        //-------------------------------
        //
        //  startProbe
        //
        //-------------------------------
        private void startProbe()
        {
            //If there is no saved offset value then set it to zero
            if (SettingsData.Default().ProbeOffset == double.MaxValue)
            {
                // double.MaxValue is the stored marker for "no offset saved", shown here as 0.0.
                offset_txt.Text = "0.0";
            }
            else
            {
                offset_txt.Text = SettingsData.Default().ProbeOffset.ToString(CultureInfo.InvariantCulture);

            }
            // Only a port name containing "COM" is treated as a serial probe; anything else shows
            // "not detected" and hides Save.
            if(SettingsData.Default().ProbePort.Contains("COM"))
            { 
                try
                {
                    //This is a versid thermometer so start the capture timer
                    versidControl = new Versid();
                    // If opening the port throws, the timer stays off and the probe counts as not
                    // attached.
                    versidControl.VersidOpenPort(SettingsData.Default().ProbePort);
                    timer1.Interval = 600;
                    timer1.Enabled = true;
                    setVersidProbeAttached(true);
                }
                catch (Exception)
                {
                    setVersidProbeAttached(false);
                }
            }
            else
            {
                setVersidProbeAttached(false);

            }
            // Save is shown only when the probe opened at startup; later detection changes in the
            // timer do not show or hide it.
            btnSave.Visible = probeAttached;
        }

       
        //-------------------------------
        //
        //  setVersidProbeAttached
        //
        //-------------------------------
        private void setVersidProbeAttached(bool attached)
        {
            probeAttached = attached;

            if (!attached)
            {
                probeInfo_lbl.Text = this.GetLocalisedText("ProbeNotDetected");
            }
            else
            {
                probeInfo_lbl.Text = string.Empty;
            }
        }

        //-------------------------------
        //
        //  getOffset
        //
        //-------------------------------
        private double getOffset()
        {

            // An empty box means a zero offset; the number pad's Clear leaves it empty.
            if (offset_txt.Text == string.Empty)
            {
                return 0;
            }
            try
            {
                // The keypad types a period whatever the device culture. A lone "-" or "." fails
                // and lands in the catch.
                return Convert.ToDouble(offset_txt.Text, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                probeInfo_lbl.Text = this.GetLocalisedText("InvalidNumber");
                return double.MaxValue;
            }
        }
        #endregion

        #region Private Methods

        //-------------------------------------------------------
        //
        //  timer1_Tick
        //
        //-------------------------------------------------------
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Every tick reads while the port is open, so a probe marked detached is found again
            // by a later good reading.
            if (versidControl != null)
            {
                double value = 0;
                double offset = 0;
                int result = 0;
                offset = getOffset();
                try
                {
                    //This is the non-blocking call version of VersidGetSensor - it will return 0 if there is no data in the Versid buffer
                    result = versidControl.VersidGetSensor1(ref value);
                    //If result = 1 then we have read a temperature value from the Versid
                    if (result == 1)
                    {
                        //This is done to see if the Versid is plugged in and these values are returned when not plugged in
                        if (value > 1000)
                        {
                            setVersidProbeAttached(false);
                            return;
                        }
                        string displayvalue = value.ToString("F1");
                        setVersidProbeAttached(true);
                        //And set the content of the textbox #Uncalibrated Variable to the value read
                        uncalibVal_txt.Text = displayvalue;
                        //If there is no saved offset value then set it to zero
                        if (offset == double.MaxValue)
                        {
                            calibVal_txt.Text = string.Empty;
                        }
                        else
                        {
                            // Calibrated = raw + offset; for a reading of 21.4 and an offset of
                            // -0.6, this shows 20.8.
                            calibVal_txt.Text = (getOffset() + value).ToString("F1");

                        }

                        timer1.Interval = 600;
                        timer1.Enabled = true;
                    }
                    else
                    {
                        // A result other than 1 (including 0 for an empty buffer) counts as
                        // detached until a later tick reads again.
                        setVersidProbeAttached(false);
                    }
                }
                catch (Exception)
                {
                    //allow the time to pickup again on the next tick
                }
                finally
                {
                    // The finally block keeps the timer at 600 ms and running even after an
                    // exception or an early return.
                    timer1.Interval = 600;
                    timer1.Enabled = true;
                }
            }
        }

        #endregion

        //-------------------------------------------------------
        //
        //  SetupScreen
        //
        //-------------------------------------------------------
        private void SetupScreen()
        {
            FormMenu.DisplaySettings = false;

            // The Save and Close buttons must exist before ResetText runs, because it sets their
            // text.
            btnSave = FormMenu.AddButton(
                this.GetLocalisedText("Standard_Save"),
                DockStyle.Right,
                1);
            btnSave.Click += btnSave_Click;
            
            btnClose = FormMenu.AddButton(
                this.GetLocalisedText("Standard_Close"),
                DockStyle.Right,
                0);
            btnClose.Click += btnClose_Click;

            //Auto scaling stuff
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            ResetText();
            // The probe starts last, once buttons exist, because it sets btnSave.Visible.
            startProbe();
         }

        //-------------------------------------------------------
        //
        //  ResetText
        //
        //-------------------------------------------------------
        protected override void ResetText()
        {
            base.ResetText();
            
            btnClose.Text = this.GetLocalisedText("Standard_Close");
            btnSave.Text = this.GetLocalisedText("Standard_Save");
            uncalibrated_lbl.Text = this.GetLocalisedText("ProbeUnCalibratedVal");
            calibrated_lbl.Text = this.GetLocalisedText("ProbeCalibratedVal");
            offset_lbl.Text = this.GetLocalisedText("ProbeOffset");
        }

        #region Number Pad Clicks

        //-------------------------------------------------------
        //
        //  ClearCurrentValue
        //
        //-------------------------------------------------------
        private void ClearCurrentValue()
        {
           offset_txt.Text = string.Empty;
        }


        //-------------------------------------------------------
        //
        //  npInput_ClearClick
        //
        //-------------------------------------------------------
        private void npInput_ClearClick(object sender, EventArgs e)
        {
            ClearCurrentValue();
        }

        //-------------------------------------------------------
        //
        //  npInput_KeypadClick
        //
        //-------------------------------------------------------
        private void npInput_KeypadClick(object sender, KeypadClickEventArgs e)
        {
            if (e.KeyValue == ".")
            {
                // Only one decimal point is allowed in the offset.
                if (!offset_txt.Text.Contains("."))
                {
                    offset_txt.Text = offset_txt.Text + e.KeyValue;
                }
            }
            else if (e.KeyValue == "-")
            {
                ToggleNegative();
            }
            else
            {
                offset_txt.Text = offset_txt.Text + e.KeyValue;
            }
        }

        private void ToggleNegative()
        {
            // The minus sign is toggled at the front of the text, so it can be pressed at any time
            // while typing.
            if (offset_txt.Text.StartsWith("-"))
            {
                offset_txt.Text = offset_txt.Text.Substring(1);
            }
            else
            {
                offset_txt.Text = "-" + offset_txt.Text;
            }
        }

        #endregion


        //-------------------------------------------------------
        //
        //  stopVersidCapture
        //
        //-------------------------------------------------------
        private void stopVersidCapture()
        {
            try
            {
                // The timer stops before the port closes so a tick does not read from a closed
                // port; if the port was never opened, versidControl is null and the catch swallows
                // the error.
                timer1.Enabled = false;
                versidControl.VersidClosePort();
            }
            catch (Exception)
            {
                //has not been started or has been stopped
            }
        }
        #endregion

        
    }
}
