/*
 * Presents a screen where a barcode is scanned or typed, looked up as an asset, and opened in the
 * asset form, with shortcuts to the find, schedule and add-new forms. The constructor asks
 * DeviceInformation for the handheld type and wires at most one scanner SDK to a data callback.
 * Every callback writes the decoded text into txtBarcode and calls GoToAsset(true), so scanned and
 * typed barcodes share one lookup path. Only the SYMBOL scanner is stopped and restarted around
 * lookups, focus and activation. nullifyScanners tears down the scanner fields before the form
 * closes or the sync screen opens, and MessageClosed handles the reply to the not-found prompt.
 */
#region using directives

using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using H1xSDK;
using HandHeldProducts.Embedded.Decoding;
using HandHeldProducts.Embedded.Hardware;
using Intermec.DataCollection;
using Symbol.Barcode2;
using com.ralletro.sw.elmelin.app.Code;
using com.ralletro.sw.elmelin.app.Constants;
using com.ralletro.sw.elmelin.app.Extentions;
using com.ralletro.sw.elmelin.app.Models;
using com.ralletro.sw.elmelin.app.UserControls;
using com.ralletro.sw.elmelin.data;

#endregion

namespace com.ralletro.sw.elmelin.app
{
    public partial class ScanAsset : QuateVoForm
    {
        /// <summary>
        /// Reference tag passed to ShowMessage with the not-found prompt; MessageClosed compares
        /// the returned reference against it to tell that prompt apart from any other message.
        /// </summary>
        private const string BARCODE_NOT_FOUND_MESSAGE = "BARCODE_NOT_FOUND_MESSAGE";
        /// <summary>
        /// Extra key code handled together with Enter in the HONEYWELL key handlers.
        /// </summary>
        private const Keys HONEYWELL_SCAN_KEY = (Keys)244;
        private Button btnClose;
        /// <summary>
        /// SYMBOL scanner wrapper, created only for that device type; on other devices it stays
        /// null, and the calls in nullifyScanners rely on their try/catch.
        /// </summary>
        private API myScanSampleAPI;
        private DeviceInformation.DeviceType pdaDeviceType;
        /// <summary>
        /// Receive buffer for the OPTICON reader; one read can fill at most 4096 bytes, and only
        /// the count returned by ReadBarcodeData is decoded.
        /// </summary>
        private byte[] barcodeBuffer = new byte[4096];
        /// <summary>
        /// INTERMEC reader; nullifyScanners sets it to null after disposal, so a second teardown
        /// skips it.
        /// </summary>
        private BarcodeReader bcr;
        private BarcodeDevice barcodeDevice;
        private ScanBarcode scanBarcode;

