/*
 * Builds and runs a form for entering a new location: a parent location, a name, health and safety
 * text, a type and a risk rating from 1 to 5. The constructor lays out the designer controls and
 * then adds the data items to a scrolling list panel. Save runs only if an item is dirty and every
 * item validates. It copies the values into a LocationModel, saves it, and stores the chosen
 * parent in SettingsData. The next AddLocation form reads that stored parent back as its default.
 */
namespace com.ralletro.sw.elmelin.app
{
  using System;
  using System.Collections.Generic;
  using System.Drawing;
  using System.Windows.Forms;

  using com.ralletro.sw.elmelin.app.Code;
  using com.ralletro.sw.elmelin.app.Controls;
  using com.ralletro.sw.elmelin.app.Extentions;
  using com.ralletro.sw.elmelin.app.UserControls.SingleDataItems;
  using com.ralletro.sw.elmelin.data;
  using com.ralletro.sw.elmelin.app.Models;

  /// <summary>
  /// Class for displaying the Add Location screen.
  /// </summary>
  public partial class AddLocation : QuateVoForm
  {
    #region FIELDS

    /// <summary>
    /// define the minimum item height
    /// </summary>
    private const int MIN_ITEM_HEIGHT = 38;

    /// <summary>
    /// Instance of the LocationModel class
    /// </summary>
    private LocationModel _location = new LocationModel();

    /// <summary>
    /// Both buttons are created by SetupScreen on the inherited FormMenu, not by the designer code,
    /// and ResetText relies on them existing.
    /// </summary>
    private System.Windows.Forms.Button btnSave;
    private System.Windows.Forms.Button btnCancel;
    private AssetLocation _ctrlParentLocation;
    private FreeTextDataItem _ctrlName;
    private FreeTextDataItem _ctrlHAndS;
    private FreeTextDataItem _ctrlLocationType;
    private SelectDataItem _ctrlRiskRating;
    private System.ComponentModel.IContainer components;
    private ListPanel lpDataItems;
    private VScrollBar vScrollBar1;
    private MainMenu mainMenu1;
    #endregion

    #region CONSTRUCTORS
    /// <summary>
    /// Constructos of the class
    /// </summary>
    public AddLocation()
    {
      // SetupScreen must run after InitializeComponent, because it reads lpDataItems.Width and
      // adds items to that panel.
      InitializeComponent();
      SetupScreen();
    }
    #endregion

    #region EVENTS

    /// <summary>
    /// Cancel button clicked
    /// </summary>
    private void btnCancel_Click( object sender, EventArgs e )
    {
      this.Close();
    }

    /// <summary>
    /// Save button clicked
    /// </summary>
    private void btnSave_Click( object sender, EventArgs e )
    {
      this.Save();
    }

    /// <summary>
    /// VScroll bar value changed
    /// </summary>
    //---------------------------------------------------------------
    private void vScrollBar1_ValueChanged( object sender, System.EventArgs e )
    //---------------------------------------------------------------
    {
      // Keeps the panel's content offset in step with the scroll bar, whose range UpdateScrollBar
      // sets from the panel's total height.
      this.lpDataItems.SetVerticalScrollPosition( vScrollBar1.Value );
    }

    #endregion

    #region METHODS

