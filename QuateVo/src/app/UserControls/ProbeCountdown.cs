/*
 * Runs a seconds countdown for a probe reading and raises CaptureResult when it ends or when Get
 * Now is pressed. setDuration loads the start value into all three counters and the label. Start
 * enables a one-second timer whose ticks decrement currentDuration and redraw the label, and the
 * tick after it reaches zero stops the timer and raises the event. Reset stops the timer and
 * restores the label and currentDuration from initialDuration, so a later Start counts from the
 * full value again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using com.ralletro.sw.elmelin.app.Constants;
using com.ralletro.sw.elmelin.app.Code;
using System.Threading;

namespace com.ralletro.sw.elmelin.app.UserControls
{
    public partial class ProbeCountdown : UserControl
    {
        public ProbeCountdown()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // The timer is stopped first so that no tick runs against controls being torn down by
            // the calls below.
            this.timer1.Enabled = false;

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.StartCountdown_Button = new System.Windows.Forms.Button();
            this.RestartCountdown_Button = new System.Windows.Forms.Button();
            this.CaptureNow_Button = new System.Windows.Forms.Button();
            this.CountdownDisplay_Label = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer();
            this.SuspendLayout();
            // 
            // StartCountdown_Button
            // 
            this.StartCountdown_Button.Dock = System.Windows.Forms.DockStyle.Top;
            this.StartCountdown_Button.Location = new System.Drawing.Point(0, 0);
            this.StartCountdown_Button.Name = "StartCountdown_Button";
            this.StartCountdown_Button.Size = new System.Drawing.Size(190, 45);
            this.StartCountdown_Button.TabIndex = 0;
            this.StartCountdown_Button.Text = "Start";
            this.StartCountdown_Button.Click += new System.EventHandler(this.StartCountdown_Button_Click);
            // 
            // RestartCountdown_Button
            // 
            this.RestartCountdown_Button.Dock = System.Windows.Forms.DockStyle.Left;
            this.RestartCountdown_Button.Location = new System.Drawing.Point(0, 45);
            this.RestartCountdown_Button.Name = "RestartCountdown_Button";
            this.RestartCountdown_Button.Size = new System.Drawing.Size(66, 47);
            this.RestartCountdown_Button.TabIndex = 2;
            this.RestartCountdown_Button.Text = "Reset";
            this.RestartCountdown_Button.Click += new System.EventHandler(this.RestartCountdown_Button_Click);
            // 
            // CaptureNow_Button
            // 
            this.CaptureNow_Button.Dock = System.Windows.Forms.DockStyle.Left;
            this.CaptureNow_Button.Location = new System.Drawing.Point(66, 45);
            this.CaptureNow_Button.Name = "CaptureNow_Button";
            this.CaptureNow_Button.Size = new System.Drawing.Size(64, 47);
            this.CaptureNow_Button.TabIndex = 3;
            this.CaptureNow_Button.Text = "Get Now";
            this.CaptureNow_Button.Click += new System.EventHandler(this.CaptureNow_Button_Click);
            // 
            // CountdownDisplay_Label
            // 
            this.CountdownDisplay_Label.Dock = System.Windows.Forms.DockStyle.Left;
            this.CountdownDisplay_Label.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.CountdownDisplay_Label.Location = new System.Drawing.Point(130, 45);
            this.CountdownDisplay_Label.Name = "CountdownDisplay_Label";
            this.CountdownDisplay_Label.Size = new System.Drawing.Size(60, 47);
            this.CountdownDisplay_Label.Text = "99";
            this.CountdownDisplay_Label.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // ProbeCountdown
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.CountdownDisplay_Label);
            this.Controls.Add(this.CaptureNow_Button);
            this.Controls.Add(this.RestartCountdown_Button);
            this.Controls.Add(this.StartCountdown_Button);
            this.Name = "ProbeCountdown";
            this.Size = new System.Drawing.Size(190, 92);
            this.ResumeLayout(false);

        }

        #endregion 

        #region User Code

        private System.Windows.Forms.Button StartCountdown_Button;
        private System.Windows.Forms.Button RestartCountdown_Button;
        private System.Windows.Forms.Button CaptureNow_Button;
        private System.Windows.Forms.Label CountdownDisplay_Label;
        private System.Windows.Forms.Timer timer1;
        /// <summary>
        /// initialDuration is the value Reset returns to; currentDuration is the value shown and
        /// decremented each tick, and timeLeft copies it after every tick.
        /// </summary>
        private int initialDuration;
        private int currentDuration;
        private int timeLeft;
        public Boolean capture;

        
        /// <summary>
        /// Setter for the countdown duration - e.g., set at 5 on a counter to start a countdown from 5
        /// seconds.
        /// </summary>
        /// <param name="duration"></param>
        public void setDuration(int duration)
        {
            //store the duration for display
            this.initialDuration = duration;
            this.currentDuration = duration;
            this.timeLeft = duration;

            //run the update display to refresh whatever value is in currentDuration
            this.UpdateDurationDisplay(true);
        }
        /// <summary>
        /// This is the event that is triggered when the timer counts down to or slightly
        /// past the 0/initial countdown time, or when a capture is requested straight away.
        /// </summary>
        public event EventHandler CaptureResult;

        protected void OnCaptureResult(EventArgs e)
        {
            // Copying the delegate first means a handler removed between the null check and the
            // call cannot cause a call through null.
            EventHandler handler = CaptureResult;
            if (handler != null)
            {
                handler(this, e);
            }
        }


        //button that starts the countdown
        private void StartCountdown_Button_Click(object sender, EventArgs e)
        {
            this.timer1.Interval = 1000;
            // This resumes from whatever currentDuration holds: the full value after Reset, or the
            // paused value after Get Now.
            this.timer1.Enabled = true;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Zero or below ends the run. With a duration of 3, ticks show 2, 1 and 0, and the
            // fourth tick, about four seconds after Start, lands here and raises CaptureResult.
            if (this.currentDuration == 0 || this.currentDuration < 0)
            {
                this.currentDuration = 0;
                this.timeLeft = this.currentDuration;
                this.UpdateDurationDisplay(false);
                this.timer1.Enabled = false;
                this.RestartCountdown_Button.Enabled = false;
                this.OnCaptureResult(EventArgs.Empty);
            }
            else
            {
                this.capture = false;
                this.currentDuration--;
                this.timeLeft = this.currentDuration;
                this.UpdateDurationDisplay(false);
                this.timer1.Enabled = true;
            }
            
        }


        /// <summary>
        /// Changes the text in the display label to whatever value is in currentDuration      
        /// param useInitialDuration serves the purpose of keeping us sane. when we 
        /// press reset, the relevant duration variable to use is the initialDuration variable
        /// </summary>
        private void UpdateDurationDisplay(bool useInitialDuration)
        {
            if (this.CountdownDisplay_Label.IsDisposed == false)
            {
                // The true branch also writes initialDuration back into currentDuration, which is
                // how Reset and setDuration rewind the count.
                if (useInitialDuration == true)
                {
                    this.CountdownDisplay_Label.Text = this.initialDuration + "";
                    this.currentDuration = this.initialDuration;
                }
                else
                {
                    //uses currentduration if you start the countdown
                    this.CountdownDisplay_Label.Text = this.currentDuration + "";
                }
                // Refresh repaints the label at once instead of waiting for the next paint
                // message.
                this.CountdownDisplay_Label.Refresh();
            }
        }

        
        private void RestartCountdown_Button_Click(object sender, EventArgs e)
        {
            this.timer1.Enabled = false;
            this.UpdateDurationDisplay(true);
        }


        private void CaptureNow_Button_Click(object sender, EventArgs e)
        {
            // Stopping the timer before raising the event keeps a later tick from raising it a
            // second time; currentDuration is left as it was.
            this.timer1.Enabled = false;
            this.OnCaptureResult(EventArgs.Empty);
        }



#endregion User Code
    }
}
