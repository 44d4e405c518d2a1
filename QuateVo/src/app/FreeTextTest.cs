/*
 * A free-text test screen: the user types or scans text into one box, and the form checks and
 * stores it as the test's result text. PopulateData fills the screen from the stored test and,
 * only when the test content is "BARCODE", sets up one of three scanner families chosen by the
 * device type. Each family's handler sends decoded text through addTextToBox, which adds it as a
 * new line. The Symbol scanner is stopped and restarted as the form loses and gains focus.
 * SaveData runs ValidateText before writing, and CloseForm releases whichever scanner objects were
 * created.
 */
using System;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.ComponentModel;
using Symbol.Barcode2;
using HandHeldProducts.Embedded.Decoding;

using com.ralletro.sw.elmelin.app.Extentions;
using com.ralletro.sw.elmelin.app.Code;
using com.ralletro.sw.elmelin.app.Constants;
using com.ralletro.sw.elmelin.app.Models;
using H1xSDK;

namespace com.ralletro.sw.elmelin.app
{
	/// <summary>
	/// A test form whose result is plain text, built up from typing and from one or more scanned
	/// barcodes, one per line.
	/// </summary>
	public class FreeTextTest : TestForm
	{
        /// <summary>
        /// Hardware scan trigger key code (no named member in Keys).
        /// </summary>
        private const Keys ScanTriggerKey = (Keys)244;

		/// <summary>
		/// Symbol scanner wrapper; created in PopulateData only on Symbol devices and stays null on
		/// the others.
		/// </summary>
		private API myScanSampleAPI;
        
		/// <summary>
		/// Holds the result text; each scan is added on its own line.
		/// </summary>
		private System.Windows.Forms.TextBox txtResult;

		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.Panel pnlConty;
		private System.Windows.Forms.Label lblTop;
		private System.Windows.Forms.Label lblRight;
		private System.Windows.Forms.Label lblBottom;
		private System.Windows.Forms.Label lblLeft;
        /// <summary>
        /// Opticon device and scan objects; both stay null unless PopulateData ran the Opticon
        /// branch.
        /// </summary>
        private BarcodeDevice barcodeDevice = null;
        private ScanBarcode scanBarcode = null;

        //For Honeywell
        private DecodeAssembly oDecodeAssembly;

        /// <summary>
        /// For OPTICON barcode. 
        /// </summary>
        private byte[] barcodeBuffer = new Byte[4096];

        private Timer timerAutoScanInterval;//Honeywell only. Interval timer between auto scans 
        
		/// <summary>
		/// Designer component container, released in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;
        
        public FreeTextTest()
        {
            InitializeComponent();
            SetupScreen();
			
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ResumeLayout(false);
        }

        /// <summary>
        /// Procedure when Yes OK pressed
        /// </summary>
        /// <returns><b>True</b> to continue to save, <b>False</b> to not save. Always true.</returns>
        protected override bool CloseForm()
        {
            // Scanners are released before returning true, so the close goes ahead even if some
            // release steps fail.
            nullifyScanning();
            return true;
        }

