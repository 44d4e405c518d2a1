/*
 * Runs a modal dialog that searches for Bluetooth probes and records which one the user picked.
 * Load lays out a centred label and progress bar, starts an asynchronous device discovery on the
 * shared client, and enables a one-second timer that advances the bar. When discovery ends, the
 * callback moves to the UI thread, stops the timer and keeps only devices whose name contains
 * "bluetherm" in any case. It then cancels if none match, picks a lone match itself, and lists
 * every match in a box. The select button takes the chosen list entry as SelectedProbe.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using InTheHand.Net;
using InTheHand.Net.Bluetooth;
using InTheHand.Net.Sockets;

namespace com.ralletro.sw.elmelin.app.UserControls {
	public partial class ScanForProbes : Form {
		/// <summary>
		/// Created in Load and used again in the callback, because EndDiscoverDevices must be
		/// called on the same client that began discovery; released in Dispose.
		/// </summary>
		private BluetoothClient client;

		/// <summary>
		/// Set when discovery finds exactly one match, or by the select button.
		/// </summary>
		public BluetoothDeviceInfo SelectedProbe { get; set; }

        public ScanForProbes() {
			InitializeComponent();
		}

        private void ScanForProbesLoad(object sender, EventArgs e) {
            listOfProbes.Visible = false;
            listLabel.Visible = false;
            SelectButton.Visible = false;

            // With the timer's 1000 ms interval, the bar fills in 15 ticks, or about 15 seconds.
            progressBar1.Maximum = 15;

            // A form 400 wide gives Left 40 and Width 320, leaving 40 pixels on each side.
            progressBar1.Left = label1.Left = this.Width / 10;
            progressBar1.Width = label1.Width = this.Width * 4 / 5;

            // Centres the label and bar, with a 5-pixel gap, as one block: height 300, label 20
            // and bar 23 give Top (300 - 48) / 2 = 126.
            label1.Top = (this.Height - (label1.Height + progressBar1.Height + 5)) / 2;
            progressBar1.Top = label1.Bottom + 5;

            client = BluetoothRadio.PrimaryRadio.StackFactory.CreateBluetoothClient();

            // Asks for up to 0xff devices; DiscoverCallback runs when the search ends, and may run
            // off the UI thread.
            client.BeginDiscoverDevices(0xff, false, false, true, true, DiscoverCallback, this);

            DiscoveryTimer.Enabled = true;
            listOfProbes.Focus();
        }

        private void DiscoverCallback(IAsyncResult value) {
            // Discovery can end after the dialog was closed and disposed; nothing is left to show.
            if (IsDisposed) {
                return;
            }

            // Runs the whole method again on the UI thread with the same result, because controls
            // and the client's result are handled there.
            if (progressBar1.InvokeRequired) {
                progressBar1.Invoke(new Action<IAsyncResult>(DiscoverCallback), value);
                return;
            }

            DiscoveryTimer.Enabled = false;
            progressBar1.Value = progressBar1.Maximum;
            progressBar1.Visible = false;
            List<BluetoothDeviceInfo> bluetoothDeviceInfoList = new List<BluetoothDeviceInfo>();
            BluetoothDeviceInfo[] array = client.EndDiscoverDevices(value);

            if (array != null) {
                foreach (BluetoothDeviceInfo bluetoothDeviceInfo in array) {
                    // Matching is case-insensitive and anywhere in the name, so "BlueTherm One"
                    // matches.
                    if (bluetoothDeviceInfo.DeviceName.ToLower().IndexOf("bluetherm") >= 0) {
                        bluetoothDeviceInfoList.Add(bluetoothDeviceInfo);
                    }
                }
            }

            if (bluetoothDeviceInfoList.Count == 0) {
                MessageBox.Show("No Probes Found. Click the Probe Button and ensure a blue light breifly flashes, then try again. If RED flash, then probe off, or needs charge.",
                                "No Probes",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information,
                                MessageBoxDefaultButton.Button1);

                // Setting DialogResult on a modal form closes it with that result.
                DialogResult = DialogResult.Cancel;
                return;
            }

            // A lone match is accepted without user input; the method still goes on to fill the
            // list below.
            if (bluetoothDeviceInfoList.Count == 1) {
                //select the 1st one regardless 
                SelectedProbe = bluetoothDeviceInfoList[0];
                DialogResult = DialogResult.OK;

                MessageBox.Show("Probe " + SelectedProbe.DeviceName + " Found and Set", "Probe Success", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
            }

            foreach (BluetoothDeviceInfo info in bluetoothDeviceInfoList) {
                listOfProbes.Items.Add(new BluetoothDeviceInfoVisibilityWrapper(info));
            }

            label1.Visible = false;
            listOfProbes.Visible = true;
            listLabel.Visible = true;
            SelectButton.Visible = true;

            SelectButton.Left = listLabel.Left = this.Width / 10;
            SelectButton.Width = listOfProbes.Width = listLabel.Width = 4 * this.Width / 5;

            // Leaves 50 pixels under the list for the button, which sits 45 pixels above the
            // bottom.
            listOfProbes.Height = this.Height - listOfProbes.Top - 50;
            // Replaces the list width that was set two lines above.
            listOfProbes.Width = this.Width - 10 - listOfProbes.Left;


            SelectButton.Top = this.Height - 45;
            SelectButton.Enabled = true;
        }

        /// <summary>
        /// Holds a device so the list box shows a display name, and can be turned back into the
        /// device on selection.
        /// </summary>
        private sealed class BluetoothDeviceInfoVisibilityWrapper {
            private readonly BluetoothDeviceInfo info;

            internal BluetoothDeviceInfoVisibilityWrapper(BluetoothDeviceInfo value) {
                info = value;
            }

            public override string ToString() {
                // "BlueTherm One" is shown as "BlueTherm™ One".
                return info.DeviceName.Replace("BlueTherm", "BlueTherm™").Replace("TORLANOR S", "BlueTherm™ S");
            }

            public override bool Equals(object obj) {
                // Compares the wrapped device with obj itself, not with another wrapper's device.
                return info.Equals(obj);
            }

            public override int GetHashCode() {
                return info.GetHashCode();
            }

            public static implicit operator BluetoothDeviceInfo(BluetoothDeviceInfoVisibilityWrapper value) {
                return value.info;
            }
        }


        private void DiscoveryTimerTick(object sender, EventArgs e) {
            if (progressBar1.InvokeRequired) {
                progressBar1.Invoke(new Action<object, EventArgs>(DiscoveryTimerTick), sender, e);
                return;
            }

            int val = progressBar1.Value;

            // Stops at Maximum, because a Value above it makes ProgressBar throw.
            if (val < progressBar1.Maximum) {
                progressBar1.Value++;
            }
        }

        private void SelectButtonClick(object sender, EventArgs e) {
            // With nothing selected, the click does nothing and the dialog stays open.
            if ((listOfProbes.SelectedItem != null) && (listOfProbes.SelectedItem is BluetoothDeviceInfoVisibilityWrapper)) {
                // The implicit operator turns the wrapper back into its BluetoothDeviceInfo.
                SelectedProbe = (BluetoothDeviceInfoVisibilityWrapper) listOfProbes.SelectedItem;
                DialogResult = DialogResult.OK;
            }
      
        }
    }
}
