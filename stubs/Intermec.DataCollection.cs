// Stand-in for the Intermec barcode SDK (Intermec.DataCollection), with only the members that the
// app's ScanAsset.cs calls. There is no Intermec scanner here: the reader never reads a barcode.
using System;

namespace Intermec.DataCollection
{
    public class BarcodeReadEventArgs : EventArgs
    {
        public string strDataBuffer;
    }

    public delegate void BarcodeReadEventHandler(object sender, BarcodeReadEventArgs bre);

    public class BarcodeReader : IDisposable
    {
        public event BarcodeReadEventHandler BarcodeRead;

        public void ThreadedRead(bool start)
        {
        }

        public void Dispose()
        {
        }
    }
}
