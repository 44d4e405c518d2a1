/*
 * On-screen keypad made of 15 picture tiles laid out by the designer in five columns and three
 * rows of 48x32 cells. A clear tile raises ClearClick. Each of the other 14 tiles raises
 * KeypadClick with a fixed string: a digit, "00", "000", "-" or ".". The control does not build or
 * check any number itself. Handlers on the KeypadClick event receive the key text and decide what
 * it means, so combining the keys into a value is up to the screen that hosts the pad.
 */
using System;
using System.Windows.Forms;
using com.ralletro.sw.elmelin.app.Constants;

namespace com.ralletro.sw.elmelin.app.UserControls
{
    public partial class NumberPad : QuateVoUserControl
    {
        public NumberPad()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so the pale blue it sets replaces the designer's
            // white background.
            SetupScreen();
        }

        /// <summary>
        /// The key text can be longer than one character: the 000 tile sends "000", not "0".
        /// </summary>
        public event EventHandler<KeypadClickEventArgs> KeypadClick;
        protected void OnKeypadClick(KeypadClickEventArgs e)
        {
            // With no subscribers a click is ignored.
            if (KeypadClick != null)
                KeypadClick(this, e);
        }

        /// <summary>
        /// Carries no data. What clearing means is up to the handler.
        /// </summary>
        public event EventHandler ClearClick;
        protected void OnClearClick(EventArgs e)
        {
            if (ClearClick != null)
                ClearClick(this, e);
        }

        private void picClear_Click(object sender, EventArgs e)
        {
            OnClearClick(EventArgs.Empty);
        }

        /// <summary>
        /// Reads the key text from the sender, which must be a Button, or the cast throws.
        /// </summary>
        private void KeyPadClick(object sender, EventArgs e)
        {
            OnKeypadClick(new KeypadClickEventArgs(((Button)sender).Text));
        }

        private void pic1_Click(object sender, EventArgs e)
        {
            OnKeypadClick(new KeypadClickEventArgs("1"));
        }

        private void pic2_Click(object sender, EventArgs e)
        {
            OnKeypadClick(new KeypadClickEventArgs("2"));
        }

        private void pic3_Click(object sender, EventArgs e)
        {
            OnKeypadClick(new KeypadClickEventArgs("3"));
        }

        private void picDash_Click(object sender, EventArgs e)
        {
            OnKeypadClick(new KeypadClickEventArgs("-"));
        }

        private void pic4_Click(object sender, EventArgs e)
        {
            OnKeypadClick(new KeypadClickEventArgs("4"));
        }

        private void pic5_Click(object sender, EventArgs e)
        {
            OnKeypadClick(new KeypadClickEventArgs("5"));
        }

        private void pic6_Click(object sender, EventArgs e)
        {
            OnKeypadClick(new KeypadClickEventArgs("6"));
        }

        private void pic00_Click(object sender, EventArgs e)
        {
            OnKeypadClick(new KeypadClickEventArgs("00"));
        }

        private void picDot_Click(object sender, EventArgs e)
        {
            OnKeypadClick(new KeypadClickEventArgs("."));
        }

        private void pic7_Click(object sender, EventArgs e)
        {
            OnKeypadClick(new KeypadClickEventArgs("7"));
        }

        private void pic8_Click(object sender, EventArgs e)
        {
            OnKeypadClick(new KeypadClickEventArgs("8"));
        }

        private void pic9_Click(object sender, EventArgs e)
        {
            OnKeypadClick(new KeypadClickEventArgs("9"));
        }

        private void pic0_Click(object sender, EventArgs e)
        {
            OnKeypadClick(new KeypadClickEventArgs("0"));
        }

        private void pic000_Click(object sender, EventArgs e)
        {
            OnKeypadClick(new KeypadClickEventArgs("000"));
        }
        
        private void SetupScreen()
        {
            // The panel fills the whole control, so both are coloured to keep the background
            // uniform.
            pnlMain.BackColor = Colour.PaleBlue;
            this.BackColor = Colour.PaleBlue;
        }
    }
}
