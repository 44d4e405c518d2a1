// Stand-in for the Symbol (Motorola) barcode SDK, Symbol.Barcode2 and Symbol.Exceptions, with only
// the members that the app's API.cs, ScanAsset.cs and FreeTextTest.cs call. There is no imager
// here: each Scan delivers, through OnScan on another thread, the next barcode of the setting
// QUATEVO_SCANNER_BARCODES (barcodes with ';' between them), one per scan, until none is left.
// The app uses this scanner when the device's OEM text names Symbol or Motorola.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Symbol.Exceptions
{
    public class OperationFailureException : Exception
    {
    }

    public class InvalidRequestException : Exception
    {
    }

    public class InvalidIndexerException : Exception
    {
    }
}

namespace Symbol.Barcode2
{
    public class OperationFailureException : Symbol.Exceptions.OperationFailureException
    {
    }

    public class InvalidRequestException : Symbol.Exceptions.InvalidRequestException
    {
    }

    public class InvalidIndexerException : Symbol.Exceptions.InvalidIndexerException
    {
    }

    public enum AIM_TYPE
    {
        AIM_TYPE_TRIGGER,
        AIM_TYPE_OFF
    }

    public enum TRIGGERMODES
    {
        HARD,
        SOFT_ALWAYS
    }

    public class ScanData
    {
        internal ScanData(string text)
        {
            Text = text;
        }

        public string Text { get; private set; }
    }

    public class ScanDataCollection
    {
        internal ScanDataCollection(ScanData first)
        {
            GetFirst = first;
        }

        public ScanData GetFirst { get; private set; }
    }

    public class ImagerSpecific
    {
        public AIM_TYPE AimType { get; set; }
    }

    public class ReaderSpecific
    {
        private readonly ImagerSpecific imager = new ImagerSpecific();

        public ImagerSpecific ImagerSpecific
        {
            get { return imager; }
        }
    }

    public class Reader
    {
        private readonly ReaderSpecific specific = new ReaderSpecific();

        public ReaderSpecific ReaderSpecific
        {
            get { return specific; }
        }

        /// <summary>Applies the reader settings.</summary>
        public void Set()
        {
        }
    }

    public class Config
    {
        private readonly Reader reader = new Reader();

        public Reader Reader
        {
            get { return reader; }
        }

        public TRIGGERMODES TriggerMode { get; set; }
    }

    public class Barcode2 : IDisposable
    {
        public const string Setting = "QUATEVO_SCANNER_BARCODES";
        private static readonly Queue<string> barcodes = new Queue<string>();
        private static string loadedSetting;
        private readonly Config config = new Config();
        private int scan;

        public delegate void OnScanHandler(ScanDataCollection scanDataCollection);

        public delegate void OnStatusHandler();

        public event OnScanHandler OnScan;

        public event OnStatusHandler OnStatus;

        public Config Config
        {
            get { return config; }
        }

        /// <summary>Starts a scan; the next barcode of the setting arrives through OnScan.</summary>
        public void Scan()
        {
            int thisScan = Interlocked.Increment(ref scan);
            ThreadPool.QueueUserWorkItem(_ =>
            {
                Thread.Sleep(300);
                string barcode = null;
                lock (barcodes)
                {
                    if (thisScan != scan)
                        return; // cancelled or replaced by a newer scan
                    string setting = Environment.GetEnvironmentVariable(Setting) ?? "";
                    if (setting != loadedSetting)
                    {
                        barcodes.Clear();
                        foreach (string b in setting.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                            barcodes.Enqueue(b);
                        loadedSetting = setting;
                    }
                    if (barcodes.Count > 0)
                        barcode = barcodes.Dequeue();
                }
                OnScanHandler handler = OnScan;
                if (barcode != null && handler != null)
                    handler(new ScanDataCollection(new ScanData(barcode)));
            });
        }

        public void ScanCancel()
        {
            lock (barcodes)
                Interlocked.Increment(ref scan);
        }

        public void Dispose()
        {
            ScanCancel();
        }
    }
}
