/*
 * Runs a connection diagnostic and shows its progress on a form. Tapping the start image calls
 * StartTest, which resets the step counter, builds a new Connection, subscribes to its
 * TestComplete event and calls DiagnoseConnection, then shows the message that call returns. Each
 * TestComplete is marshalled to the progress bar's thread, where it advances the counter, the
 * label and the bar.
 */
using System;
using System.Windows.Forms;

using com.ralletro.sw.elmelin.gateway;
using com.ralletro.sw.elmelin.app.Extentions;

namespace com.ralletro.sw.elmelin.app
{
    public partial class ConnectionTest : QuateVoForm
    {
        private Connection con;
        private int _testStatus;
        private Button btnClose;

        public ConnectionTest()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because it uses lblStart and the other controls
            // created there.
            SetupScreen();
        }

        private void picStart_Click(object sender, EventArgs e)
        {
            StartTest();
        }

        private void con_TestComplete(object sender, EventArgs e)
        {
            // Invoke runs UpdateProgressValue on the thread that owns the bar, so TestComplete may
            // be raised from any thread.
            pbProgress.Invoke(new EventHandler(UpdateProgressValue));
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void SetupScreen()
        {
            FormMenu.DisplaySettings = false;

            btnClose = FormMenu.AddButton(this.GetLocalisedText("Standard_Close"), DockStyle.Right, 0);
            btnClose.Click += new EventHandler(btnClose_Click);
                
            lblStart.BackColor = Constants.Colour.PaleBlue;
            lblStartSpacer.BackColor = Constants.Colour.PaleBlue;

            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;

            // Sets the localised Start label through the override below.
            ResetText();
        }

        protected override void ResetText()
        {
            base.ResetText();
            lblStart.Text = this.GetLocalisedText("Standard_Start");
        }

        private void StartTest()
        {
            // Resets the step counter so a second run counts up from zero.
            _testStatus = 0;

            con = new Connection();
            con.TestComplete += new EventHandler(con_TestComplete);

            lblStatus.Text = this.GetLocalisedText("ConnectionTest_StartMessage");
            // This must match the count used in UpdateProgressValue. A Value above Maximum makes
            // the ProgressBar throw.
            pbProgress.Maximum = Connection.DIAGNOSTIC_TEST_COUNT;

            string message;

            con.DiagnoseConnection(out message);
            
            lblStatus.Text = message;
        }

        /// <summary>
        /// Advances one step per TestComplete, shown as "n/4". The cap keeps extra events at 4/4
        /// rather than pushing Value past Maximum.
        /// </summary>
        public void UpdateProgressValue(object sender, EventArgs e)
        {            
            if (_testStatus < Connection.DIAGNOSTIC_TEST_COUNT)
            {
                _testStatus += 1;
            }
            lblProgress.Text = string.Format("{0}/{1}", _testStatus, Connection.DIAGNOSTIC_TEST_COUNT);
            pbProgress.Value = _testStatus;
            // Pumps pending window messages so the new text and bar position are drawn before
            // control returns to the caller.
            Application.DoEvents(); 
        }
    }
}
