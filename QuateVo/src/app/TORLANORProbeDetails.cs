/*
 * Connects to a Bluetooth temperature probe when the form is created and shows each reading it
 * reports in read-only fields. The constructor gets the probe from the factory, subscribes
 * NewReading, then connects to the address held in SettingsData. NewReading moves each reading
 * onto the UI thread before writing the fields, and Dispose unsubscribes and releases the probe.
 */
using System;
using System.Windows.Forms;

using com.ralletro.sw.elmelin.data;

namespace com.ralletro.sw.elmelin.app
{
    public class TORLANORProbeDetails : com.ralletro.sw.elmelin.app.QuateVoForm
    {
        private TORLANOR.BlueTherm.IProbe _theProbe;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox batteryLevelTextBox;
        private System.Windows.Forms.DateTimePicker calibrationDateDateTimePicker;
        private System.Windows.Forms.TextBox probe1HighLimitTextBox;
        private System.Windows.Forms.TextBox probe1LowLimitTextBox;
        private System.Windows.Forms.TextBox probe1NameTextBox;
        private System.Windows.Forms.TextBox probe1ReadingTextBox;
        private System.Windows.Forms.TextBox probe1TrimTextBox;
        private System.Windows.Forms.TextBox serialNumberTextBox;
        private System.Windows.Forms.Label batteryLevelLabel;
        private System.Windows.Forms.Label calibrationDateLabel;
        private System.Windows.Forms.Label probe1HighLimitLabel;
        private System.Windows.Forms.Label probe1LowLimitLabel;
        private System.Windows.Forms.Label probe1NameLabel;
        private System.Windows.Forms.Label probe1ReadingLabel;
        private System.Windows.Forms.Label probe1TrimLabel;
        private System.Windows.Forms.Label serialNumberLabel;

        public TORLANORProbeDetails()
        {
            InitializeComponent();
            _theProbe = TORLANOR.BlueTherm.BluetoothProbeFactory.GetProbeObject();           // Change to bluetooth probe
            // The handler is attached before Connect, so no reading that comes early is lost.
            _theProbe.newReading += new TORLANOR.BlueTherm.ProbeResultDelegate(NewReading);
            _theProbe.Connect(SettingsData.Default().TORLANORProbeAddress);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_theProbe != null)
                {
                    // Unsubscribing before Dispose stops readings from reaching a form that is
                    // being torn down. A new delegate removes the handler because delegates
                    // compare equal by target and method, and nulling the field makes a second
                    // Dispose call skip this block.
                    _theProbe.newReading -= new TORLANOR.BlueTherm.ProbeResultDelegate(NewReading);
                    _theProbe.Dispose();
                    _theProbe = null;
                }

                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void NewReading(object sender, BlueTherm_Library.ProbeResultEventArgs e)
        {
            // Readings can arrive off the UI thread; Invoke blocks until this same method reruns
            // on the UI thread, where InvokeRequired is false and the fields are written.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<object, BlueTherm_Library.ProbeResultEventArgs>(NewReading), new object[] { sender, e });
                return;
            }

            // Units are appended by string concatenation, so a battery level of 85 shows "85%" and
            // the limits and reading get an "oC" suffix.
            batteryLevelTextBox.Text = e.BatteryLevel + "%";
            calibrationDateDateTimePicker.Value = e.CalibrationDate;
            probe1HighLimitTextBox.Text = e.Probe1HighLimit + "oC";
            probe1LowLimitTextBox.Text = e.Probe1LowLimit + "oC";
            probe1NameTextBox.Text = e.Probe1Name;
            probe1ReadingTextBox.Text = e.Probe1Reading + "oC";
            serialNumberTextBox.Text = e.SerialNumber;
        }

