namespace com.ralletro.sw.elmelin.app.UserControls
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Linq;
	using System.Windows.Forms;
	using com.ralletro.sw.elmelin.app.Code;
	using com.ralletro.sw.elmelin.app.Controls;
	using com.ralletro.sw.elmelin.app.Models;
	using com.ralletro.sw.elmelin.app.UserControls.SingleDataItems;

	/// <summary>
	/// One asset is held at a time. Save writes back to the asset given to the last Populate call.
	/// </summary>
	public class AssetAttributes : QuateVoUserControl
	{
#region Fields (5)

		/// <summary>
		/// Default minimum ItemHeight for the items
		/// </summary>
		private const int MIN_ITEM_HEIGHT = 38;

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Reference to the asset that is in context here
		/// </summary>
		private Asset _asset;

		/// <summary>
		/// The List Panel holding the controls
		/// </summary>
		private ListPanel lpAssetAttr;

		/// <summary>
		/// Scrolls the list panel
		/// </summary>
		private VScrollBar vScrollBar1;

#endregion Fields

#region Constructors (1)

		/// <summary>
		/// Default Contructor
		/// </summary>
		public AssetAttributes()
		{
			this.InitializeComponent();
		}

#endregion Constructors

#region Methods (10)

		/// <summary>
		/// Show the Attributes
		/// </summary>
		public void Populate(Asset asset)
		{
			// Populate only adds items and never clears the panel, so calling it twice on the same
			// control lists the attributes twice.
			this._asset = asset;

			foreach (var attr in asset.Attributes)
			{
				// Attribute types other than these two add no item, so they can never be edited or
				// saved.
				switch (attr.AttributeType)
				{
					case "SimpleAssetAttributeDefnition":
						// The date format is only added to the label text. TextType still goes
						// through unchanged so the item gets Date validation.
						if (attr.TextType == "DATE")
							this.AddSimpleAttribute(attr.DefinitionId, attr.Name + " dd/mm/yyyy", attr.TextType, attr.AttributeValue);
						else
							this.AddSimpleAttribute(attr.DefinitionId, attr.Name, attr.TextType, attr.AttributeValue);
						break;

					case "OptionGroupAssetAttributeDef":
						this.AddFixedChoiceAttribute(attr.DefinitionId, attr.Name, attr.Options, attr.AttributeValue);
						break;
				}
			}

			// set the scrollbar maximum
			this.UpdateScrollBar();
		}

		/// <summary>
		/// Update the values into the collection
		/// </summary>
		public bool Save(out string validationMessage)
		{
			var ret = false;
			validationMessage = string.Empty;

			// With nothing edited, Save reports success without validating, and the message stays
			// empty.
			if (this.AssetEdited())
			{
				if (this.ValidateAsset(out validationMessage))
				{
					foreach (DataItem item in this.lpAssetAttr.Controls)
					{
						if (item.IsDirty)
						{
							// Each dirty item is matched to its attribute by RefId, which was set
							// from DefinitionId when the item was added. First throws if no
							// attribute has that id, so ids must stay unique and unchanged between
							// Populate and Save.
							AssetAttr attr = this._asset.Attributes.First(a => (a.DefinitionId == item.RefId));
							attr.AttributeValue = item.DataValue;
							attr.IsDirty = true;
						}
					}

					ret = true;
				}
			}
			else
				ret = true;

			return ret;
		}

		/// <summary>
		/// Cleaning after myself
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
				this.components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.lpAssetAttr = new com.ralletro.sw.elmelin.app.Controls.ListPanel();
			this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
			this.SuspendLayout();
			// 
			// lpAssetAttr
			// 
			this.lpAssetAttr.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lpAssetAttr.ItemHeight = 50;
			this.lpAssetAttr.Location = new System.Drawing.Point(0, 0);
			this.lpAssetAttr.Name = "lpAssetAttr";
			this.lpAssetAttr.Size = new System.Drawing.Size(115, 150);
			// 
			// vScrollBar1
			// 
			this.vScrollBar1.Dock = System.Windows.Forms.DockStyle.Right;
			this.vScrollBar1.LargeChange = 50;
			this.vScrollBar1.Location = new System.Drawing.Point(115, 0);
			this.vScrollBar1.Name = "vScrollBar1";
			this.vScrollBar1.Size = new System.Drawing.Size(35, 150);
			this.vScrollBar1.SmallChange = 20;
			this.vScrollBar1.TabIndex = 2;
			this.vScrollBar1.ValueChanged += new System.EventHandler(this.vScrollBar1_ValueChanged);
			// 
			// AssetAttributes
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.Controls.Add(this.lpAssetAttr);
			this.Controls.Add(this.vScrollBar1);
			this.Name = "AssetAttributes";
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Check if the Asset data has been edited
		/// </summary>
		/// <returns></returns>
		private bool AssetEdited()
		{
			var ret = false;

			foreach (DataItem item in this.lpAssetAttr.Controls)
			{
				if (item.IsDirty)
				{
					ret = true;
					break;
				}
			}

			return ret;
		}

		/// <summary>
		/// Need to validate each of the controls on the screen when moving away
		/// </summary>
		/// <param name="validationMessage"></param>
		/// <returns></returns>
		private bool ValidateAsset(out string validationMessage)
		{
			var ret = true;
			validationMessage = string.Empty;

			foreach (DataItem item in this.lpAssetAttr.Controls)
			{
				// Validation stops at the first failing item, so the message only describes that
				// one field.
				if (!item.Validate(out validationMessage))
				{
					ret = false;
					break;
				}
			}

			return ret;
		}

		/// <summary>
		/// Update the scrollbar maximum
		/// </summary>
		private void UpdateScrollBar()
		{
			// The maximum is the full height of the list. Value is reset to 0 so that it stays
			// inside the new range.
			this.vScrollBar1.Maximum = this.lpAssetAttr.TotalHeight();
			this.vScrollBar1.Value = 0;
		}

		/// <summary>
		/// Handle value change
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void vScrollBar1_ValueChanged(object sender, EventArgs e)
		{
			this.lpAssetAttr.SetVerticalScrollPosition(this.vScrollBar1.Value);
		}

		/// <summary>
		/// Add a simple data attribute to the Control
		/// </summary>
		/// <param name="dataLabel"></param>
		/// <param name="dataType"></param>
		/// <param name="value"></param>
		private void AddSimpleAttribute(long id, string dataLabel, string dataType, string value)
		{
			var dataItem = new FreeTextDataItem();
			dataItem.DataLabel = dataLabel;
			dataItem.RefId = id;

			switch (dataType)
			{
				case "NUMBER":
					dataItem.Validation = FreeTextDataItem.ValidationType.Number;
					break;
				case "DATE":
					dataItem.Validation = FreeTextDataItem.ValidationType.Date;
					break;
				case "TEXT":
					dataItem.MaxLength = 100;
					dataItem.Validation = FreeTextDataItem.ValidationType.Length;
					break;
				default:
					dataItem.Validation = FreeTextDataItem.ValidationType.None;
					break;
			}
			dataItem.DataValue = value;
			
			// For example, a DPISizeFactor of 2 gives an item height of 76.
			this.lpAssetAttr.AddListItem(dataItem, Convert.ToInt32(MIN_ITEM_HEIGHT * DPISizeFactor));
		}

		/// <summary>
		/// Add a CHoice attribute to the List
		/// </summary>
		/// <param name="id"></param>
		/// <param name="dataLabel"></param>
		/// <param name="values"></param>
		/// <param name="value"></param>
		private void AddFixedChoiceAttribute(long id, string dataLabel, string values, string value)
		{
			var dataItem = new SelectDataItem();

			var items = new List<ComboItem>();
			// Options are split on every comma with no trimming, so an option value containing a
			// comma becomes two choices. Spaces after a comma stay in the name and the value.
			string[] Options = values.Split(',');

			// add Items
			foreach (var option in Options)
				items.Add(new ComboItem() { Name = option, Value = option});

			dataItem.DataLabel = dataLabel;
			dataItem.RefId = id;
			dataItem.Items = items;
			dataItem.DataValue = value;
			// Setting DataValue may mark the item dirty, so the flag is cleared here to keep the
			// initial value from counting as an edit. The free text item gets no such reset.
			dataItem.IsDirty = false;

			this.lpAssetAttr.AddListItem(dataItem, Convert.ToInt32(MIN_ITEM_HEIGHT * DPISizeFactor));
		}

#endregion Methods
	}
}