        /// <summary>
        /// Nullify the scanning objects
        /// </summary>
        private void nullifyScanning()
        {
            // Each release step has its own try, so a field left null on this device, or a failed
            // release, does not stop the rest from running.
            try
            {
                myScanSampleAPI.TermBarcode();
            }
            catch (Exception) { }
            
            try
            {
                //Opticon - dispose the scan object properly. 
                scanBarcode.Dispose();
            }
            catch (Exception) { }
            
            try
            {
                barcodeDevice.Dispose();
            }
            catch (Exception) { }

            try
            {
                oDecodeAssembly.Dispose();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Overriding: perform validation before SaveData is called automatically
        /// </summary>
        /// <returns><b>True</b> If validation is passed</returns>
        protected override bool ValidateResult
        {
            get { return true; }
        }

        /// <summary>
        /// Cast the test property to a type of TextTest
        /// </summary>
        private TextTest TypedTest
        {
            get { return (TextTest)Test; }
        }

        /// <summary>
        /// Saving date from memory
        /// </summary>
        /// <returns>To be used with the save method of the base class to store to databse</returns>
        protected override bool SaveData()
        {
            bool result = true;
            // When the test is marked as not completable, any entered text blocks the save; for
            // example, "abc" shows the message and returns false, while an empty box saves an
            // empty result.
            if (!TypedTest.CannotComplete)
            {
                // The text is written to the test only after every ValidateText check passes.
                result = ValidateText();
                if (result)
                {
                    TypedTest.ResultText = this.txtResult.Text;
                }
            }
            else
            {
                if (this.txtResult.Text.Length > 0)
                {
                    ShowMessage(this.GetLocalisedText("NoSave_CannotCompleteResult_Title"), this.GetLocalisedText("NoSave_CannotCompleteResult_Title_Message"));
                    return false;
                }
                else
                {
                    TypedTest.ResultText = string.Empty;
                }
            }

            return result;
        }

        /// <summary>
        /// Populating data from stored result
        /// </summary>
        protected override void PopulateData()
        {
            // The format description is put into the localised label template; with no description
            // the label is cleared.
            if (!string.IsNullOrEmpty(TypedTest.InputFormatDescription))
            {
                this.lblTop.Text = string.Format(this.GetLocalisedText("FreeTextTest_lblTop"), TypedTest.InputFormatDescription);
            }
            else
            {
                this.lblTop.Text = string.Empty;
            }

            // Stored text is restored only for a completed test that was not marked as not
            // completable.
            if (TypedTest.Completed && !TypedTest.CannotComplete)
            {
                this.txtResult.Text = TypedTest.ResultText;
            }

            // Scanner setup runs only for barcode-content tests, so on other tests every scanner
            // field stays null.
            if(TypedTest.Content.Equals("BARCODE"))
            {
            DeviceInformation.DeviceType deviceType = DeviceInformation.getDeviceType();
            switch (deviceType)
            {
                case DeviceInformation.DeviceType.OPTICON:
                    //Opticon Initialisation
                    barcodeDevice = new BarcodeDevice();

                    scanBarcode = new ScanBarcode();

                    if (!barcodeDevice.BarcodeReaderEnabled)
                    {
                        barcodeDevice.BarcodeReaderEnabled = true;
                    }

                    // The reader is switched on if needed, the option string is applied as given,
                    // and the keyboard hook is turned off; data then arrives through the
                    // BarcodeDataReceived handler.
                    barcodeDevice.SetOptions("RZ", BarcodeDevice.MaskOptions.Exclusive);
                    barcodeDevice.KeyboardHook = false;
                    scanBarcode.BarcodeDataReceived += new ScanBarcode.BarcodeDataReceivedEventHandler(scanBarcode_BarcodeDataReceived);

                    break;
                case DeviceInformation.DeviceType.SYMBOL:
                    // The Symbol API is initialised and the scan handler attached before the aim
                    // setting is changed; Set applies the changed reader settings, and then the
                    // first read is armed.
                    myScanSampleAPI = new API();
                    myScanSampleAPI.InitBarcode();
                    Barcode2.OnScanHandler myBarcode2_ScanNotify = new Barcode2.OnScanHandler(this.myBarcode2_ScanNotify);
                    myScanSampleAPI.AttachScanNotify(myBarcode2_ScanNotify);
                    myScanSampleAPI.Barcode2.Config.Reader.ReaderSpecific.ImagerSpecific.AimType = AIM_TYPE.AIM_TYPE_OFF;
                    myScanSampleAPI.Barcode2.Config.Reader.Set();
                    startSymbolScanner();
                    break;
                case DeviceInformation.DeviceType.HONEYWELL:
                    // EV15

                    try
                    {
                        // The Honeywell setup runs inside a try; if it fails, oDecodeAssembly may
                        // stay null, and the key handlers check for that before they use it.
                        timerAutoScanInterval = new Timer();
                        timerAutoScanInterval.Tick += new System.EventHandler(this.oTimer_Tick);

                        oDecodeAssembly = new DecodeAssembly();
                        // Code128 is explicitly enabled on the decoder.
                        oDecodeAssembly.EnableSymbology(SymbologyConfigurator.Symbologies.Code128, true);

                        oDecodeAssembly.DecodeEvent += new DecodeAssembly.DecodeEventHandler(this.oDecodeAssembly_DecodeEvent);
                    }
                    catch (Exception) { }

                    break;
            }
        }
        }

        /// <summary>
        /// Opticon - Handling scanned results.
        /// </summary>
        private void scanBarcode_BarcodeDataReceived()
        {
            try
            {
                // ReadBarcodeData returns the byte count, and only that many bytes of the
                // 4096-byte buffer are decoded as ASCII, so leftover bytes from a longer earlier
                // scan are not included.
                int barcodeLength = scanBarcode.ReadBarcodeData(barcodeBuffer);
                ASCIIEncoding enc = new ASCIIEncoding();
                string s = enc.GetString(barcodeBuffer, 0, barcodeLength);

                // An empty read adds nothing; any failure is dropped, so the box is left as it
                // was.
                if (!string.IsNullOrEmpty(s))
                {
                    addTextToBox(s);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// This is a generic function to add a barcode to the textbox. 
        /// </summary>
        /// <param name="barcodeText"></param>
        private void addTextToBox(string barcodeText)
        {
            string strCurrentText = this.txtResult.Text;
            // An empty box takes the scan as it is; otherwise the scan is added after a newline.
            if (strCurrentText.Length == 0)
            {
                this.txtResult.Text = barcodeText;
            }
            else
            {
                // Blocks an addition once current text, the newline and the new text pass 255,
                // the limit that ValidateText checks.
                if (strCurrentText.Length + Environment.NewLine.Length + barcodeText.Length > 255)
                {
                    MessageBox.Show("Exceed 255 characters, unable to add this barcode to the result.");
                }
                else
                {
                    // For example, with 240 characters present and a two-character newline, a
                    // 13-character scan gives 255 and is added, but a 14-character scan gives 256
                    // and is refused.
                    this.txtResult.Text = this.txtResult.Text + Environment.NewLine + barcodeText;
                }
            }
        }

        /// <summary>
        /// This is part of the Symbol barcode setup as well as the focus routine (Setting up the scanner at start)
        /// </summary>
        private void startSymbolScanner()
        {
            // start the scanner only if the device is a Symbol device
            DeviceInformation.DeviceType deviceType = DeviceInformation.getDeviceType();

            // This early return keeps other devices away from myScanSampleAPI, which is null
            // there.
            if (deviceType != DeviceInformation.DeviceType.SYMBOL)
            {
                return;
            }

            try
            {
                // This arms one read. myBarcode2_ScanNotify calls it again after each scan, and
                // onActivated calls it when the form regains focus.
                myScanSampleAPI.StartScan(false);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Stops the Symbol read that is waiting. Other devices return at once, and errors are
        /// dropped.
        /// </summary>
        private void stopSymbolScanner()
        {
            // stop the scanner only if the device is a Symbol device
            DeviceInformation.DeviceType deviceType = DeviceInformation.getDeviceType();

            if (deviceType != DeviceInformation.DeviceType.SYMBOL)
            {
                return;
            }

            try
            {
                myScanSampleAPI.StopScan();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Starting up the barcode when activated
        /// </summary>
        private void onActivated(object sender, System.EventArgs e)
        {
            // Together with onDeactivated, this keeps a Symbol read armed only while this form is
            // active.
            startSymbolScanner();
        }

        /// <summary>
        /// Stopping the barcode when deactivated
        /// </summary>
        private void onDeactivated(object sender, System.EventArgs e)
        {
            stopSymbolScanner();
        }

        /// <summary>
        /// Honeywell - Handling Scanned results.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void oDecodeAssembly_DecodeEvent(object sender, DecodeAssembly.DecodeEventArgs e)
        {
            try
            {
                // On success the decoded message is added, if it is not empty, and the good-read
                // sound is played.
                if (e.ResultCode == DecodeAssembly.ResultCodes.Success)
                {
                   
                    if (!string.IsNullOrEmpty(e.Message.ToString()))
                    {
                        addTextToBox(e.Message.ToString());
                    }

                    oDecodeAssembly.Sound.Play(HandHeldProducts.Embedded.Hardware.Sound.SoundTypes.GoodRead, true);
                }
                else
                {
                    if (e.DecodeException != null)
                    {
                        DecodeAssembly.ResultCodes resultCode = e.DecodeException.ResultCode;
                        // Among decoder failures, a timeout shows a fixed message, a decode error
                        // is ignored silently, and any other code shows the exception's own
                        // message.
                        switch (resultCode)
                        {
                            case DecodeAssembly.ResultCodes.ReadTimeout:
                                MessageBox.Show("Scan Timeout Exceeded");
                                break;

                            case DecodeAssembly.ResultCodes.ErrorDecoding:
                                break;

                            default:
                                MessageBox.Show(e.DecodeException.Message);
                                break;
                        }
                    }
                    else
                    {
                        // A failure with no decode exception reports the general exception
                        // instead.
                        MessageBox.Show(e.Exception.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Honeywell - Timer before auto scaning
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void oTimer_Tick(Object sender, EventArgs e)
        {
            // Each tick starts one Honeywell scan.
            oDecodeAssembly.ScanBarcode();
        }



        /// <summary>
        /// EVENT: KeyDown
        /// </summary>
        private void FreeTextTest_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            //Opticon Trigger
            switch (e.KeyCode)
            {
                case System.Windows.Forms.Keys.Enter:
                // Enter and the hardware trigger key (code 244) press the Opticon trigger. On
                // other devices barcodeDevice is null, so the call throws and the catch swallows
                // it, and the key is still marked handled.
                case ScanTriggerKey:
                    try
                    {
                        barcodeDevice.TriggerPress();
                    }
                    catch (Exception)
                    { }
                    e.Handled = true;
                    break;

                case System.Windows.Forms.Keys.Print://Honeywell - Trigger Start
                    // Without a Honeywell decoder (another device, or its setup failed) the key
                    // does nothing.
                    if (oDecodeAssembly == null)
                        break;
                    // The KeyDown handler is detached while Print is held, so repeated key-down
                    // events from a held key do not start more scans. KeyUp cancels the scan and
                    // attaches the handler again, which means the two must stay paired.
                    this.KeyDown -= new KeyEventHandler(this.FreeTextTest_KeyDown);
                    oDecodeAssembly.ScanBarcode();
                    e.Handled = true;
                    break;
            }
        }

        /// <summary>
        /// EVENT: KeyUp
        /// </summary>
        private void FreeTextTest_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case System.Windows.Forms.Keys.Enter:
                case ScanTriggerKey:
                    try
                    {
                        barcodeDevice.TriggerRelease();
                    }
                    catch (Exception)
                    { }
                    e.Handled = true;
                    break;

                case System.Windows.Forms.Keys.Print://Honeywell - Trigger End
                    if (oDecodeAssembly == null)
                        break;
                    oDecodeAssembly.CancelScanBarcode();
                    // This attaches again the KeyDown handler that was detached on Print key-down;
                    // without it the Print key would start no further scans.
                    this.KeyDown += new KeyEventHandler(this.FreeTextTest_KeyDown);
                    e.Handled = true;
                    break;
            }
        }
        
        /// <summary>
        /// This is the scanning event that is called once a scan is done
        /// </summary>
        /// <param name="scanDataCollection"></param>
        private void myBarcode2_ScanNotify(ScanDataCollection scanDataCollection)
        {
            try
            {

                // The scanner may raise this off the UI thread; BeginInvoke queues the same
                // handler with the same data on the UI thread, where the else branch updates the
                // box.
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new Barcode2.OnScanHandler(this.myBarcode2_ScanNotify), new object[] { scanDataCollection });
                }
                else
                {
                    // Only the first item in the collection is used; after it is added, the
                    // scanner is armed again for the next read.
                    ScanData myScanData = scanDataCollection.GetFirst;
                    if (!string.IsNullOrEmpty(myScanData.Text))
                    {
                        addTextToBox(myScanData.Text);
                    }
                    startSymbolScanner();
                }
            }
            catch (Exception)
            {}
        }

        /// <summary>
        /// Validate textbox result value
        /// </summary>
        /// <returns>True if validation passed</returns>
        private bool ValidateText()
        {
            // The checks run in order: required, minimum length, maximum length, 255 cap and
            // regex. Most of them are skipped once one fails, so the user sees only the first
            // failure.
            bool result = ValidateRequired(txtResult, this.GetLocalisedText("FreeTextTest_FriendlyName"));

            // if min length is not default val, and the length of the txtResult is shorter than min length
            if (result && TypedTest.MinLength != int.MinValue && this.txtResult.Text.Length < TypedTest.MinLength)
            {
                this.DisplayStringLengthMessage(false, TypedTest.MinLength, this.txtResult.Text.Length);
                result = false;
            }
            
            // if max length is not default val, and the length of the txtResult is longer than max length
            if (result && TypedTest.MaxLength != int.MinValue && this.txtResult.Text.Length > TypedTest.MaxLength)
            {
                this.DisplayStringLengthMessage(true, TypedTest.MaxLength, this.txtResult.Text.Length);
                result = false;
            }

            // This cap is checked even after an earlier failure, so it can show a second message.
            if (this.txtResult.Text.Length > 255)
            {
                this.DisplayStringLengthMessage(true, 255, this.txtResult.Text.Length);
                result = false;
            }

            // if there is a regex pattern and input does not match 
            if (result && !string.IsNullOrEmpty(TypedTest.InputFormatRegexPattern) && !Regex.IsMatch(this.txtResult.Text, TypedTest.InputFormatRegexPattern))
            {
                ShowMessage(this.GetLocalisedText("FreeTextTest_ValidationFail_Title"), this.GetLocalisedText("FreeTextTest_ValidationFail_Regex"));
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Message diaply for string validation
        /// </summary>
        /// <param name="isOver"></param>
        /// <param name="stringLength"></param>
        /// <param name="parameterValue"></param>
        private void DisplayStringLengthMessage(bool isOver, int stringLength, int parameterValue)
        {
            // Callers pass the limit as stringLength and the current length as parameterValue, so
            // each localised template gets the current length as {0} and the limit as {1}.
            if (isOver)
            {
                ShowMessage(this.GetLocalisedText("FreeTextTest_ValidationFail_Title"), string.Format(this.GetLocalisedText("FreeTextTest_ValidationFail_MaxLength"),parameterValue, stringLength));
            }
            else
            {
                ShowMessage(this.GetLocalisedText("FreeTextTest_ValidationFail_Title"), string.Format(this.GetLocalisedText("FreeTextTest_ValidationFail_MinLength"),parameterValue, stringLength));
            }
        }

        /// <summary>
        /// Change the back colour of the panels
        /// </summary>
        private void SetupScreen()
        {
            // The four docked labels form the coloured frame around the text box.
            this.lblBottom.BackColor = Colour.PaleBlue;
            this.lblLeft.BackColor = Colour.PaleBlue;
            this.lblRight.BackColor = Colour.PaleBlue;
            this.lblTop.BackColor = Colour.PaleBlue;
        }
        
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Designer components are released only on an explicit dispose; the base class does
            // the rest.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }


        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        
        private void InitializeComponent()
        {
            this.txtResult = new System.Windows.Forms.TextBox();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.pnlConty = new System.Windows.Forms.Panel();
            this.lblTop = new System.Windows.Forms.Label();
            this.lblRight = new System.Windows.Forms.Label();
            this.lblBottom = new System.Windows.Forms.Label();
            this.lblLeft = new System.Windows.Forms.Label();
            this.timerAutoScanInterval = new System.Windows.Forms.Timer();
            this.pnlConty.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtResult
            // 
            this.txtResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtResult.Location = new System.Drawing.Point(10, 25);
            this.txtResult.Multiline = true;
            this.txtResult.MaxLength = 255;
            this.txtResult.Name = "txtResult";
            this.txtResult.Size = new System.Drawing.Size(220, 168);
            this.txtResult.TabIndex = 2;
            // 
            // pnlConty
            // 
            this.pnlConty.Controls.Add(this.txtResult);
            this.pnlConty.Controls.Add(this.lblTop);
            this.pnlConty.Controls.Add(this.lblRight);
            this.pnlConty.Controls.Add(this.lblBottom);
            this.pnlConty.Controls.Add(this.lblLeft);
            this.pnlConty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlConty.Location = new System.Drawing.Point(0, 65);
            this.pnlConty.Name = "pnlConty";
            this.pnlConty.Size = new System.Drawing.Size(240, 203);
            // 
            // lblTop
            // 
            this.lblTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTop.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.lblTop.Location = new System.Drawing.Point(10, 0);
            this.lblTop.Name = "lblTop";
            this.lblTop.Size = new System.Drawing.Size(220, 25);
            this.lblTop.Text = "Format: ";
            // 
            // lblRight
            // 
            this.lblRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblRight.Location = new System.Drawing.Point(230, 0);
            this.lblRight.Name = "lblRight";
            this.lblRight.Size = new System.Drawing.Size(10, 193);
            // 
            // lblBottom
            // 
            this.lblBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblBottom.Location = new System.Drawing.Point(10, 193);
            this.lblBottom.Name = "lblBottom";
            this.lblBottom.Size = new System.Drawing.Size(230, 10);
            // 
            // lblLeft
            // 
            this.lblLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblLeft.Location = new System.Drawing.Point(0, 0);
            this.lblLeft.Name = "lblLeft";
            this.lblLeft.Size = new System.Drawing.Size(10, 203);
            // 
            // FreeTextTest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Deactivate += new System.EventHandler(this.onDeactivated);
            this.Activated += new System.EventHandler(this.onActivated);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FreeTextTest_KeyUp);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FreeTextTest_KeyDown);
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.pnlConty);
            this.DisplayDescriptionButton = true;
            this.DisplayNoteButton = true;
            this.Menu = this.mainMenu1;
            this.Name = "FreeTextTest";
            this.Text = APP_NAME;
            this.Controls.SetChildIndex(this.pnlConty, 0);
            this.pnlConty.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