        public ScanAsset()
        {
            // Must run first, because SetupScreen and SetupMenuButtons use the designer-created
            // controls.
            InitializeComponent();

            // Layout is suspended while the controls are recoloured and relabelled and the close
            // button is added, then resumed once.
            SuspendLayout();
            SetupScreen();
            SetupMenuButtons();

      
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ResumeLayout(false);
            // Read once here; every scanner helper and key handler branches on this field.
            pdaDeviceType = DeviceInformation.getDeviceType();
            switch (pdaDeviceType)
            {
                // OPTICON: enables the reader if it is off, sets the auto-read trigger mask, turns
                // KeyboardHook off and receives data through BarcodeDataReceived.
                case DeviceInformation.DeviceType.OPTICON:
                    barcodeDevice = new BarcodeDevice();
                    scanBarcode = new ScanBarcode();
                    if (!barcodeDevice.BarcodeReaderEnabled)
                    {
                        barcodeDevice.BarcodeReaderEnabled = true;
                    }
 

                    barcodeDevice.SetOptions("RZ",
                                             BarcodeDevice.MaskOptions.
                                                 BarcodeReadTriggerMaskAutoRead);
                    barcodeDevice.KeyboardHook = false;
                    scanBarcode.BarcodeDataReceived += scanBarcode_BarcodeDataReceived;
                    break;
                // SYMBOL: initialises the API, registers myBarcode2_ScanNotify as the scan
                // callback, sets a trigger aim type, applies it with Set(), then starts a read so
                // the first scan is armed.
                case DeviceInformation.DeviceType.SYMBOL:
                    myScanSampleAPI = new API();
                    myScanSampleAPI.InitBarcode();
                    var closeCallback =
                        new Barcode2.OnScanHandler(myBarcode2_ScanNotify);

                    myScanSampleAPI.AttachScanNotify(closeCallback);

                    myScanSampleAPI.Barcode2.Config.Reader.ReaderSpecific.
                                    ImagerSpecific.AimType = AIM_TYPE.AIM_TYPE_TRIGGER;
                    myScanSampleAPI.Barcode2.Config.Reader.Set();
                    startSymbolScanner();
                    break;
                // HONEYWELL: replaces the designer timer with one bound to oTimer_Tick, creates
                // the decoder with MSI enabled, and hooks its decode event. Any exception is
                // swallowed, so the form still opens, possibly without a decoder.
                case DeviceInformation.DeviceType.HONEYWELL:
                    try
                    {
                        timerAutoScanInterval = new Timer();
                        timerAutoScanInterval.Tick += oTimer_Tick;
                        oDecodeAssembly =
                            new DecodeAssembly();
                        oDecodeAssembly.EnableSymbology(SymbologyConfigurator.
                                                          Symbologies.
                                                              MSI,
                                                        true);
                        // Add event handlers
                        oDecodeAssembly.DecodeEvent +=
                            oDecodeAssembly_DecodeEvent;
                    }
                    catch
                    {
                    }

                    break;
                // INTERMEC: starts a threaded read that raises BarcodeRead for each scan; a
                // failure leaves the form usable for typed entry.
                case DeviceInformation.DeviceType.INTERMEC:

                    try
                    {
                        bcr = new BarcodeReader();
                        bcr.BarcodeRead += bcr_BarcodeRead;
                        bcr.ThreadedRead(true);
                    }
                    catch (Exception)
                    {
                    }
                    break;
            }
        }

        /// <summary>
        /// Lets other code fill the barcode field; no lookup is triggered.
        /// </summary>
        public void setBarcode(string barcode)
        {
            txtBarcode.Text = barcode;
        }

