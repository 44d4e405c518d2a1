/*
 * Shows one asset as a row of labels and raises SelectAsset with the stored AssetId when its
 * picture is clicked. AssetId is held in a plain property and never displayed. The text properties
 * read and write the labels directly.
 */
using System;
using System.Windows.Forms;
using com.ralletro.sw.elmelin.app.Constants;

namespace com.ralletro.sw.elmelin.app.UserControls {
	public partial class SingleAsset : UserControl {

		public class SelectAssetEventArgs : EventArgs {
			public long AssetId { get; set; }
		}

		public event EventHandler<SelectAssetEventArgs> SelectAsset;

		protected void OnSelectAsset(SelectAssetEventArgs e) {
			// With no subscribers, the click is ignored.
			if(SelectAsset == null) return;
			SelectAsset(this, e);
		}

		public long AssetId { get; set; }

		public string AssetLocation {
			get { return lblLocation.Text; }
			set { lblLocation.Text = value; }
		}

		public string AssetName {
			get { return lblAssetName.Text; }
			set { lblAssetName.Text = value; }
		}

		public string Barcode {
			get { return lblBarcode.Text; }
			set { lblBarcode.Text = value; }
		}

		public string AssetType {
			get { return lblAssetType.Text; }
			set { lblAssetType.Text = value; }
		}

		public SingleAsset() {
			// SetupColours must come after this call, because it colours the controls that
			// InitializeComponent creates.
			InitializeComponent();
			SetupColours();
		}

		private void picComplete_Click(object sender, EventArgs e) {
			OnSelectAsset(new SelectAssetEventArgs() { AssetId = this.AssetId });
		}

		/// <summary>
		/// Replaces the designer's transparent backgrounds with pale blue and colours the one-pixel
		/// divider light grey.
		/// </summary>
		private void SetupColours() {
			this.lblLocation.BackColor = Colour.PaleBlue;
			this.lblBarcode.BackColor = Colour.PaleBlue;
			this.lblAssetName.BackColor = Colour.PaleBlue;
			this.lblAssetType.BackColor = Colour.PaleBlue;
			this.picComplete.BackColor = Colour.PaleBlue;
			this.pnlButtons.BackColor = Colour.PaleBlue;
			this.pnlButtons.BackColor = Colour.PaleBlue;
			this.panel1.BackColor = Colour.PaleBlue;
			this.lblDivider.BackColor = Colour.LightGrey;
		}
	}
}
