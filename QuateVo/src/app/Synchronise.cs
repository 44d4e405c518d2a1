namespace com.ralletro.sw.elmelin.app
{
	using System;
	using System.Data;
	using System.Drawing;
	using System.IO;
	using System.Text;
	using System.Windows.Forms;
	using com.ralletro.sw.elmelin.app.Code;
	using com.ralletro.sw.elmelin.app.Constants;
	using com.ralletro.sw.elmelin.data;
	using com.ralletro.sw.elmelin.gateway;
	using com.ralletro.sw.elmelin.gateway.exceptions;
	using com.ralletro.sw.elmelin.text;
	using com.ralletro.sw.elmelin.app.Extentions;

	/// <summary>
	/// Used to control the synchronisation with the IxroVan Server
	/// </summary>
	public partial class Synchronise : QuateVoForm
	{
		/// <summary>
		/// Register was closed because of not being registered with IxroVan
		/// </summary>
		private const string MESSAGE_REFERENCE_NOT_REGISTERED = "NOT_REGISTERED";

		/// <summary>
		/// Initializes a new instance of the <see cref="Synchronise"/> class.
		/// </summary>
		public Synchronise()
		{
			InitializeComponent();
			SetupScreen();
		}
		

		/// <summary>
		/// Handles the Click event of the btnClose control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Called when the form becomes the active form
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void Synchronise_Activated(object sender, EventArgs e)
		{
			SetupDataBasedControls(false);
		}

		/// <summary>
		/// Handles the Click event of the picOpen control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void picOpen_Click(object sender, EventArgs e)
		{
			pnlLoginContainer.Visible = true;
		}

		/// <summary>
		/// Handles the Click event of the picNewClient control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void picNewClient_Click(object sender, EventArgs e)
		{
			LoadNewClient();
		}

		private void picSync_Click(object sender, EventArgs e)
		{
			Sync();
		}

		private void btnLogin_Click(object sender, EventArgs e)
		{
			Login();
		}

		/// <summary>
		/// Sets up the screen styles etc and labels
		/// </summary>
		private void SetupScreen()
		{			
			btnClose = FormMenu.AddButton(this.GetLocalisedText("Standard_Close"), DockStyle.Right, 0);
			btnClose.Click += btnClose_Click;

			// Colours
			lblClient.BackColor = Colour.PaleBlue;
			lblClientSpacer.BackColor = Colour.PaleBlue;
			lblClientText.BackColor = Colour.PaleBlue;
			lblNewClient.BackColor = Colour.PaleBlue;
			lblNewClientSpacer.BackColor = Colour.PaleBlue;
			lblOpen.BackColor = Colour.PaleBlue;
			lblOpenSpacer.BackColor = Colour.PaleBlue;
			lblPending.BackColor = Colour.PaleBlue;
			lblPendingSpacer.BackColor = Colour.PaleBlue;
			lblPendingText.BackColor = Colour.PaleBlue;
			lblSync.BackColor = Colour.PaleBlue;
			lblSyncSpacer.BackColor = Colour.PaleBlue;
			lblEmail.BackColor = Colour.PaleBlue;
			lblEmailSpacer.BackColor = Colour.PaleBlue;
			lblPasswordSpacer.BackColor = Colour.PaleBlue;
			lblPassword.BackColor = Colour.PaleBlue;
			pnlLoginContainer.BackColor = Colour.PaleBlue;
			
			lblClientDivider.BackColor = Colour.LightGrey;
			lblNewClientDivider.BackColor = Colour.LightGrey;
			lblOpenDivider.BackColor = Colour.LightGrey;
			lblPendingDivder.BackColor = Colour.LightGrey;
			lblSyncDivider.BackColor = Colour.LightGrey;
			lblEmailDivider.BackColor = Colour.LightGrey;
			lblPasswordDivider.BackColor = Colour.LightGrey;
			lblLoginDivider.BackColor = Colour.LightGrey;

			pnlSync.BackColor = Colour.PaleBlue;
			
			// Set the panels depending on number of clients
			SetupDataBasedControls(false);

			ResetText();
			AutoScaleDimensions = new SizeF(96F, 96F);
			AutoScaleMode = AutoScaleMode.Dpi;
		}

		/// <summary>
		/// Resets the text.
		/// </summary>
		protected override void ResetText()
		{
			base.ResetText();

			btnClose.Text = this.GetLocalisedText("Standard_Close");

			btnLogin.Text = this.GetLocalisedText("Synchronise_btnLogin");
			lblClient.Text = this.GetLocalisedText("Synchronise_lblClient");
			lblPending.Text = this.GetLocalisedText("Synchronise_lblPending");
			lblOpen.Text = this.GetLocalisedText("Synchronise_lblOpen");
			lblSync.Text = this.GetLocalisedText("Synchronise_lblSync");
			lblNewClient.Text = this.GetLocalisedText("Synchronise_lblNewClient");
			lblEmail.Text = this.GetLocalisedText("Standard_Email");
			lblPassword.Text = this.GetLocalisedText("Standard_Password");
			
			SetupUploadPendingText();
		}

		/// <summary>
		/// Process the response from a message form
		/// </summary>
		/// <param name="reference">The reference.</param>
		public override void MessageClosed(object reference)
		{
			if ((reference != null) && (reference.ToString() == MESSAGE_REFERENCE_NOT_REGISTERED))
			{
				OpenRegistrationForm();				
			}
		}

		/// <summary>
		/// Sets up the text showing whether changes are waiting to be uploaded
		/// </summary>
		private void SetupUploadPendingText()
		{
			if(SavedDataAccessBase.Exists() == true)
			{
				this.lblPendingText.Text = this.GetLocalisedText("Synchronise_lblPendingText_Pending");
			}
			else
			{
				this.lblPendingText.Text = this.GetLocalisedText("Synchronise_lblPendingText_NotPending");	
			}
		}

		/// <summary>
		/// Setups the data based controls.
		/// </summary>
		/// <param name="fromSync">if set to <c>true</c> [from sync].</param>
		private void SetupDataBasedControls(bool fromSync)
		{
			if (ApplicationData.Exists() == true)
			{
				// Grab the number of clients
				ClientData clientData = new ClientData();
				
				if (clientData.ClientCount() != 1)
				{
					this.pnlOpen.Visible = false;
					this.pnlSync.Visible = true;
					this.lblClientText.Text = string.Empty;
				}
				else
				{
					this.pnlOpen.Visible = true;
					this.pnlSync.Visible = true;
					this.lblClientText.Text = clientData.GetClientName();

					PopulateLastLoggedIn();
				}

				PopulateClientList();
			}
			else
			{
				this.pnlOpen.Visible = false;
				this.pnlSync.Visible = false;
				this.lblClientText.Text = string.Empty;
			}

			if (txtEmail.Text.Length == 0)
			{
				txtEmail.Text = FormHelper.EmailAddress;
			}

			this.txtPassword.Text = string.Empty;
			pnlLoginContainer.Visible = false;

			// If we are not syncing at the time over ride the upload text
			if (fromSync == false)
			{
				SetupUploadPendingText();
			}
		}

		/// <summary>
		/// Gets all the clients and assigns them to the combobox
		/// </summary>
		private void PopulateClientList()
		{
			ClientData clientData = new ClientData();
			this.cboClients.Items.Clear();
			cboClients.ValueMember = "id";
			cboClients.DisplayMember = "name";
			cboClients.SelectionLength = 400;
			
			using(IDataReader dr = clientData.GetClients())
			{	
				while (dr.Read())
				{
					this.cboClients.Items.Add(new ComboItem() {Value = (dr["id"]).ToString(), Name = (dr["name"]).ToString()});
				}
				dr.Close();

				GC.Collect();
			}

			// Data without any client leaves the list empty, with nothing to select.
			if (cboClients.Items.Count > 0)
				cboClients.SelectedIndex = 0;
		}

		/// <summary>
		/// Loads the new client from the IxroVan Server
		/// </summary>
		private void LoadNewClient()
		{
			try
			{
				// Delete the downloaded data file if it already exists However we want it not to bomb if its locked
				if (File.Exists("\\downloadeddata.zip"))
				{
					File.Delete("\\downloadeddata.zip");
				}
			}
			catch (Exception)
			{
				
			}

			try
			{			
				Cursor.Current = Cursors.WaitCursor;

				if (Connection.IsConnected() == "Synchronise_Sync_InternetConnectionFound")
				{
						this.UpdateStatus("Synchronise_Sync_InternetConnectionFound", true);
				}
				else
				{
					this.UpdateStatus("Synchronise_Sync_NoInternetConnectionFound", true);
				}

				Logger.Log(Logger.LogLevel.Debug, "Load New Client IsConnected = True", "Sucessfully connected to the IxroVan Server");

				// Upload asset data changes to a temp file which the server will move once
				// the data has been inserted into the database
				this.UpdateStatus("Synchronise_Sync_Uploading", true);

				this.UploadChanges();

				Logger.Log(Logger.LogLevel.Debug, "Load New Client - Changed Uploaded", "Sucessfully Uploaded changes");
				
				this.UpdateStatus("Synchronise_Sync_gettinfResponse", true);
								
				IxroVan ixroVan = new IxroVan(SettingsData.Default().UseSSL);
				
				ixroVan.Sync(FormHelper.HandheldId);
			
				// Get the database that the server has created and replace it with the current one.
				// This should also have the result types that are described in the User data including
				// result types that have been created from the Web site.
				
				this.UpdateStatus("Synchronise_Sync_SavingData", true);

				ApplicationData.SaveNewDatabase();

				// Setup the controls according to the new data
				this.SetupDataBasedControls(true);

				this.UpdateStatus("Synchronise_Sync_Complete", true);
			}
			catch (HandsetNotRegisteredException)
			{
				Logger.Log(Logger.LogLevel.Warn, "Handset is not registered");
				this.ProcessNotRegistered();
			}
			catch (UploadException uploadEx)
			{
				this.UpdateStatus(this.GetLocalisedText("Synchronise_SyncFailed") + uploadEx.Message, false);
				Logger.Log(Logger.LogLevel.Debug, string.Format("Server returned upload message - {0}", uploadEx.Message));
				this.ShowMessage(this.GetLocalisedText("Synchronise_SyncFailed"), uploadEx.Message);
			}
			catch (SynchronisationException syncEx)
			{
				this.UpdateStatus(this.GetLocalisedText("Synchronise_SyncFailed") + syncEx.Message, false);
				Logger.Log(Logger.LogLevel.Debug, string.Format("Server returned registration message - {0}", syncEx.Message));
				this.ShowMessage(this.GetLocalisedText("Synchronise_SyncFailed"), syncEx.Message);
			}
			catch (GatewayException connEx)
			{
				Logger.Log(Logger.LogLevel.Debug, string.Format("Connection Error - {0}", connEx.Message));
				Logger.Log(connEx);
				this.UpdateStatus(this.GetLocalisedText("Synchronise_SyncFailed") + connEx.Message, false);
				this.ShowMessage(this.GetLocalisedText("Synchronise_SyncFailed"), this.GetLocalisedText("Standard_Connection_Error"));
			}
			catch (Exception toEx)
			{
				Logger.Log(Logger.LogLevel.Debug, string.Format("Unknown Error - {0}", toEx.Message));
				Logger.Log(toEx);
				this.UpdateStatus(this.GetLocalisedText("Synchronise_SyncFailed") + toEx.Message, false);
				this.ShowMessage(this.GetLocalisedText("Synchronise_SyncFailed"), this.GetLocalisedText("Standard_GenericError"));
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Updates the status message
		/// </summary>
		/// <param name="statusMessage">The status message.</param>
		/// <param name="translate">if set to <c>true</c> [translate].</param>
		private void UpdateStatus(string statusMessage, bool translate)
		{
			string body = string.Empty;

			if (translate == true)
			{
				body = this.GetLocalisedText(statusMessage);
			}
			else
			{
				body = statusMessage;
			}

			this.lblPendingText.Text = body;
			this.lblPendingText.Refresh();
		}

		/// <summary>
		/// Syncs this instance.
		/// </summary>
		private void Sync()
		{ 
			try
			{
				// Delete the downloaded data file if it already exists, as Load New Client does
				if (File.Exists("\\downloadeddata.zip"))
				{
					File.Delete("\\downloadeddata.zip");
				}
			}
			catch (Exception)
			{

			}

			try
			{
				this.UpdateStatus(Connection.IsConnected(), true);
				
				Cursor.Current = Cursors.WaitCursor;

				// Upload asset data changes to a temp file which the server will move once the
				// data has been inserted into the database
				this.UploadChanges();

				// Create a soap instance and get the data.
				long clientId = Convert.ToInt64(((ComboItem)cboClients.SelectedItem).Value);
				
				IxroVan ixroVan = new IxroVan(SettingsData.Default().UseSSL);

				Logger.Log(Logger.LogLevel.Debug, "Synchronising: DevID: ", FormHelper.HandheldId);
				this.UpdateStatus("Synchronise_Sync_DownloadingData", true);

				ixroVan.Sync(FormHelper.HandheldId, clientId);
				
				// Get the database that the server has created and replace it with the current one.
				// This should also have the result types that are described in the User data including
				// result types that have been created from the Web site.
				
				this.UpdateStatus("Synchronise_Sync_SavingData", true);

				ApplicationData.SaveNewDatabase();				
				
				// Setup the controls according to the new data
				this.SetupDataBasedControls(true);

				this.UpdateStatus("Synchronise_Sync_Complete", true);
			}
			catch (HandsetNotRegisteredException)
			{
				this.UpdateStatus("Synchronise_NotReg_Body", true);
				Logger.Log(Logger.LogLevel.Warn, "Handset is not registered");
				this.ProcessNotRegistered();
			}
			catch (UploadException uploadEx)
			{
				string message = string.Format("Server returned upload message - {0}", uploadEx.Message);
				Logger.Log(Logger.LogLevel.Debug, message);
				this.ShowMessage(this.GetLocalisedText("Synchronise_SyncFailed"), uploadEx.Message);
				this.UpdateStatus(message, false);
			}
			catch (SynchronisationException syncEx)
			{
				string message = string.Format("Server returned Synchronisation message - {0}", syncEx.Message);
				Logger.Log(Logger.LogLevel.Debug, message);
				this.ShowMessage(this.GetLocalisedText("Synchronise_SyncFailed"), syncEx.Message);
				this.UpdateStatus(message, false);
			}
			catch (GatewayException connEx)
			{
				string message = string.Format("Connection Error - {0}", connEx.Message);
				Logger.Log(Logger.LogLevel.Debug, string.Format("Connection Error - {0}", connEx.Message));
				Logger.Log(connEx);
				this.ShowMessage(this.GetLocalisedText("Synchronise_SyncFailed"), this.GetLocalisedText("Standard_Connection_Error"));
				this.UpdateStatus(message, false);
			}
			catch (System.Net.WebException webEx)
			{
				string message = string.Format("Connection Error - {0}", webEx.Message);
				this.ShowMessage(this.GetLocalisedText("Synchronise_SyncFailed"), this.GetLocalisedText("Standard_Connection_Error"));
				this.UpdateStatus(message, false);
			}
			catch (Exception toEx)
			{
				string message = string.Format("Connection Error - {0}", toEx.Message);
				Logger.Log(Logger.LogLevel.Debug, string.Format("Unknown Error - {0}", toEx.Message));
				Logger.Log(toEx);
				this.ShowMessage(this.GetLocalisedText("Synchronise_SyncFailed"), this.GetLocalisedText("Standard_GenericError"));
				this.UpdateStatus(message, false);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Create the file to be uploaded through soap
		/// </summary>
		private void UploadChanges()
		{
			// This process will process the data differently according to it's structure.
			// We don't need to put the data into datasets, we are just reading them into a
			// text file and letting the server bring the data in. Any Asset and Location
			// Codes should be created dynamically.
			if (SavedDataAccessBase.Exists() == true)
			{
				ClientData clientData = new ClientData();				
				
				this.UpdateStatus("Synchronise_Sync_PreparingLocationData", true);

				IxroVan ixroVan;

				HandHeldLocation handHeldLocation = new HandHeldLocation();
				int locationsAwaitingSync = handHeldLocation.LocationsAwaitingSync();

				if (locationsAwaitingSync > 0)
				{					
					this.UpdateStatus(string.Format(GlobalTextHelper.GetString("LocationSyncNumber"), locationsAwaitingSync), false);
					new SyncLocationDataAccessBase();
					SyncLocationDataAccessBase.SerialiseLocationDatabase(FormHelper.HandheldId, clientData.GetClientId());
					ixroVan = new IxroVan(SettingsData.Default().UseSSL);

					ixroVan.UploadLocationData();
				}

				HandHeldAsset handHeldAsset = new HandHeldAsset();
				int assetsAwaitingSync = handHeldAsset.AssetsAwaitingSync();
				int assetAttributesAwaitingSync = handHeldAsset.AssetAttributesAwaitingSync();

				if (assetsAwaitingSync > 0 || assetAttributesAwaitingSync > 0)
				{
					this.UpdateStatus(string.Format(GlobalTextHelper.GetString("AssetSyncNumber"), assetsAwaitingSync, assetAttributesAwaitingSync), false);
					new SyncAssetDataAccessBase();
					SyncAssetDataAccessBase.SerialiseAssetDatabase(FormHelper.HandheldId, clientData.GetClientId());
					ixroVan = new IxroVan(SettingsData.Default().UseSSL);

					ixroVan.UploadAssetData();
				}

				// Upload results
				HandHeldResult handHeldResult = new HandHeldResult();
				int resultsAwaitingSync = handHeldResult.ResultsAwaitingSync();

				if (resultsAwaitingSync > 0)
				{
					SyncResultsDataAccessBase syncResultsDataAccess = new SyncResultsDataAccessBase();

					this.UpdateStatus(string.Format(GlobalTextHelper.GetString("ResultTotalSyncNumber"), resultsAwaitingSync), false);

					int remainingResults = resultsAwaitingSync;

					while (remainingResults > 0)
					{
						this.UpdateStatus(string.Format(GlobalTextHelper.GetString("ResultSyncNumber"), DataConfig.RESULTS_TO_SYNC_AT_ONCE, remainingResults), false);
						syncResultsDataAccess.importData();
						SyncResultsDataAccessBase.SerialiseResultDatabase(FormHelper.HandheldId, clientData.GetClientId());
						ixroVan = new IxroVan(SettingsData.Default().UseSSL);
						ixroVan.UploadTestData();
						remainingResults = handHeldResult.ResultsAwaitingSync();
					}
				}

				// Delete the saved data file
				SavedDataAccessBase.Delete();

				this.CheckSyncStatus();
			}
		}

		/// <summary>
		/// Processes the not registered.
		/// </summary>
		private void ProcessNotRegistered()
		{
			this.ShowMessage(this.GetLocalisedText("Synchronise_NotReg_Title"), this.GetLocalisedText("Synchronise_NotReg_Body"), MESSAGE_REFERENCE_NOT_REGISTERED);
		}

		/// <summary>
		/// Opens the registration form.
		/// </summary>
		private void OpenRegistrationForm()
		{
			Register registerForm = FormHelper.OpenForm<Register>();
			registerForm.CloseOnRegister = true;
		}
		
		/// <summary>
		/// Performs the decide logged on method and loads the appropriate override
		/// </summary>
		private void Login()
		{ 
			// Validate the txt boxes
			if (this.ValidateRequired(this.txtEmail, this.GetLocalisedText("Standard_Email")) == true)
			{
				if (this.ValidateRequired(this.txtPassword, this.GetLocalisedText("Standard_Password")) == true)
				{ 
					// Check if the username and hashed password exits in the database
					UserData userData = new UserData();
					DataRow rowUser = userData.GetUser(txtEmail.Text);

					if ((rowUser != null) && (this.VerifyMd5Hash(txtPassword.Text, DataAccessBase.DataString(rowUser["password"])) == true))
					{
						if (userData.IsUserReadOnly(DataAccessBase.DataInt(rowUser["userid"])) == false)
						{
							ClientData clientData = new ClientData();
							var settingsData = SettingsData.Default();

							settingsData.assetAdditionAllowed = clientData.isAssetAdditionAllowed();
							settingsData.documentUploadAllowed = clientData.isDocumentAdditionAllowed();
							settingsData.lastLoggedInUser = txtEmail.Text;
							settingsData.ScheduleInUse = false;
							FormHelper.EmailAddress = txtEmail.Text;
							FormHelper.ClientId = clientData.GetClientId();

							FormHelper.UserId = DataAccessBase.DataInt(rowUser["userid"]);

							// Check the asset and location ids are still valid
							long assetDefaultTypeID = settingsData.LastAssetTypeID;
							AssetData assetData = new AssetData();

							if (assetDefaultTypeID != long.MaxValue)
							{
								settingsData.DoesAssetTypeExist = assetData.DoesAssetTypeExist(assetDefaultTypeID);
							}
							else
							{
								settingsData.DoesAssetTypeExist = false;
							}

							long locationDefaultIDAssetScan = settingsData.LastLocationIDForAsset;

							if (locationDefaultIDAssetScan != long.MaxValue)
							{
								settingsData.DoesLocationIDForAssetExist = assetData.DoesLocationExist(locationDefaultIDAssetScan);
							}
							else
							{
								settingsData.DoesLocationIDForAssetExist = false;
							}

							long locationDefaultIDNewLocationScan = settingsData.LastLocationIDForNewLocation;

							if (locationDefaultIDNewLocationScan != long.MaxValue)
							{
								settingsData.DoesLocationIDForNewLocationExist = assetData.DoesLocationExist(locationDefaultIDNewLocationScan);
							}
							else
							{
								settingsData.DoesLocationIDForNewLocationExist = false;
							}

							if (userData.HasLocationFilter(FormHelper.UserId))
							{
								settingsData.IsLocationUser = true;

								// Get and set the location filter for the user.
								LocationData locationData = new LocationData();

								locationData.SetLocationFilter(FormHelper.UserId);
							}
							else
							{
								settingsData.IsLocationUser = false;
							}

							this.OpenDatabase(true);
						}
						else
						{
							this.ShowMessage(this.GetLocalisedText("Synchronise_ROLogon_Title"), this.GetLocalisedText("Synchronise_ROLogon_Body"));
						}						
					}
					else
					{
						this.ShowMessage(this.GetLocalisedText("Synchronise_InvaildLogon_Title"), this.GetLocalisedText("Synchronise_InvaildLogon_Body"));
					}
				}
			}
		}

		/// <summary>
		/// Load the last person to log into the device.
		/// </summary>
		private void PopulateLastLoggedIn()
		{
			string lastUser = SettingsData.Default().lastLoggedInUser;
			
			if (lastUser != "")
			{
				UserData userData = new UserData();
				using (IDataReader dr = userData.GetUsers())
				{
					while (dr.Read())
					{
						if (((dr["username"]).ToString().ToLower() == lastUser.ToLower()))
						{
							txtEmail.Text = lastUser;
						}
					}
					dr.Close();

					GC.Collect();
				}
			}
		}

		/// <summary>
		/// Opens the database.
		/// </summary>
		/// <param name="fromLoginScreen">if set to <c>true</c> [from login screen].</param>
		private void OpenDatabase(bool fromLoginScreen)
		{
			// Set the limit by location id
			if (!fromLoginScreen && SettingsData.Default().IsLocationUser)
			{	
				LocationData locationData = new LocationData();

				locationData.SetLocationFilter(FormHelper.UserId);
			}
			
			//Open the initial form
			FormHelper.OpenForm<ScanAsset>();
		}

		/// <summary>
		/// Verifies the md5 hash.
		/// </summary>
		/// <param name="input">The input.</param>
		/// <param name="hash">The hash.</param>
		/// <returns></returns>
		private bool VerifyMd5Hash(string input, string hash)
		{
			// Hash the input. 
			string hashOfInput = this.GetMd5Hash(input);

			// Create a StringComparer an compare the hashes.
			StringComparer comparer = StringComparer.OrdinalIgnoreCase;

			if (comparer.Compare(hashOfInput, hash) == 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Gets the md5 hash.
		/// </summary>
		/// <param name="input">The input.</param>
		/// <returns></returns>
		private string GetMd5Hash(string input)
		{
			// Create a new instance of the MD5 object.
			System.Security.Cryptography.MD5 md5Hasher = System.Security.Cryptography.MD5.Create();

			// Convert the input string to a byte array and compute the hash.
			byte[] data = md5Hasher.ComputeHash(System.Text.Encoding.Default.GetBytes(input));

			// Create a new Stringbuilder to collect the bytes and create a string.
			StringBuilder sBuilder = new StringBuilder();

			// Loop through each byte of the hashed data and format each one as a hexadecimal string.
			for (int i = 0; i < data.Length; i++)
			{
				sBuilder.Append(data[i].ToString("x2"));
			}

			// Return the hexadecimal string.
			return sBuilder.ToString();
		}

		/// <summary>
		/// Shows the handheld id.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void button1_Click(object sender, EventArgs e)
		{
			MessageBox.Show(FormHelper.HandheldId);
		}

		/// <summary>
		/// Handles the Click event of the speechIcon control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void speechIcon_Click(object sender, EventArgs e)
		{
			MessageBox.Show(this.lblPendingText.Text);
		}
	}

}
