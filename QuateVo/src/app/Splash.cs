/*
 * A borderless, centred start-up window: the app name fills it, and the AppVersion version sits in
 * a 30-pixel strip along the bottom.
 */
using System.Drawing;
using System.Windows.Forms;
using com.ralletro.sw.elmelin.app.Constants;

namespace com.ralletro.sw.elmelin.app
{
    /// <summary>
    /// Shown while the program starts: the app's name and version.
    /// </summary>
    public class Splash : Form
    {
        private Label lblName;
        private Label lblVersion;

        public Splash()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblName = new Label();
            this.lblVersion = new Label();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.Dock = DockStyle.Fill;
            this.lblName.Font = new Font("Tahoma", 18F, FontStyle.Bold);
            this.lblName.ForeColor = Colour.Text;
            this.lblName.Text = QuateVoForm.APP_NAME;
            this.lblName.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblVersion
            // 
            this.lblVersion.Dock = DockStyle.Bottom;
            this.lblVersion.ForeColor = Colour.Text;
            this.lblVersion.Size = new Size(240, 30);
            this.lblVersion.Text = string.Format("Version {0}", AppVersion.Version);
            this.lblVersion.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // Splash
            // 
            this.BackColor = Colour.PaleBlue;
            this.ClientSize = new Size(240, 294);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.lblVersion);
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = QuateVoForm.APP_NAME;
            this.ResumeLayout(false);
        }
    }
}
