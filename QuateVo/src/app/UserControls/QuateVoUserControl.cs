/*
 * Base user control that records when it has been disposed and reports the screen's horizontal DPI
 * relative to the 96-DPI design baseline.
 */
using System.Windows.Forms;

namespace com.ralletro.sw.elmelin.app.UserControls
{
    public class QuateVoUserControl : UserControl
    {
        public bool IsDisposed { get; private set; }

        public float DPISizeFactor
        {
            get
            {
                using (var g = this.CreateGraphics())
                {
                    var x = g.DpiX;
                    // At 144 DPI this gives 1.5; each read creates and releases its own Graphics.
                    return x / 96.0f;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            IsDisposed = true;
            base.Dispose(disposing);
        }
    }
}