    /// <summary>
    /// Perform intitial screen setup
    /// </summary>
    private void SetupScreen()
    {
      // This size is used only for the parent location item. The other items get MIN_ITEM_HEIGHT
      // scaled by DPISizeFactor, so a factor of 2 gives 76.
      Size sz = new Size(this.lpDataItems.Width, MIN_ITEM_HEIGHT);

      // The numbers passed to AddButton are the buttons' positions among the right-docked menu
      // buttons.
      this.btnSave = this.FormMenu.AddButton( this.GetLocalisedText( "Standard_Save" ), DockStyle.Right, 1);
      this.btnSave.Click += new EventHandler( this.btnSave_Click );
      this.btnCancel = this.FormMenu.AddButton( this.GetLocalisedText( "Standard_Cancel" ), DockStyle.Right, 2);
      this.btnCancel.Click += new EventHandler( this.btnCancel_Click );

      this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;

      this._ctrlParentLocation = new AssetLocation();
      this._ctrlParentLocation.DataLabel = this.GetLocalisedText( "DataField_Location_ParentLocation" );

      // The parent defaults to 0 unless Save on an earlier form stored a last location ID.
      long parentLocationID = 0;
      if ( SettingsData.Default().DoesLocationIDForNewLocationExist )
      {
        long lastLocationsID = SettingsData.Default().LastLocationIDForNewLocation;
        if ( lastLocationsID != long.MaxValue )
        {
          // A stored long.MaxValue is treated as no usable last location, so the parent stays 0.
          parentLocationID = lastLocationsID;  // Only set this to last Location if it is not 9223372036854775807 as shown in 'issue' screens
        }
      }
      this._ctrlParentLocation.DataValue = parentLocationID.ToString();

      // The item sizes itself from sz, so its own Height is read afterwards when it is added to
      // the panel.
      this._ctrlParentLocation.SetHeight( sz );
      if ( SettingsData.Default().IsLocationUser )
      {
        // The parent location is mandatory only for location users. Otherwise ValidateLocation can
        // pass with the default.
        this._ctrlParentLocation.Required = true;
      }
      this.lpDataItems.AddListItem( this._ctrlParentLocation, this._ctrlParentLocation.Height );

      this._ctrlName = new FreeTextDataItem();
      this._ctrlName.DataLabel = this.GetLocalisedText( "DataField_Location_Name" );
      this._ctrlName.Required = true;
      this._ctrlName.MaxLength = 100;
      // Together with MaxLength, this makes the name fail validation if it is longer than 100
      // characters.
      this._ctrlName.Validation = FreeTextDataItem.ValidationType.Length;
      this.lpDataItems.AddListItem( this._ctrlName, Convert.ToInt32( MIN_ITEM_HEIGHT * DPISizeFactor ));

      this._ctrlHAndS = new FreeTextDataItem();
      this._ctrlHAndS.DataLabel = this.GetLocalisedText( "DataField_Location_HandS" );
      this.lpDataItems.AddListItem( this._ctrlHAndS, Convert.ToInt32( MIN_ITEM_HEIGHT * DPISizeFactor ));

      this._ctrlLocationType = new FreeTextDataItem();
      this._ctrlLocationType.DataLabel = this.GetLocalisedText( "DataField_Location_Type" );
      this.lpDataItems.AddListItem( this._ctrlLocationType, Convert.ToInt32( MIN_ITEM_HEIGHT * DPISizeFactor ));
      
      this._ctrlRiskRating = new SelectDataItem();
      this._ctrlRiskRating.DataLabel = this.GetLocalisedText( "DataField_Location_RiskRating" );
      this._ctrlRiskRating.Items = GetRiskRating();
      // Rating 1 is preselected. IsDirty is cleared afterwards so that this preset alone does not
      // count as an edit in LocationEdited.
      this._ctrlRiskRating.DataValue = "1";
      this._ctrlRiskRating.Required = true;
      this._ctrlRiskRating.IsDirty = false;
      this.lpDataItems.AddListItem( this._ctrlRiskRating, Convert.ToInt32( MIN_ITEM_HEIGHT * DPISizeFactor )); 

      // Runs last, once every item has been added, so that TotalHeight covers all five items.
      this.UpdateScrollBar();
    }

    /// <summary>
    /// Turn text on objects
    /// </summary>
    protected override void ResetText()
    {
      // Get the resource translations
      base.ResetText();

      this.btnSave.Text = this.GetLocalisedText( "Standard_Save" );
      this.btnCancel.Text = this.GetLocalisedText( "Standard_Cancel" );
      // Only the parent location label is re-localised here. The other item labels keep the text
      // set in SetupScreen.
      this._ctrlParentLocation.DataLabel = this.GetLocalisedText( "DataField_Location_ParentLocation" );
    }

    /// <summary>
    /// Save the current location
    /// </summary>
    private void Save()
    {
      string validationMessage = string.Empty;

      // If nothing is dirty, Save does nothing at all: the form stays open and no message is
      // shown.
      if ( this.LocationEdited() )
      {
        if ( this.ValidateLocation(out validationMessage) )
        {    
          this._location.HealthAndSafetyRisks = this._ctrlHAndS.DataValue;
          this._location.LocationName = this._ctrlName.DataValue;
          this._location.LocationType = this._ctrlLocationType.DataValue;
          // The item values are strings, so they are converted here. Rating "3" becomes 3, and a
          // parent of "0" becomes 0.
          this._location.ParentId = Convert.ToInt64(this._ctrlParentLocation.DataValue);
          this._location.RiskRating = Convert.ToInt32(this._ctrlRiskRating.DataValue);
          SettingsData.Default().DoesLocationIDForNewLocationExist = true;
          // Remembers this parent so that the next AddLocation form starts with it, as set up in
          // SetupScreen.
          SettingsData.Default().LastLocationIDForNewLocation = Convert.ToInt64(this._ctrlParentLocation.DataValue);
          this._location.Save();
          this.Close();
        }
        else
        {
          // validationMessage holds the message from the first item that failed.
          this.ShowMessage( this.GetLocalisedText( "Standard_ValidationFail" ), validationMessage );
        }
      }
    }

