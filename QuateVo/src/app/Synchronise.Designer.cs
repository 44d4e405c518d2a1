namespace com.ralletro.sw.elmelin.app
{
	partial class Synchronise
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Synchronise));
			this.pnlClient = new System.Windows.Forms.Panel();
			this.lblClientText = new System.Windows.Forms.Label();
			this.lblClient = new System.Windows.Forms.Label();
			this.lblClientSpacer = new System.Windows.Forms.Label();
			this.lblClientDivider = new System.Windows.Forms.Label();
			this.pnlPending = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblPendingText = new System.Windows.Forms.Label();
			this.speechIcon = new System.Windows.Forms.PictureBox();
			this.lblPending = new System.Windows.Forms.Label();
			this.lblPendingSpacer = new System.Windows.Forms.Label();
			this.lblPendingDivder = new System.Windows.Forms.Label();
			this.pnlNewClient = new System.Windows.Forms.Panel();
			this.lblNewClient = new System.Windows.Forms.Label();
			this.lblNewClientSpacer = new System.Windows.Forms.Label();
			this.picNewClient = new System.Windows.Forms.PictureBox();
			this.lblNewClientDivider = new System.Windows.Forms.Label();
			this.pnlSync = new System.Windows.Forms.Panel();
			this.cboClients = new System.Windows.Forms.ComboBox();
			this.lblSync = new System.Windows.Forms.Label();
			this.lblSyncSpacer = new System.Windows.Forms.Label();
			this.picSync = new System.Windows.Forms.PictureBox();
			this.lblSyncDivider = new System.Windows.Forms.Label();
			this.pnlOpen = new System.Windows.Forms.Panel();
			this.lblOpen = new System.Windows.Forms.Label();
			this.lblOpenSpacer = new System.Windows.Forms.Label();
			this.picOpen = new System.Windows.Forms.PictureBox();
			this.lblOpenDivider = new System.Windows.Forms.Label();
			this.pnlEmail = new System.Windows.Forms.Panel();
			this.txtEmail = new System.Windows.Forms.TextBox();
			this.lblEmail = new System.Windows.Forms.Label();
			this.lblEmailSpacer = new System.Windows.Forms.Label();
			this.lblEmailDivider = new System.Windows.Forms.Label();
			this.pnlPassword = new System.Windows.Forms.Panel();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.lblPassword = new System.Windows.Forms.Label();
			this.lblPasswordSpacer = new System.Windows.Forms.Label();
			this.lblPasswordDivider = new System.Windows.Forms.Label();
			this.pnlLogin = new System.Windows.Forms.Panel();
			this.btnLogin = new System.Windows.Forms.Button();
			this.lblLoginDivider = new System.Windows.Forms.Label();
			this.pnlLoginContainer = new System.Windows.Forms.Panel();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.pnlClient.SuspendLayout();
			this.pnlPending.SuspendLayout();
			this.panel1.SuspendLayout();
			this.pnlNewClient.SuspendLayout();
			this.pnlSync.SuspendLayout();
			this.pnlOpen.SuspendLayout();
			this.pnlEmail.SuspendLayout();
			this.pnlPassword.SuspendLayout();
			this.pnlLogin.SuspendLayout();
			this.pnlLoginContainer.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlClient
			// 
			this.pnlClient.Controls.Add(this.lblClientText);
			this.pnlClient.Controls.Add(this.lblClient);
			this.pnlClient.Controls.Add(this.lblClientSpacer);
			this.pnlClient.Controls.Add(this.lblClientDivider);
			this.pnlClient.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlClient.Location = new System.Drawing.Point(0, 30);
			this.pnlClient.Name = "pnlClient";
			this.pnlClient.Size = new System.Drawing.Size(240, 22);
			// 
			// lblClientText
			// 
			this.lblClientText.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblClientText.Location = new System.Drawing.Point(81, 2);
			this.lblClientText.Name = "lblClientText";
			this.lblClientText.Size = new System.Drawing.Size(159, 19);
			// 
			// lblClient
			// 
			this.lblClient.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblClient.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.lblClient.Location = new System.Drawing.Point(0, 2);
			this.lblClient.Name = "lblClient";
			this.lblClient.Size = new System.Drawing.Size(81, 19);
			this.lblClient.Text = "Client:";
			// 
			// lblClientSpacer
			// 
			this.lblClientSpacer.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblClientSpacer.Location = new System.Drawing.Point(0, 0);
			this.lblClientSpacer.Name = "lblClientSpacer";
			this.lblClientSpacer.Size = new System.Drawing.Size(240, 2);
			// 
			// lblClientDivider
			// 
			this.lblClientDivider.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.lblClientDivider.Location = new System.Drawing.Point(0, 21);
			this.lblClientDivider.Name = "lblClientDivider";
			this.lblClientDivider.Size = new System.Drawing.Size(240, 1);
			// 
			// pnlPending
			// 
			this.pnlPending.Controls.Add(this.panel1);
			this.pnlPending.Controls.Add(this.lblPending);
			this.pnlPending.Controls.Add(this.lblPendingSpacer);
			this.pnlPending.Controls.Add(this.lblPendingDivder);
			this.pnlPending.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlPending.Location = new System.Drawing.Point(0, 52);
			this.pnlPending.Name = "pnlPending";
			this.pnlPending.Size = new System.Drawing.Size(240, 33);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.lblPendingText);
			this.panel1.Controls.Add(this.speechIcon);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(81, 2);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(159, 30);
			// 
			// lblPendingText
			// 
			this.lblPendingText.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblPendingText.Location = new System.Drawing.Point(0, 0);
			this.lblPendingText.Name = "lblPendingText";
			this.lblPendingText.Size = new System.Drawing.Size(127, 30);
			this.lblPendingText.Text = "There are changes waiting to be uploaded";
			// 
			// speechIcon
			// 
			this.speechIcon.Dock = System.Windows.Forms.DockStyle.Right;
			this.speechIcon.Image = ((System.Drawing.Image)(resources.GetObject("speechIcon.Image")));
			this.speechIcon.Location = new System.Drawing.Point(127, 0);
			this.speechIcon.Name = "speechIcon";
			this.speechIcon.Size = new System.Drawing.Size(32, 30);
			this.speechIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.speechIcon.Click += new System.EventHandler(this.speechIcon_Click);
			// 
			// lblPending
			// 
			this.lblPending.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblPending.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.lblPending.Location = new System.Drawing.Point(0, 2);
			this.lblPending.Name = "lblPending";
			this.lblPending.Size = new System.Drawing.Size(81, 30);
			this.lblPending.Text = "Pending";
			// 
			// lblPendingSpacer
			// 
			this.lblPendingSpacer.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblPendingSpacer.Location = new System.Drawing.Point(0, 0);
			this.lblPendingSpacer.Name = "lblPendingSpacer";
			this.lblPendingSpacer.Size = new System.Drawing.Size(240, 2);
			// 
			// lblPendingDivder
			// 
			this.lblPendingDivder.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.lblPendingDivder.Location = new System.Drawing.Point(0, 32);
			this.lblPendingDivder.Name = "lblPendingDivder";
			this.lblPendingDivder.Size = new System.Drawing.Size(240, 1);
			// 
			// pnlNewClient
			// 
			this.pnlNewClient.Controls.Add(this.lblNewClient);
			this.pnlNewClient.Controls.Add(this.lblNewClientSpacer);
			this.pnlNewClient.Controls.Add(this.picNewClient);
			this.pnlNewClient.Controls.Add(this.lblNewClientDivider);
			this.pnlNewClient.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlNewClient.Location = new System.Drawing.Point(0, 232);
			this.pnlNewClient.Name = "pnlNewClient";
			this.pnlNewClient.Size = new System.Drawing.Size(240, 36);
			// 
			// lblNewClient
			// 
			this.lblNewClient.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblNewClient.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.lblNewClient.Location = new System.Drawing.Point(35, 10);
			this.lblNewClient.Name = "lblNewClient";
			this.lblNewClient.Size = new System.Drawing.Size(205, 25);
			this.lblNewClient.Text = "Load New Client";
			// 
			// lblNewClientSpacer
			// 
			this.lblNewClientSpacer.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblNewClientSpacer.Location = new System.Drawing.Point(35, 0);
			this.lblNewClientSpacer.Name = "lblNewClientSpacer";
			this.lblNewClientSpacer.Size = new System.Drawing.Size(205, 10);
			// 
			// picNewClient
			// 
			this.picNewClient.Dock = System.Windows.Forms.DockStyle.Left;
			this.picNewClient.Image = ((System.Drawing.Image)(resources.GetObject("picNewClient.Image")));
			this.picNewClient.Location = new System.Drawing.Point(0, 0);
			this.picNewClient.Name = "picNewClient";
			this.picNewClient.Size = new System.Drawing.Size(35, 35);
			this.picNewClient.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picNewClient.Click += new System.EventHandler(this.picNewClient_Click);
			// 
			// lblNewClientDivider
			// 
			this.lblNewClientDivider.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.lblNewClientDivider.Location = new System.Drawing.Point(0, 35);
			this.lblNewClientDivider.Name = "lblNewClientDivider";
			this.lblNewClientDivider.Size = new System.Drawing.Size(240, 1);
			// 
			// pnlSync
			// 
			this.pnlSync.Controls.Add(this.cboClients);
			this.pnlSync.Controls.Add(this.lblSync);
			this.pnlSync.Controls.Add(this.lblSyncSpacer);
			this.pnlSync.Controls.Add(this.picSync);
			this.pnlSync.Controls.Add(this.lblSyncDivider);
			this.pnlSync.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlSync.Location = new System.Drawing.Point(0, 196);
			this.pnlSync.Name = "pnlSync";
			this.pnlSync.Size = new System.Drawing.Size(240, 36);
			// 
			// cboClients
			// 
			this.cboClients.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cboClients.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.cboClients.Location = new System.Drawing.Point(81, 10);
			this.cboClients.Name = "cboClients";
			this.cboClients.Size = new System.Drawing.Size(159, 24);
			this.cboClients.TabIndex = 4;
			// 
			// lblSync
			// 
			this.lblSync.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblSync.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.lblSync.Location = new System.Drawing.Point(35, 10);
			this.lblSync.Name = "lblSync";
			this.lblSync.Size = new System.Drawing.Size(46, 25);
			this.lblSync.Text = "Sync";
			// 
			// lblSyncSpacer
			// 
			this.lblSyncSpacer.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblSyncSpacer.Location = new System.Drawing.Point(35, 0);
			this.lblSyncSpacer.Name = "lblSyncSpacer";
			this.lblSyncSpacer.Size = new System.Drawing.Size(205, 10);
			// 
			// picSync
			// 
			this.picSync.Dock = System.Windows.Forms.DockStyle.Left;
			this.picSync.Image = ((System.Drawing.Image)(resources.GetObject("picSync.Image")));
			this.picSync.Location = new System.Drawing.Point(0, 0);
			this.picSync.Name = "picSync";
			this.picSync.Size = new System.Drawing.Size(35, 35);
			this.picSync.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picSync.Click += new System.EventHandler(this.picSync_Click);
			// 
			// lblSyncDivider
			// 
			this.lblSyncDivider.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.lblSyncDivider.Location = new System.Drawing.Point(0, 35);
			this.lblSyncDivider.Name = "lblSyncDivider";
			this.lblSyncDivider.Size = new System.Drawing.Size(240, 1);
			// 
			// pnlOpen
			// 
			this.pnlOpen.Controls.Add(this.lblOpen);
			this.pnlOpen.Controls.Add(this.lblOpenSpacer);
			this.pnlOpen.Controls.Add(this.picOpen);
			this.pnlOpen.Controls.Add(this.lblOpenDivider);
			this.pnlOpen.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlOpen.Location = new System.Drawing.Point(0, 85);
			this.pnlOpen.Name = "pnlOpen";
			this.pnlOpen.Size = new System.Drawing.Size(240, 36);
			// 
			// lblOpen
			// 
			this.lblOpen.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblOpen.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.lblOpen.Location = new System.Drawing.Point(35, 10);
			this.lblOpen.Name = "lblOpen";
			this.lblOpen.Size = new System.Drawing.Size(205, 25);
			this.lblOpen.Text = "Open";
			// 
			// lblOpenSpacer
			// 
			this.lblOpenSpacer.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblOpenSpacer.Location = new System.Drawing.Point(35, 0);
			this.lblOpenSpacer.Name = "lblOpenSpacer";
			this.lblOpenSpacer.Size = new System.Drawing.Size(205, 10);
			// 
			// picOpen
			// 
			this.picOpen.Dock = System.Windows.Forms.DockStyle.Left;
			this.picOpen.Image = ((System.Drawing.Image)(resources.GetObject("picOpen.Image")));
			this.picOpen.Location = new System.Drawing.Point(0, 0);
			this.picOpen.Name = "picOpen";
			this.picOpen.Size = new System.Drawing.Size(35, 35);
			this.picOpen.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picOpen.Click += new System.EventHandler(this.picOpen_Click);
			// 
			// lblOpenDivider
			// 
			this.lblOpenDivider.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.lblOpenDivider.Location = new System.Drawing.Point(0, 35);
			this.lblOpenDivider.Name = "lblOpenDivider";
			this.lblOpenDivider.Size = new System.Drawing.Size(240, 1);
			// 
			// pnlEmail
			// 
			this.pnlEmail.Controls.Add(this.txtEmail);
			this.pnlEmail.Controls.Add(this.lblEmail);
			this.pnlEmail.Controls.Add(this.lblEmailSpacer);
			this.pnlEmail.Controls.Add(this.lblEmailDivider);
			this.pnlEmail.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlEmail.Location = new System.Drawing.Point(0, 2);
			this.pnlEmail.Name = "pnlEmail";
			this.pnlEmail.Size = new System.Drawing.Size(240, 25);
			// 
			// txtEmail
			// 
			this.txtEmail.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtEmail.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.txtEmail.Location = new System.Drawing.Point(81, 2);
			this.txtEmail.Name = "txtEmail";
			this.txtEmail.Size = new System.Drawing.Size(159, 23);
			this.txtEmail.TabIndex = 6;
			// 
			// lblEmail
			// 
			this.lblEmail.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblEmail.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.lblEmail.Location = new System.Drawing.Point(0, 2);
			this.lblEmail.Name = "lblEmail";
			this.lblEmail.Size = new System.Drawing.Size(81, 22);
			this.lblEmail.Text = "Email";
			// 
			// lblEmailSpacer
			// 
			this.lblEmailSpacer.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblEmailSpacer.Location = new System.Drawing.Point(0, 0);
			this.lblEmailSpacer.Name = "lblEmailSpacer";
			this.lblEmailSpacer.Size = new System.Drawing.Size(240, 2);
			// 
			// lblEmailDivider
			// 
			this.lblEmailDivider.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.lblEmailDivider.Location = new System.Drawing.Point(0, 24);
			this.lblEmailDivider.Name = "lblEmailDivider";
			this.lblEmailDivider.Size = new System.Drawing.Size(240, 1);
			// 
			// pnlPassword
			// 
			this.pnlPassword.Controls.Add(this.txtPassword);
			this.pnlPassword.Controls.Add(this.lblPassword);
			this.pnlPassword.Controls.Add(this.lblPasswordSpacer);
			this.pnlPassword.Controls.Add(this.lblPasswordDivider);
			this.pnlPassword.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlPassword.Location = new System.Drawing.Point(0, 27);
			this.pnlPassword.Name = "pnlPassword";
			this.pnlPassword.Size = new System.Drawing.Size(240, 25);
			// 
			// txtPassword
			// 
			this.txtPassword.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtPassword.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.txtPassword.Location = new System.Drawing.Point(81, 2);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new System.Drawing.Size(159, 23);
			this.txtPassword.TabIndex = 7;
			// 
			// lblPassword
			// 
			this.lblPassword.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblPassword.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.lblPassword.Location = new System.Drawing.Point(0, 2);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(81, 22);
			this.lblPassword.Text = "Password";
			// 
			// lblPasswordSpacer
			// 
			this.lblPasswordSpacer.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblPasswordSpacer.Location = new System.Drawing.Point(0, 0);
			this.lblPasswordSpacer.Name = "lblPasswordSpacer";
			this.lblPasswordSpacer.Size = new System.Drawing.Size(240, 2);
			// 
			// lblPasswordDivider
			// 
			this.lblPasswordDivider.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.lblPasswordDivider.Location = new System.Drawing.Point(0, 24);
			this.lblPasswordDivider.Name = "lblPasswordDivider";
			this.lblPasswordDivider.Size = new System.Drawing.Size(240, 1);
			// 
			// pnlLogin
			// 
			this.pnlLogin.Controls.Add(this.btnLogin);
			this.pnlLogin.Controls.Add(this.lblLoginDivider);
			this.pnlLogin.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlLogin.Location = new System.Drawing.Point(0, 52);
			this.pnlLogin.Name = "pnlLogin";
			this.pnlLogin.Size = new System.Drawing.Size(240, 23);
			// 
			// btnLogin
			// 
			this.btnLogin.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnLogin.Location = new System.Drawing.Point(168, 0);
			this.btnLogin.Name = "btnLogin";
			this.btnLogin.Size = new System.Drawing.Size(72, 22);
			this.btnLogin.TabIndex = 10;
			this.btnLogin.Text = "Login";
			this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
			// 
			// lblLoginDivider
			// 
			this.lblLoginDivider.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.lblLoginDivider.Location = new System.Drawing.Point(0, 22);
			this.lblLoginDivider.Name = "lblLoginDivider";
			this.lblLoginDivider.Size = new System.Drawing.Size(240, 1);
			// 
			// pnlLoginContainer
			// 
			this.pnlLoginContainer.Controls.Add(this.pnlEmail);
			this.pnlLoginContainer.Controls.Add(this.pnlPassword);
			this.pnlLoginContainer.Controls.Add(this.pnlLogin);
			this.pnlLoginContainer.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlLoginContainer.Location = new System.Drawing.Point(0, 121);
			this.pnlLoginContainer.Name = "pnlLoginContainer";
			this.pnlLoginContainer.Size = new System.Drawing.Size(240, 75);
			this.pnlLoginContainer.Visible = false;
			// 
			// Synchronise
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.pnlOpen);
			this.Controls.Add(this.pnlLoginContainer);
			this.Controls.Add(this.pnlSync);
			this.Controls.Add(this.pnlNewClient);
			this.Controls.Add(this.pnlPending);
			this.Controls.Add(this.pnlClient);
			this.Menu = this.mainMenu1;
			this.Name = "Synchronise";
			this.Text = APP_NAME;
			this.Activated += new System.EventHandler(this.Synchronise_Activated);
			this.Controls.SetChildIndex(this.pnlClient, 0);
			this.Controls.SetChildIndex(this.pnlPending, 0);
			this.Controls.SetChildIndex(this.pnlNewClient, 0);
			this.Controls.SetChildIndex(this.pnlSync, 0);
			this.Controls.SetChildIndex(this.pnlLoginContainer, 0);
			this.Controls.SetChildIndex(this.pnlOpen, 0);
			this.pnlClient.ResumeLayout(false);
			this.pnlPending.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.pnlNewClient.ResumeLayout(false);
			this.pnlSync.ResumeLayout(false);
			this.pnlOpen.ResumeLayout(false);
			this.pnlEmail.ResumeLayout(false);
			this.pnlPassword.ResumeLayout(false);
			this.pnlLogin.ResumeLayout(false);
			this.pnlLoginContainer.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Panel pnlClient;
		private System.Windows.Forms.Label lblClient;
		private System.Windows.Forms.Label lblClientSpacer;
		private System.Windows.Forms.Label lblClientDivider;
		private System.Windows.Forms.Panel pnlPending;
		private System.Windows.Forms.Label lblPending;
		private System.Windows.Forms.Label lblPendingSpacer;
		private System.Windows.Forms.Label lblPendingDivder;
		private System.Windows.Forms.Panel pnlNewClient;
		private System.Windows.Forms.Label lblNewClient;
		private System.Windows.Forms.Label lblNewClientSpacer;
		private System.Windows.Forms.PictureBox picNewClient;
		private System.Windows.Forms.Panel pnlSync;
		private System.Windows.Forms.Label lblSync;
		private System.Windows.Forms.Label lblSyncSpacer;
		private System.Windows.Forms.PictureBox picSync;
		private System.Windows.Forms.Panel pnlOpen;
		private System.Windows.Forms.Label lblOpen;
		private System.Windows.Forms.Label lblOpenSpacer;
		private System.Windows.Forms.PictureBox picOpen;
		private System.Windows.Forms.Label lblClientText;
		private System.Windows.Forms.Label lblPendingText;
		private System.Windows.Forms.Label lblNewClientDivider;
		private System.Windows.Forms.Label lblSyncDivider;
		private System.Windows.Forms.Label lblOpenDivider;
		private System.Windows.Forms.Panel pnlEmail;
		private System.Windows.Forms.TextBox txtEmail;
		private System.Windows.Forms.Label lblEmail;
		private System.Windows.Forms.Label lblEmailSpacer;
		private System.Windows.Forms.Label lblEmailDivider;
		private System.Windows.Forms.Panel pnlPassword;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.Label lblPassword;
		private System.Windows.Forms.Label lblPasswordSpacer;
		private System.Windows.Forms.Label lblPasswordDivider;
		private System.Windows.Forms.Panel pnlLogin;
		private System.Windows.Forms.Button btnLogin;
		private System.Windows.Forms.Label lblLoginDivider;
		private System.Windows.Forms.Panel pnlLoginContainer;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.ComboBox cboClients;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.PictureBox speechIcon;
		private System.Windows.Forms.Button btnClose;
	}
}
