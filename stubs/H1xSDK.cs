// Stand-in for the Opticon handheld SDK (H1xSDK), with only the members that the app's ScanAsset.cs
// and FreeTextTest.cs call. There is no Opticon reader here: it never receives barcode data.
using System;

namespace H1xSDK
{
    public class BarcodeDevice : IDisposable
    {
        public enum MaskOptions
        {
            BarcodeReadTriggerMaskAutoRead,
            Exclusive
        }

        public bool BarcodeReaderEnabled { get; set; }

        public bool KeyboardHook { get; set; }

        public void SetOptions(string options, MaskOptions mask)
        {
        }

        public void TriggerPress()
        {
        }

        public void TriggerRelease()
        {
        }

        public void Dispose()
        {
        }
    }

    public class ScanBarcode : IDisposable
    {
        public delegate void BarcodeDataReceivedEventHandler();

        public event BarcodeDataReceivedEventHandler BarcodeDataReceived;

        /// <summary>Copies the last barcode read into the buffer and returns its length.</summary>
        public int ReadBarcodeData(byte[] buffer)
        {
            return 0;
        }

        public void Dispose()
        {
        }
    }
}