    /// <summary>
    /// Determine if the location has been edited
    /// </summary>
    private bool LocationEdited()
    {
      bool edited = false;

      // The foreach casts every control in the panel to DataItem. A control of any other type
      // would throw InvalidCastException.
      foreach ( DataItem di in this.lpDataItems.Controls )
      {
        if ( di.IsDirty == true )
        {
          edited = true;
          break;
        }
      }

      return edited;
    }

    /// <summary>
    /// Validate the current location
    /// </summary>
    private bool ValidateLocation(out string validationMessage)
    {
      bool valid = true;
      validationMessage = string.Empty;

      // Validation stops at the first failing item, so only one problem is reported at a time, in
      // the order the items were added.
      foreach (DataItem di in this.lpDataItems.Controls)
      {
        if (!di.Validate(out validationMessage))
        {
          valid = false;
          break;
        }
      }

      return valid;
    }

    /// <summary>
    /// Update the scroll bar
    /// </summary>
    private void UpdateScrollBar()
    {
      this.vScrollBar1.Maximum = this.lpDataItems.TotalHeight();
      // Resetting Value to 0 raises ValueChanged if the value changed, which scrolls the panel
      // back to the top.
      this.vScrollBar1.Value = 0;
    }

    /// <summary>
    /// Build possible risk rating
    /// </summary>
    private List<ComboItem> GetRiskRating()
    {
      List<ComboItem> items = new List<ComboItem>();
      // Name and Value are the same digit. Save parses the selected Value with Convert.ToInt32, so
      // every value here must be an integer string.
      items.Add( new ComboItem() { Name = "1", Value = "1" } );
      items.Add( new ComboItem() { Name = "2", Value = "2" } );
      items.Add( new ComboItem() { Name = "3", Value = "3" } );
      items.Add( new ComboItem() { Name = "4", Value = "4" } );
      items.Add( new ComboItem() { Name = "5", Value = "5" } );
      return items;
    }

    /// <summary>
    /// Display the prompt shown when sync is not available
    /// </summary>
    protected override void DisplaySyncScreenPrompt()
    {
      this.ShowMessage(
        this.GetLocalisedText( "NotSyncButton_Title" ),
        string.Format( this.GetLocalisedText( "NotSyncButton_Message" )) );
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      // Components are disposed only on an explicit Dispose call and only when the container
      // exists. The base form's own cleanup still runs in every case.
      if ( disposing && ( components != null ))
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    #endregion

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.lpDataItems = new ListPanel();
      this.vScrollBar1 = new VScrollBar();
      this.mainMenu1 = new System.Windows.Forms.MainMenu();
      this.SuspendLayout();
      //
      // lpDataItems
      //
      this.lpDataItems.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lpDataItems.ItemHeight = 50;
      this.lpDataItems.Location = new System.Drawing.Point( 0, 30 );
      this.lpDataItems.Name = "lpDataItems";
      this.lpDataItems.Size = new System.Drawing.Size( 205, 238 );
      //
      // vScrollBar1
      //
      this.vScrollBar1.Dock = System.Windows.Forms.DockStyle.Right;
      this.vScrollBar1.LargeChange = 50;
      this.vScrollBar1.Location = new System.Drawing.Point( 205, 30 );
      this.vScrollBar1.Name = "vScrollBar1";
      this.vScrollBar1.Size = new System.Drawing.Size( 35, 238 );
      this.vScrollBar1.SmallChange = 20;
      this.vScrollBar1.TabIndex = 2;
      this.vScrollBar1.ValueChanged += new System.EventHandler( this.vScrollBar1_ValueChanged );
      //
      // AddLocation
      //
      this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.AutoScroll = true;
      this.ClientSize = new System.Drawing.Size( 240, 268 );
      this.ControlBox = false;
      this.Controls.Add( this.lpDataItems );
      this.Controls.Add( this.vScrollBar1 );
      this.Menu = this.mainMenu1;
      this.Name = "AddLocation";
      this.Text = QuateVoForm.APP_NAME;
      this.Controls.SetChildIndex( this.vScrollBar1, 0 );
      this.Controls.SetChildIndex( this.lpDataItems, 0 );
      this.ResumeLayout( false );

    }
    #endregion
  }
}
