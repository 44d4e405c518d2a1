using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using VersidControl;
using BlueTherm_Library;
using TORLANOR.BlueTherm;
using com.ralletro.sw.elmelin.app.Controls;
using com.ralletro.sw.elmelin.app.Extentions;
using com.ralletro.sw.elmelin.app.Models;
using com.ralletro.sw.elmelin.app.UserControls;
using com.ralletro.sw.elmelin.data;
using System.Text;

namespace com.ralletro.sw.elmelin.app
{
    public partial class NumericTest : TestForm
    {
        #region Member Variables

        //item height for multi test
        private const int ITEM_HEIGHT = 30;
        private VersidControl.Versid versidControl;
        private IProbe _theProbe;
        private List<double> _tempValues;
        private double _aggValue;
        private bool versidProbeAttached = false;
        private bool torlaNorProbeAttached = false;
        bool isProbeResult = false;
        bool continueToReadProbe = false; //to stop separate threads from accessing the probe at the same time
        #endregion

        #region Clean Up

        /// <summary>
        /// The Bluetooth handler is detached before the probe is disposed, so no reading can be
        /// marshalled onto a form that is being torn down.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Look for Bluetooth probe
            if(disposing && null != _theProbe)
            {
                _theProbe.newReading -= NewReading;
                _theProbe.Dispose();
                _theProbe = null;
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Constructor

        public NumericTest()
        {
            InitializeComponent();

            this.SuspendLayout();
            this.SetupScreen();
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ResumeLayout(false);
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Called when the form is closed to clean up components; Close then disposes the form and controls
        /// </summary>
        /// <returns></returns>
        protected override bool CloseForm()
        {
            // Versid capture is stopped before the form closes so the timer stops and the port
            // closes first.
            stopVersidCapture();
            probeCountdown.Dispose();
            return true;
        }

        protected override bool ValidateResult
        {
            get { return true; }
        }

        /// <summary>
        /// Expose the Numeric Test as a typed test.  Because Test is of type BaseTest this provides access to additional
        /// properties exposed by the Numeric Test without casting the BaseTest
        /// </summary>
        private NumberTest TypedTest
        {
            get { return (NumberTest)this.Test; }
        }

        #endregion

        #region Events

        /// <summary>
        /// Move the multi results scroll bar if the result display is scrolled using the mouse
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void vsbMultiResult_ValueChanged(object sender, EventArgs e)
        {
            lpMultiResults.SetVerticalScrollPosition(this.vsbMultiResult.Value);
        }

        private void picAdd_Click(object sender, EventArgs e)
        {
            this.AddResult();
        }

        /// <summary>
        /// Clear the value currently being entered when the clear key is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void npInput_ClearClick(object sender, EventArgs e)
        {
            this.ClearCurrentValue();
        }

        /// <summary>
        /// Process a key press on the soft key pad.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void npInput_KeypadClick(object sender, KeypadClickEventArgs e)
        {   
            //reset if user presses number after probe value is captured
            isProbeResult = false;
            // Only allow one decimal point
            if (e.KeyValue == ".")
            { 
                // A second decimal point is dropped so the text stays convertible.
                if (!txtResult.Text.Contains(".")) //add decimal point if needed
                {
                    txtResult.Text += e.KeyValue;
                }
            }
            else if (e.KeyValue == "-")
            {
                ToggleNegative();
            }
            else
            {
                txtResult.Text += e.KeyValue;
            }
        }

        /// <summary>
        /// Delete the result where th delete button was clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Result_Delete(object sender, EventArgs e)
        {
            stopVersidCapture();
			// The row's position in the list panel is used as the index into _tempValues, so both
			// lists must stay in the same order; AddResult and DeleteResult keep them in step.
			DeleteResult(lpMultiResults.Controls.GetChildIndex((Control)sender));
        }

        /// <summary>
        /// Set the screen up so it is ready to display data for this particular test
        /// </summary>
        protected override void PopulateData()
        {
            // Hide probe capture features, if probe is attached they will be shown
            probeCountdown.Visible = false;

            //If the test is a single result test fill in the single result UI else fill in the multiple result UI 
            if (TypedTest.NumResults == 1)
            {
                pnlMultiResults.Visible = false;
                picAdd.Visible = false;
                    if (TypedTest.Completed && !TypedTest.CannotComplete)
                {
                    txtResult.Text = TypedTest.ResultNumber.ToString(CultureInfo.InvariantCulture);
                }

                
                if (TypedTest.ProbeType.Equals("TEMPERATURE"))
                {
                    // Look for Versid probe - set a timer which checks for updates from the probe
                    if (SettingsData.Default().ProbePort.Contains("COM"))
                    {
                        try
                        {
                            versidControl = new VersidControl.Versid();
                            versidControl.VersidOpenPort(SettingsData.Default().ProbePort);
                            this.timer1.Interval = 600;
                            this.timer1.Enabled = true;
                            setVersidProbeAttached(true);
                        }
                        catch(Exception)
                        {
                            setVersidProbeAttached(false);
                        }
                    }
                    else
                    {
                        setVersidProbeAttached(false);
                    }

                    // Look for Bluetooth probe
                    if (!versidProbeAttached && SettingsData.Default().TORLANORProbeAddress != Int64.MaxValue)
                    {
                        try
                        {
                            _theProbe = BluetoothProbeFactory.GetProbeObject();
                            Result returnResult = _theProbe.Connect(SettingsData.Default().TORLANORProbeAddress);
                            if(Result.OK == returnResult)
                            {
                                _theProbe.newReading += this.NewReading;
                                _theProbe.SetUpdateInterval(TimeSpan.FromSeconds(1));

                                seteTIProbeAttached(true);
                            }
                            else
                            {
                                seteTIProbeAttached(false);
                            }
                        }
                        catch (Exception)
                        {
                            seteTIProbeAttached(false);
                        }
                    }
                    else
                    {
                        seteTIProbeAttached(false);
                    }


                    // The capture countdown is shown only when a probe attached and the test has a
                    // nonzero duration.
                    if ((torlaNorProbeAttached || versidProbeAttached) && TypedTest.ProbeDurationInSeconds != 0)
                    {
                        this.probeCountdown.setDuration(TypedTest.ProbeDurationInSeconds);
                        this.probeCountdown.Visible = true;
                    }
                }

            }
            else
            {
                this.pnlMultiResults.Visible = true;
                this.picAdd.Visible = true;
                // Row height is scaled by the screen DPI factor so 30 units stay the same physical
                // size.
                lpMultiResults.ItemHeight = (int)(ITEM_HEIGHT * DPISizeFactor);
                _tempValues = new List<double>();

                if (TypedTest.MultiValues.Count != 0 && !TypedTest.CannotComplete)
                {
                    foreach (double val in TypedTest.MultiValues)
                    {
                        // Saved values are reloaded without refreshing the count or scroll bar per
                        // item; that is done once after the loop.
                        AddResult(val, false);
                    }
                    this.UpdateScrollBar();
                }
                this.SetResultCount();
            }
        }

        /// <summary>
        /// Any failure reading the offset setting gives an offset of 0, and so does an unset one
        /// (stored as double.MaxValue, the marker SetProbeCalibration uses for "no offset").
        /// </summary>
        private double getOffset()
        {
            double offset = 0.0;
            try
            {
                offset = SettingsData.Default().ProbeOffset;
                if (offset == double.MaxValue)
                    return 0.0;
            }
            catch (Exception)
            {
                return 0.0;
            }
            return offset;
        }

        /// <summary>
        /// Save the result data
        /// </summary>
        /// <returns>True if there are no validation error </returns>
        protected override Boolean SaveData()
        {
            this.timer1.Enabled = false;
            Boolean valid = true;

			stopVersidCapture();

            if (!TypedTest.CannotComplete) // Normal test outcome, requires result input
            {
                if (TypedTest.NumResults == 1) // Single value result test
                {
                    valid = ValidateRequired(this.txtResult, this.GetLocalisedText("NumericTest_FriendlyName"));

                    // The keypad types a period whatever the device culture; a lone "-" or "."
                    // is not a number.
                    double resultNumber = 0;
                    if (valid && !Double.TryParse(txtResult.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out resultNumber))
                    {
                        valid = false;
                        this.ShowMessage(this.GetLocalisedText("Standard_ValidationFail"), this.GetLocalisedText("InvalidNumber"));
                    }

                    if (valid)
                    {
                        TypedTest.ResultNumber = resultNumber;
                        TypedTest.ProbeCaptured = this.isProbeResult;
                    }
                }
                else // Multi value tests
                {
                    // Multi results save only when exactly NumResults values were entered;
                    // AddResult prevents more, so this rejects fewer.
                    if (_tempValues.Count == TypedTest.NumResults)
                    {
                        valid = true;
                        TypedTest.ResultNumber = _aggValue;
                        TypedTest.MultiValues = _tempValues;
						if (TypedTest.SaveResultsToNotes) {
                            if (String.IsNullOrEmpty(TypedTest.NoteStatus))
                            {
                                TypedTest.NoteStatus = "UNACKNOWLEDGED";
                            }
							// The notes are overwritten, not appended: they become a leading
							// newline followed by every value, as in "0 = 1.5; 1 = 2; ".
							TypedTest.Notes = Environment.NewLine + this.ResultsToNotes();
						}
                    }
                    else
                    {
                        valid = false;
                        this.ShowMessage(this.GetLocalisedText("NumericTest_ValidationFail_Title"), string.Format(this.GetLocalisedText("NumericTest_ValidationFail_MultiMessage"), TypedTest.NumResults));
                    }
                }
            }
            else // A cannot complete test outcome, clear out any result input
            {
                // A disabled text box means a probe was attached, so the cannot-complete outcome
                // is saved straight away with no check on captured text or multi values.
                if (!txtResult.Enabled)
                {                    
                    // Double.MinValue is the stored marker for "no result"; the same value is
                    // written at the end of this branch.
                    TypedTest.ResultNumber = Double.MinValue;
                    this.ShowMessage(this.GetLocalisedText("NoSave_CannotCompleteResult_TitlePROBE"), this.GetLocalisedText("NoSave_CannotCompleteResult_Title_MessagePROBE"));
                    return true;
                }

                if (txtResult.Text.Length > 0)
                {
                    this.ShowMessage(this.GetLocalisedText("NoSave_CannotCompleteResult_Title"), this.GetLocalisedText("NoSave_CannotCompleteResult_Title_Message"));
                    return false;
                }

                // For multi tests any entered value blocks the save, whatever its aggregate.
                if (TypedTest.NumResults != 1 && _tempValues.Count > 0)
                {
                    this.ShowMessage(this.GetLocalisedText("NoSave_CannotCompleteResult_Title"), this.GetLocalisedText("NoSave_CannotCompleteResult_Title_Message"));
                    return false;
                }
                
                TypedTest.ResultNumber = Double.MinValue;
            }
            return valid;
        }

        /// <summary>
        /// When the countdown ends, further Bluetooth updates and timer reads stop first, so the
        /// captured text cannot change while it is saved.
        /// </summary>
        private void probe_captureResult(object sender, EventArgs e)
        {
            if(_theProbe != null)
            {
                _theProbe.newReading -= NewReading;
            }
            this.timer1.Enabled = false;
            this.SaveData();
        }

        private String ResultsToNotes()
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < _tempValues.Count; i++)
            {
                sb.Append(String.Format("{0} = {1}; ", i, _tempValues[i]));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Set forecolours etc.
        /// </summary>
        private void SetupScreen()
        {
            txtResult.ForeColor = Constants.Colour.Text;
            lblResult.ForeColor = Constants.Colour.Text;
            lblSpacer.BackColor = Constants.Colour.PaleBlue;
            pnlNumberEntry.BackColor = Constants.Colour.PaleBlue;
        }

        /// <summary>
        /// After the form has been reset repopulate things so the display is correct
        /// </summary>
        protected override void ResetText()
        {
            base.ResetText();
            this.SetResultCount();
        }

        #endregion

        #region Multi Result Methods

        /// <summary>
        /// Add the result entered to the list of results
        /// </summary>
        private void AddResult()
        {
            // Input is ignored when the box is empty, and once NumResults values exist a message
            // is shown instead of adding.
            if (_tempValues.Count < TypedTest.NumResults)
            {
                if (!String.IsNullOrEmpty(txtResult.Text))
                {
                    double value;
                    if (!Double.TryParse(txtResult.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                    {
                        ShowMessage(this.GetLocalisedText("Standard_ValidationFail"), this.GetLocalisedText("InvalidNumber"));
                        return;
                    }
                    AddResult(value, true);

                    //now clear current value (reset)
                    ClearCurrentValue();
                }
            }
            else
            {
                ShowMessage(this.GetLocalisedText("NumericTest_MaxValues_ErrorTitle"), string.Format(this.GetLocalisedText("NumericTest_MaxValues_ErrorMessage"), TypedTest.NumResults));
            }
        }

        /// <summary>
        /// Add result to the collection of results for the multi results test.  Adds a row to the results panel
        /// </summary>
        /// <param name="value">Result to add</param>
        private void AddResult(double value, Boolean updateData)
        {
            _tempValues.Add(value);
            SingleNumericResult snr = new SingleNumericResult();
            snr.ResultText = value.ToString();
            snr.Delete += Result_Delete;
            this.lpMultiResults.AddListItem(snr);
            if (updateData)
            {
                this.SetResultCount();
                this.UpdateScrollBar();
            }
        }

        /// <summary>
        /// Delete a result and it's row in the results panel
        /// </summary>
        /// <param name="index">Index to delete</param>
        private void DeleteResult(int index)
        {
            lpMultiResults.RemoveListItem(index);
            _tempValues.RemoveAt(index);
            this.SetResultCount();
        }

        /// <summary>
        /// Work out aggregate result based on the aggregate function set by the controller XML
        /// </summary>
        private void SetResultCount()
        {
            int count = _tempValues.Count;

            switch (TypedTest.AggregateFunction)
            {
                case Constants.AggregateFunctions.Avg:
                    // Every aggregate is rounded to the test's decimal places; an unknown function
                    // gives 0. With values 1, 2 and 4 and two places, Avg gives 2.33.
                    _aggValue = Math.Round(GetAvg(), TypedTest.DecimalPlaces);
                    break;
                case Constants.AggregateFunctions.Max:
                    _aggValue = Math.Round(GetMax(), TypedTest.DecimalPlaces);
                    break;
                case Constants.AggregateFunctions.Min:
                    _aggValue = Math.Round(GetMin(), TypedTest.DecimalPlaces);
                    break;
                case Constants.AggregateFunctions.Sum:
                    _aggValue = Math.Round(GetSum(), TypedTest.DecimalPlaces);
                    break;
                default:
                    _aggValue = 0;
                    break;
            }

            // The label always shows two decimals through "f", whatever DecimalPlaces is.
            lblResult.Text = string.Format(this.GetLocalisedText("NumericTest_lblResult"), count, TypedTest.NumResults, _aggValue.ToString("f"));
        }

        /// <summary>
        /// Calculate the maximum value of all results entered
        /// </summary>
        /// <returns>Maximum value of all results</returns>
        private double GetMax()
        {
            // An empty list gives 0 for Max and Min rather than the sentinel start values.
            double max = 0;

            if (_tempValues.Count != 0)
            {
                max = Double.MinValue;

                foreach (double v in _tempValues)
                {
                    if (Convert.ToDouble(v) > max) 
                    {
                        max = Convert.ToDouble(v);
                    }
                }
            }

            return max;
        }

        /// <summary>
        /// Calculate the minimum value of all results entered
        /// </summary>
        /// <returns>Minimum value of all results</returns>
        private double GetMin()
        {
            double min = 0;

            if (_tempValues.Count != 0)
            {
                min = Double.MaxValue;

                foreach (double v in _tempValues)
                {
                    if (Convert.ToDouble(v) < min)
                    {
                        min = Convert.ToDouble(v);
                    }
                }
            }
            return min;
        }

        /// <summary>
        /// Calculate the sum of all results entered
        /// </summary>
        /// <returns>Sum of all results</returns>
        private double GetSum()
        {
            double sum = 0;

            foreach (double v in _tempValues)
            {
                sum += Convert.ToDouble(v);
            }

            return sum;
        }

        /// <summary>
        /// Calculate the average of all results entered
        /// </summary>
        /// <returns>Average of all results</returns>
        private double GetAvg()
        {
            double avg = 0;
            double sum = 0;

            if (_tempValues.Count != 0)
            {
                sum = GetSum();
                avg = sum / _tempValues.Count;
            }

            return avg;
        }

        private void UpdateScrollBar()
        {
            int totalSize = this.lpMultiResults.Controls.Count * this.lpMultiResults.ItemHeight;
            this.vsbMultiResult.Maximum = totalSize;
            // The scroll bar jumps to the end so the newest row is visible; with 5 rows of 30 and
            // a 100 high panel the value is 150 - 100 = 50.
            this.vsbMultiResult.Value = Math.Max(0, totalSize - this.lpMultiResults.Height);
        }

        #endregion

        #region Result Entry

        /// <summary>
        /// Clear the current value in the box at the top of the screen
        /// </summary>
        private void ClearCurrentValue()
        {
            txtResult.Text = string.Empty;
        }

        /// <summary>
        /// The minus key toggles a leading sign instead of inserting it where typed, so "-" can
        /// appear only at the start.
        /// </summary>
        private void ToggleNegative()
        {
            if (txtResult.Text.StartsWith("-"))
            {
                txtResult.Text = txtResult.Text.Substring(1);
            }
            else
            {
                txtResult.Text = "-" + txtResult.Text;
            }
        }
        #endregion

        #region Probe 
        private void setVersidProbeAttached(bool attached)
        {
            // An attached probe marks the current text as probe-captured; a later keypad press
            // resets it. The keypad and text box are hidden while the probe is attached and come
            // back when it is lost, so the result can still be keyed in.
            isProbeResult |= attached;
            versidProbeAttached = attached;
            this.npInput.Visible = !attached;
            this.txtResult.Enabled = !attached;
        }
        /// <summary>
        /// An attached probe marks the current text as probe-captured; a later keypad press resets
        /// it. The keypad and text box are hidden or disabled only on success and are never
        /// re-enabled here.
        /// </summary>
        private void seteTIProbeAttached(bool attached)
        {
            isProbeResult |= attached;
            torlaNorProbeAttached = attached;
            if (attached)
            {
                this.npInput.Visible = false;
                this.txtResult.Enabled = false;
            }
        }


        /// <summary>
        /// The Versid port is closed only when no Bluetooth probe is attached, and also after the
        /// Versid was lost. Setting continueToReadProbe stops any later timer tick from reading the
        /// closed port. Close errors are ignored so saving and closing can go on.
        /// </summary>
        private void stopVersidCapture()
        {
            // Only need to try and Close Versid if it's opened.
            if (!torlaNorProbeAttached)
            {
                if (versidControl != null)
                {
            		try
        		    {
                        this.timer1.Enabled = false;
                        continueToReadProbe = true;
                    	versidControl.VersidClosePort();
        		    }
                    catch(Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// A single read per tick. A status of 1 with a reading of 1000 or less shows offset plus
        /// reading to one decimal; for example an offset of 0.5 and a reading of 21.34 show "21.8".
        /// Any other status, or a reading above 1000, clears versidProbeAttached, so later ticks do
        /// nothing and the result is keyed in. The first interval is 600 ms and it becomes 1000 ms
        /// after each tick.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (versidProbeAttached)
            {
                if (!continueToReadProbe)
                {
                    double probeReading = 0;
                    int result = 0;
                    try
                    {
                        result = versidControl.VersidGetSensor1(ref probeReading);

                        if (result == 1)
                        {
                            if (probeReading > 1000)
                            {
                                setVersidProbeAttached(false);
                            }
                            else
                            {
                                string dispProb = (getOffset() + probeReading).ToString("F1", CultureInfo.InvariantCulture);
                                setVersidProbeAttached(true);
                                this.txtResult.Text = dispProb;
                            }
                        }
                        else
                        {
                            setVersidProbeAttached(false);
                        }
                        this.timer1.Interval = 1000;
                        this.timer1.Enabled = true;
                    }
                    catch (Exception)
                    {
                        this.timer1.Interval = 1000;
                        this.timer1.Enabled = true;
                    }
                }
            }
        }
        /// <summary>
        /// Readings arrive on the probe library's thread, so the call is re-posted to the UI thread
        /// before the text box is touched.
        /// </summary>
        private void NewReading(object sender, ProbeResultEventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<object, ProbeResultEventArgs>(NewReading), new object[] { sender, e });

                return;
            }

            // The Bluetooth reading is shown as it comes, with no offset and no rounding, unlike
            // the Versid path.
            txtResult.Text = e.Probe1Reading.ToString(CultureInfo.InvariantCulture);
        }

        #endregion
    }
}
