// Stand-in for the Honeywell (Hand Held Products) decoding SDK, HandHeldProducts.Embedded.Decoding
// and .Hardware, with only the members that the app's ScanAsset.cs and FreeTextTest.cs call; those
// two files use two generations of its names, and both are here. There is no Honeywell imager here:
// a scan never decodes a barcode.
using System;

namespace HandHeldProducts.Embedded.Hardware
{
    public class Sound
    {
        public enum SoundTypes
        {
            MEDIUM_SOUND,
            GoodRead
        }

        public void Play(SoundTypes sound, bool wait)
        {
        }
    }
}

namespace HandHeldProducts.Embedded.Decoding
{
    public class SymbologyConfigurator
    {
        public enum Symbologies
        {
            MSI,
            Code128
        }
    }

    public class DecodeAssembly : IDisposable
    {
        public enum ResultCodes
        {
            DECODE_SUCCESS,
            SCAN_TIMEOUT_EXCEEDED,
            NO_DATA_AVAIL,
            Success = DECODE_SUCCESS,
            ReadTimeout = SCAN_TIMEOUT_EXCEEDED,
            ErrorDecoding
        }

        public class DecodeException : Exception
        {
            public ResultCodes ResultCode { get; set; }
        }

        public class DecodeEventArgs : EventArgs
        {
            public ResultCodes ResultCode { get; set; }
            public string Message { get; set; }
            public DecodeException DecodeException { get; set; }
            public Exception Exception { get; set; }
        }

        public delegate void DecodeEventHandler(object sender, DecodeEventArgs e);

        public event DecodeEventHandler DecodeEvent;

        private readonly HandHeldProducts.Embedded.Hardware.Sound sound = new HandHeldProducts.Embedded.Hardware.Sound();

        public HandHeldProducts.Embedded.Hardware.Sound Sound
        {
            get { return sound; }
        }

        public void EnableSymbology(SymbologyConfigurator.Symbologies symbology, bool enable)
        {
        }

        public void ScanBarcode()
        {
        }

        public void CancelScanBarcode()
        {
        }

        public void Dispose()
        {
        }
    }
}