        private void InitializeComponent()
        {
            this.batteryLevelLabel = new System.Windows.Forms.Label();
            this.calibrationDateLabel = new System.Windows.Forms.Label();
            this.probe1HighLimitLabel = new System.Windows.Forms.Label();
            this.probe1LowLimitLabel = new System.Windows.Forms.Label();
            this.probe1NameLabel = new System.Windows.Forms.Label();
            this.probe1ReadingLabel = new System.Windows.Forms.Label();
            this.probe1TrimLabel = new System.Windows.Forms.Label();
            this.serialNumberLabel = new System.Windows.Forms.Label();
            this.batteryLevelTextBox = new System.Windows.Forms.TextBox();
            this.calibrationDateDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.probe1HighLimitTextBox = new System.Windows.Forms.TextBox();
            this.probe1LowLimitTextBox = new System.Windows.Forms.TextBox();
            this.probe1NameTextBox = new System.Windows.Forms.TextBox();
            this.probe1ReadingTextBox = new System.Windows.Forms.TextBox();
            this.probe1TrimTextBox = new System.Windows.Forms.TextBox();
            this.serialNumberTextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();

            this.batteryLevelLabel.Location = new System.Drawing.Point(0, 0);
            this.batteryLevelLabel.Name = "batteryLevelLabel";
            this.batteryLevelLabel.Size = new System.Drawing.Size(51, 24);
            this.batteryLevelLabel.Text = "Battery:";

            this.calibrationDateLabel.Location = new System.Drawing.Point(0, 27);
            this.calibrationDateLabel.Name = "calibrationDateLabel";
            this.calibrationDateLabel.Size = new System.Drawing.Size(33, 24);
            this.calibrationDateLabel.Text = "Cal:";

            this.probe1HighLimitLabel.Location = new System.Drawing.Point(0, 104);
            this.probe1HighLimitLabel.Name = "probe1HighLimitLabel";
            this.probe1HighLimitLabel.Size = new System.Drawing.Size(44, 23);
            this.probe1HighLimitLabel.Text = "High";

            this.probe1LowLimitLabel.Location = new System.Drawing.Point(0, 131);
            this.probe1LowLimitLabel.Name = "probe1LowLimitLabel";
            this.probe1LowLimitLabel.Size = new System.Drawing.Size(44, 22);
            this.probe1LowLimitLabel.Text = "Low";

            this.probe1NameLabel.Location = new System.Drawing.Point(0, 157);
            this.probe1NameLabel.Name = "probe1NameLabel";
            this.probe1NameLabel.Size = new System.Drawing.Size(51, 23);
            this.probe1NameLabel.Text = "Name";

            this.probe1ReadingLabel.Location = new System.Drawing.Point(0, 184);
            this.probe1ReadingLabel.Name = "probe1ReadingLabel";
            this.probe1ReadingLabel.Size = new System.Drawing.Size(54, 23);
            this.probe1ReadingLabel.Text = "Reading";

            this.probe1TrimLabel.Location = new System.Drawing.Point(0, 213);
            this.probe1TrimLabel.Name = "probe1TrimLabel";
            this.probe1TrimLabel.Size = new System.Drawing.Size(51, 23);
            this.probe1TrimLabel.Text = "Trim";

            this.serialNumberLabel.Location = new System.Drawing.Point(0, 64);
            this.serialNumberLabel.Name = "serialNumberLabel";
            this.serialNumberLabel.Size = new System.Drawing.Size(51, 23);
            this.serialNumberLabel.Text = "S/No:";

            this.batteryLevelTextBox.Location = new System.Drawing.Point(69, 3);
            this.batteryLevelTextBox.Name = "batteryLevelTextBox";
            this.batteryLevelTextBox.ReadOnly = true;
            this.batteryLevelTextBox.Size = new System.Drawing.Size(140, 21);
            this.batteryLevelTextBox.TabIndex = 4;

            this.calibrationDateDateTimePicker.Enabled = false;
            this.calibrationDateDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.calibrationDateDateTimePicker.Location = new System.Drawing.Point(69, 27);
            this.calibrationDateDateTimePicker.Name = "calibrationDateDateTimePicker";
            this.calibrationDateDateTimePicker.Size = new System.Drawing.Size(140, 22);
            this.calibrationDateDateTimePicker.TabIndex = 6;

            this.probe1HighLimitTextBox.Location = new System.Drawing.Point(69, 103);
            this.probe1HighLimitTextBox.Name = "probe1HighLimitTextBox";
            this.probe1HighLimitTextBox.ReadOnly = true;
            this.probe1HighLimitTextBox.Size = new System.Drawing.Size(101, 21);
            this.probe1HighLimitTextBox.TabIndex = 10;

            this.probe1LowLimitTextBox.Location = new System.Drawing.Point(69, 130);
            this.probe1LowLimitTextBox.Name = "probe1LowLimitTextBox";
            this.probe1LowLimitTextBox.ReadOnly = true;
            this.probe1LowLimitTextBox.Size = new System.Drawing.Size(101, 21);
            this.probe1LowLimitTextBox.TabIndex = 12;

            this.probe1NameTextBox.Location = new System.Drawing.Point(69, 156);
            this.probe1NameTextBox.Name = "probe1NameTextBox";
            this.probe1NameTextBox.ReadOnly = true;
            this.probe1NameTextBox.Size = new System.Drawing.Size(101, 21);
            this.probe1NameTextBox.TabIndex = 14;

            this.probe1ReadingTextBox.Location = new System.Drawing.Point(69, 183);
            this.probe1ReadingTextBox.Name = "probe1ReadingTextBox";
            this.probe1ReadingTextBox.ReadOnly = true;
            this.probe1ReadingTextBox.Size = new System.Drawing.Size(101, 21);
            this.probe1ReadingTextBox.TabIndex = 16;

            this.probe1TrimTextBox.Location = new System.Drawing.Point(69, 212);
            this.probe1TrimTextBox.Name = "probe1TrimTextBox";
            this.probe1TrimTextBox.ReadOnly = true;
            this.probe1TrimTextBox.Size = new System.Drawing.Size(101, 21);
            this.probe1TrimTextBox.TabIndex = 18;

            this.serialNumberTextBox.Location = new System.Drawing.Point(69, 55);
            this.serialNumberTextBox.Name = "serialNumberTextBox";
            this.serialNumberTextBox.ReadOnly = true;
            this.serialNumberTextBox.Size = new System.Drawing.Size(140, 21);
            this.serialNumberTextBox.TabIndex = 30;

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(221, 302);
            this.Controls.Add(this.batteryLevelLabel);
            this.Controls.Add(this.batteryLevelTextBox);
            this.Controls.Add(this.calibrationDateLabel);
            this.Controls.Add(this.calibrationDateDateTimePicker);
            this.Controls.Add(this.probe1HighLimitLabel);
            this.Controls.Add(this.probe1HighLimitTextBox);
            this.Controls.Add(this.probe1LowLimitLabel);
            this.Controls.Add(this.probe1LowLimitTextBox);
            this.Controls.Add(this.probe1NameLabel);
            this.Controls.Add(this.probe1NameTextBox);
            this.Controls.Add(this.probe1ReadingLabel);
            this.Controls.Add(this.probe1ReadingTextBox);
            this.Controls.Add(this.probe1TrimLabel);
            this.Controls.Add(this.probe1TrimTextBox);
            this.Controls.Add(this.serialNumberLabel);
            this.Controls.Add(this.serialNumberTextBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "TORLANORProbeDetails";
            this.Text = "TORLANOR Settings";
            this.ResumeLayout(false);
        }
    }
}
