using System;

using Symbol.Barcode2;
using System.Windows.Forms;

namespace com.ralletro.sw.elmelin.app
{
    /// <summary>
    /// QuateVo API Methods
    /// </summary>
    class API
    {
        /// <summary>
        /// Barcode API Instance
        /// </summary>
        private Barcode2 myBarcode2;

        /// <summary>
        /// Initialize barcode module
        /// </summary>
        /// <returns>TRUE if barcode module detected, FALSE if not.</returns>
        public Boolean InitBarcode()
        {
            if (myBarcode2 != null)
            {
                // Modules already initialized... abort
                return false;
            }

            try
            {
                // Initialize barcode API
                myBarcode2 = new Barcode2();
                // Set the aiming mode to 'manual'
                myBarcode2.Config.Reader.ReaderSpecific.ImagerSpecific.AimType = AIM_TYPE.AIM_TYPE_TRIGGER;
                myBarcode2.Config.Reader.Set();
            }
            catch (OperationFailureException)
            {
                // No barcode module available. The reader is dropped so a later call can retry.
                myBarcode2 = null;
                return false;
            }
            catch (InvalidRequestException)
            {
                myBarcode2 = null;
                return false;
            }
            catch (InvalidIndexerException)
            {
                myBarcode2 = null;
                return false;
            }
            // Barcode module detected!!!
            return true;
        }


        /// <summary>
        /// Terminate barcode module
        /// </summary>
        public void TermBarcode()
        {
            if (myBarcode2 != null)
            {
                try
                {
                    // make sure barcode module is stopped
                    StopScan();

                    // Dispose of barcode API
                    myBarcode2.Dispose();
                    myBarcode2 = null;
                }
                catch (OperationFailureException)
                {
                }
                catch (InvalidRequestException)
                {
                }
                catch (NullReferenceException)
                {
                }
                catch (InvalidIndexerException)
                {
                }
            }
        }


        /// <summary>
        /// Starts a barcode reader scan.
        /// </summary>
        /// <param name="TriggerSoftAlways">Determines barcode trigger mode.</param>
        public void StartScan(Boolean TriggerSoftAlways)
        {
            if (myBarcode2 != null)
            {
                try
                {
                    if (TriggerSoftAlways)
                    {
                        // if SOFT trigger mode is requested...
                        if (myBarcode2.Config.TriggerMode != TRIGGERMODES.SOFT_ALWAYS)
                        {
                            // set soft always mode
                            myBarcode2.Config.TriggerMode = TRIGGERMODES.SOFT_ALWAYS;
                        }
                    }
                    else
                    {
                        myBarcode2.Config.TriggerMode = TRIGGERMODES.HARD;
                    }
                    myBarcode2.Scan();
                }
                catch (Symbol.Exceptions.OperationFailureException)
                {
                }
                catch (Symbol.Exceptions.InvalidRequestException)
                {
                }
                catch (Symbol.Exceptions.InvalidIndexerException)
                {
                }
            }
        }


        /// <summary>
        /// Stops a barcode reader scan.
        /// </summary>
        public void StopScan()
        {
            // End previous scan session
            if (myBarcode2 != null)
            {
                try
                {
                    myBarcode2.ScanCancel();
                }
                catch (OperationFailureException)
                {
                }
                catch (InvalidRequestException)
                {
                }
                catch (InvalidIndexerException)
                {
                }
            }
        }


        /// <summary>
        /// Retrieves active barcode module.
        /// </summary>
        public Barcode2 Barcode2
        {
            get { return myBarcode2; }
        }


        /// <summary>
        /// Attach scan notification to external barcode event handler.
        /// </summary>
        /// <param name="ScanNotifyHandler">External barcode event handler.</param>
        public void AttachScanNotify(Barcode2.OnScanHandler ScanNotifyHandler)
        {
            if (myBarcode2 != null)
            {
                myBarcode2.OnScan += ScanNotifyHandler;
            }
        }


        /// <summary>
        /// Dettach scan notification from external barcode event handler.
        /// </summary>
        /// <param name="ScanNotifyHandler">External barcode event handler.</param>
        public void DetachScanNotify(Barcode2.OnScanHandler ScanNotifyHandler)
        {
            if (myBarcode2 != null)
            {
                myBarcode2.OnScan -= ScanNotifyHandler;
            }
        }


        /// <summary>
        /// Attach status notification to external barcode event handler.
        /// </summary>
        /// <param name="StatusNotifyHandler">External barcode event handler.</param>
        public void AttachStatusNotify(Barcode2.OnStatusHandler StatusNotifyHandler)
        {
            if (myBarcode2 != null)
            {
                myBarcode2.OnStatus += StatusNotifyHandler;
            }
        }


        /// <summary>
        /// Dettach status notification from external barcode event handler.
        /// </summary>
        /// <param name="StatusNotifyHandler">External barcode event handler.</param>
        public void DetachStatusNotify(Barcode2.OnStatusHandler StatusNotifyHandler)
        {
            if (myBarcode2 != null)
            {
                myBarcode2.OnStatus -= StatusNotifyHandler;
            }
        }
    }
}