        /// <summary>
        /// Empty reads are ignored; any error from the lookup is shown to the user in a MessageBox.
        /// </summary>
        private void bcr_BarcodeRead(object sender, BarcodeReadEventArgs bre)
        {
            try
            {
                string strDataRead;
                strDataRead = bre.strDataBuffer;

                if (!string.IsNullOrEmpty(strDataRead))
                {
                    txtBarcode.Text = strDataRead;
                    GoToAsset(true);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Releases every scanner before raising the event that shows the sync screen.
        /// </summary>
        protected override void DisplaySyncScreen()
        {
            nullifyScanners();
            OnShowSyncScreen(EventArgs.Empty);
        }

        /// <summary>
        /// ReadBarcodeData fills barcodeBuffer and returns the byte count; only that many bytes are
        /// turned into text, e.g. a count of 6 gives a 6-character barcode. Errors are silently
        /// dropped.
        /// </summary>
        private void scanBarcode_BarcodeDataReceived()
        {
            try
            {
                int iByteRead;
                iByteRead = scanBarcode.ReadBarcodeData(barcodeBuffer);
                var enc = new ASCIIEncoding();
                string data = enc.GetString(barcodeBuffer, 0, iByteRead);

                if (!string.IsNullOrEmpty(data))
                {
                    txtBarcode.Text = data;
                    GoToAsset(true);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The SDK may call this off the UI thread; BeginInvoke posts the same call to the UI
        /// thread, where the second pass takes the else branch. Only the first item of the
        /// collection is used.
        /// </summary>
        private void myBarcode2_ScanNotify(ScanDataCollection scanDataCollection)
        {
            try
            {
                // Current thread is not the UI thread? => Invoke
                if (InvokeRequired)
                {
                    BeginInvoke(new Barcode2.OnScanHandler(myBarcode2_ScanNotify), new object[] {scanDataCollection});
                }
                else
                {
                    ScanData result = scanDataCollection.GetFirst;

                    if (!string.IsNullOrEmpty(result.Text))
                    {
                        txtBarcode.Text = result.Text.ToString();
                        GoToAsset(true);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Guarded by device type so shared handlers such as focus and activation can call it on
        /// any device; start failures are swallowed.
        /// </summary>
        private void startSymbolScanner()
        {
            if (pdaDeviceType == DeviceInformation.DeviceType.SYMBOL)
            {
                try
                {
                    myScanSampleAPI.StartScan(false);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Same guard as startSymbolScanner, so callers need no device check.
        /// </summary>
        private void stopSymbolScanner()
        {
            if (pdaDeviceType == DeviceInformation.DeviceType.SYMBOL)
            {
                try
                {
                    myScanSampleAPI.StopScan();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// On a HONEYWELL device, Enter or the extra key presses the hardware trigger and Print
        /// starts a software decode; each key is marked handled so it goes no further.
        /// </summary>
        private void ScanAsset_KeyDown(object sender, KeyEventArgs e)
        {
            if (pdaDeviceType == DeviceInformation.DeviceType.HONEYWELL)
            {
                switch (e.KeyCode)
                {
                    case Keys.Enter:
                    case HONEYWELL_SCAN_KEY:
                        try
                        {
                            barcodeDevice.TriggerPress();
                        }
                        catch (Exception)
                        {
                        }

                        e.Handled = true;
                        break;
                    case Keys.Print:
                    {
                        // Unsubscribing stops repeated KeyDown events, while Print is held, from
                        // starting another scan; ScanAsset_KeyUp subscribes the handler again.
                        KeyDown -= ScanAsset_KeyDown;
                        txtBarcode.Text = string.Empty;
                        oDecodeAssembly.ScanBarcode();
                        e.Handled = true;
                    }
                        break;
                }
            }
        }

        /// <summary>
        /// Counterpart to ScanAsset_KeyDown: releases the trigger, or for Print cancels the decode
        /// and restores the KeyDown subscription.
        /// </summary>
        private void ScanAsset_KeyUp(object sender, KeyEventArgs e)
        {
            if (pdaDeviceType == DeviceInformation.DeviceType.HONEYWELL)
            {
                switch (e.KeyCode)
                {
                    case Keys.Enter:
                    case HONEYWELL_SCAN_KEY:
                        // Release the trigger
                        try
                        {
                            barcodeDevice.TriggerRelease();
                        }
                        catch (Exception)
                        {
                        }

                        e.Handled = true;
                        break;
                    case Keys.Print:

                        try
                        {
                            oDecodeAssembly.CancelScanBarcode();
                        }
                        catch
                        {
                        }
                        // Re-attaches the handler removed on Print key-down, so the next press can
                        // scan again.
                        KeyDown += ScanAsset_KeyDown;
                        e.Handled = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Re-arms the SYMBOL scanner whenever the barcode box gains focus.
        /// </summary>
        private void txtBarcode_onFocus(object sender, EventArgs e)
        {
            startSymbolScanner();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Scanners are released before Close so the device SDKs are shut down while the form
            // still exists.
            nullifyScanners();

            Close();
        }

        /// <summary>
        /// Each teardown sits in its own try/catch, so a scanner that was never created for this
        /// device, and is therefore null, or that fails to release, does not stop the rest. Only
        /// bcr is null-checked and cleared.
        /// </summary>
        private void nullifyScanners()
        {
            // Call terminate function
            try
            {
                myScanSampleAPI.TermBarcode();
            }
            catch (Exception)
            {
            }

            // Release resources
            try
            {
                scanBarcode.Dispose();
            }
            catch (Exception)
            {
            }

            // Release resources
            try
            {
                barcodeDevice.Dispose();
            }
            catch (Exception)
            {
            }

            // Release resources
            try
            {
                oDecodeAssembly.Dispose();
            }
            catch (Exception)
            {
            }

            try
            {
                if (bcr != null)
                {
                    bcr.Dispose();
                    bcr = null;
                }
            }
            catch (Exception)
            {
            }
        }

        private void picAdd_Click(object sender, EventArgs e)
        {
            // Typed entry path: passes scanned as false so the asset form can tell manual entry
            // from a scan.
            GoToAsset(false);
        }

        private void numberPad1_ClearClick(object sender, EventArgs e)
        {
            txtBarcode.Text = string.Empty;
        }

        private void picViewSchedule_Click(object sender, EventArgs e)
        {
            FormHelper.OpenForm<Schedule>();
        }

        private void picFindAsset_Click(object sender, EventArgs e)
        {
            FormHelper.OpenForm<FindAsset>();
        }

        private void onActivated(object sender, EventArgs e)
        {
            startSymbolScanner();
        }

        private void onDeactivated(object sender, EventArgs e)
        {
            stopSymbolScanner();
        }

        private void picNew_Click(object sender, EventArgs e)
        {
            FormHelper.OpenForm<AddNew>();
        }

        /// <summary>
        /// Appends the pressed key to the current text, e.g. "12" plus "3" gives "123".
        /// </summary>
        private void numberPad1_KeypadClick(object sender, KeypadClickEventArgs e)
        {
            txtBarcode.Text = txtBarcode.Text + e.KeyValue;
        }

        #region Private Methods

        /// <summary>
        /// Colours come from the shared Colour palette; ResetText then replaces the designer label
        /// text with localised strings.
        /// </summary>
        private void SetupScreen()
        {
            lblFindAsset.BackColor = Colour.PaleBlue;
            lblFindAssetSpacer.BackColor = Colour.PaleBlue;
            lblSchedule.BackColor = Colour.PaleBlue;
            lblScheduleSpacer.BackColor = Colour.PaleBlue;
            lblNew.BackColor = Colour.PaleBlue;
            lblNewSpacer.BackColor = Colour.PaleBlue;
            txtBarcode.ForeColor = Colour.Text;

            pnlNumberEntry.BackColor = Colour.PaleBlue;

            lblDivider.BackColor = Colour.LightGrey;
            lblDivider2.BackColor = Colour.LightGrey;

            ResetText();
        }

        /// <summary>
        /// Runs the base reset first, then reloads each label from its localisation key.
        /// </summary>
        protected override void ResetText()
        {
            base.ResetText();
            lblFindAsset.Text = this.GetLocalisedText("ScanAsset_lblFindAsset");
            lblSchedule.Text = this.GetLocalisedText("ScanAsset_lblSchedule");
            lblNew.Text = this.GetLocalisedText("ScanAsset_lblNewSpacer");
            lblBarcode.Text = this.GetLocalisedText("DataField_Asset_Barcode");
        }

        /// <summary>
        ///   Addes the buttons to the bottom menu bar
        /// </summary>
        private void SetupMenuButtons()
        {
            // Adds the close button at the right of the bottom menu bar, in position 0.
            btnClose = FormMenu.AddButton(this.GetLocalisedText("Standard_Close"), DockStyle.Right, 0);
            btnClose.Click += btnClose_Click;
        }

        private void GoToAsset(bool scanned = false)
        {
            // Stops the SYMBOL scanner first so no new scan arrives while the lookup and any
            // message are on screen.
            stopSymbolScanner();

            // Nothing happens unless ValidateRequired accepts a non-empty barcode; the wait cursor
            // covers only the GetAsset lookup.
            if (ValidateRequired(txtBarcode, this.GetLocalisedText("DataField_Asset_Barcode")))
            {
                var assetData = new AssetData();

                Cursor.Current = Cursors.WaitCursor;
                DataRow asset = assetData.GetAsset(txtBarcode.Text);
                Cursor.Current = Cursors.Default;

                if (asset != null)
                {
                    // Location users may open only assets available to them; this branch returns
                    // before the field is cleared, so the barcode stays for correction.
                    if (SettingsData.Default().IsLocationUser &&
                        !assetData.IsAssetAvailableToUser(asset["id"].ToString()))
                    {
                        ShowMessage(this.GetLocalisedText("ScanAsset_AssetNotInLocationTitle"),
                            string.Format(this.GetLocalisedText("ScanAsset_AssetNotInLocation_Message")));
                        return;
                    }
                    // The status must equal the string "Active"; any other value, including
                    // DBNull, shows the not-active message with the status filled in.
                    if (!Equals(asset["assetStatus"], "Active"))
                    {
                        ShowMessage(this.GetLocalisedText("ScanAsset_AssetNotActive_Title"),
                            string.Format(this.GetLocalisedText("ScanAsset_AssetNotActive_Message"), asset["assetStatus"]));
                    }
                    else
                    {
                        // The asset form is filled with DisplayAsset before Show is called, so it
                        // appears with its data already loaded.
                        var Asset = FormHelper.OpenForm<Asset>(false);
                        Cursor.Current = Cursors.WaitCursor;
                        Asset.DisplayAsset(asset, scanned);
                        Asset.Show();
                    }
                    // Cleared after both the active and the not-active outcomes so the next scan
                    // starts empty.
                    txtBarcode.Text = string.Empty;
                    Cursor.Current = Cursors.Default;
                }
                else
                {
                    // Passes BARCODE_NOT_FOUND_MESSAGE as the reference and true as the last
                    // argument, so MessageClosed can offer to create the asset.
                    ShowMessage(this.GetLocalisedText("ScanAsset_BarcodeNotFound_Title"),
                        this.GetLocalisedText("ScanAsset_BarcodeNotFound_Message"), BARCODE_NOT_FOUND_MESSAGE, true);
                }
            }
        }

        /// <summary>
        /// Called when a message closes. OK on the not-found prompt opens AssetInfo with a new
        /// empty model and the unmatched barcode, then returns without clearing the field or
        /// restarting the scanner.
        /// </summary>
        public override void MessageClosed(object reference, bool okButtonClicked)
        {
            if (reference != null && reference.ToString() == BARCODE_NOT_FOUND_MESSAGE)
            {
                if (okButtonClicked)
                {
                    var assetInfo = FormHelper.OpenForm<AssetInfo>();
                    assetInfo.Populate(new Models.Asset(), txtBarcode.Text);
                    return;
                }
            }

            try
            {
                // The form may already be disposed when the message closes, so
                // ObjectDisposedException is ignored here.
                txtBarcode.Text = string.Empty;
            }
            catch (ObjectDisposedException)
            {
            }

            // Re-arms the SYMBOL scanner that GoToAsset stopped.
            startSymbolScanner();
        }

        #endregion

        #region Honeywell decode code

        /// <summary>
        /// HONEYWELL decoder, set in the constructor and disposed in nullifyScanners.
        /// </summary>
        private DecodeAssembly oDecodeAssembly;

        /// <summary>
        /// Fires on success or failure. A success with text runs the lookup and then beeps; a
        /// decode failure is rethrown so the catch can sort it by result code: timeouts show a
        /// message, NO_DATA_AVAIL is ignored, anything else is shown.
        /// </summary>
        private void oDecodeAssembly_DecodeEvent(object sender, DecodeAssembly.DecodeEventArgs e)
        {
            try
            {
                // The DecodeEvent event is triggered whenever there is a successful decode or there
                // is an error.

                // Check the the decode was successful
                if (e.ResultCode == DecodeAssembly.ResultCodes.DECODE_SUCCESS)
                {
                    // Display the label
                    if (!string.IsNullOrEmpty(e.Message.ToString()))
                    {
                        txtBarcode.Text = e.Message.ToString();
                        GoToAsset(true);
                    }

                    // Beep!!
                    oDecodeAssembly.Sound.Play(Sound.SoundTypes.MEDIUM_SOUND, true);
                }
                    // Check for NO_DATA_AVAIL error and ignore it
                else if (e.DecodeException != null)
                {
                    // Rethrown on purpose so the DecodeException catch below handles it by result
                    // code.
                    throw e.DecodeException;
                }
                else
                {
                    // Otherwise an error occured so inform the user that an error occured
                    MessageBox.Show(e.Exception.Message);
                }
            }
            catch (DecodeAssembly.DecodeException ex)
            {
                switch (ex.ResultCode)
                {
                    case DecodeAssembly.ResultCodes.SCAN_TIMEOUT_EXCEEDED:
                        {
                            MessageBox.Show("Scan Timeout Exceeded");
                            break;
                        }
                    case DecodeAssembly.ResultCodes.NO_DATA_AVAIL:
                        {
                            // Just ignore it as it isn't an error just that no data was available because the Trigger
                            // was released early

                            break;
                        }
                    default:
                        {
                            System.Windows.Forms.MessageBox.Show(ex.Message);
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Each tick starts another decode on the HONEYWELL decoder.
        /// </summary>
        private void oTimer_Tick(object sender, EventArgs e)
        {
            oDecodeAssembly.ScanBarcode();
        }

        #endregion
    }
}
