/*
 * Collects a user name, password, registration code and device name, and registers the handset
 * with the gateway when the register image is tapped. Designer texts are only defaults:
 * SetupScreen calls ResetText, which replaces them with localised strings. Registration and skip
 * both mark the settings as registered. Then, depending on CloseOnRegister, they either open the
 * start-up form or just close this form; closing the start-up form later closes this one too.
 * Failures are logged and shown as a message, and the form stays open so the user can retry.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using com.ralletro.sw.elmelin.data;
using com.ralletro.sw.elmelin.app.Extentions;
using com.ralletro.sw.elmelin.app.Constants;
using com.ralletro.sw.elmelin.gateway;
using com.ralletro.sw.elmelin.gateway.exceptions;
using com.ralletro.sw.elmelin.app.Code;


namespace com.ralletro.sw.elmelin.app
{
    public class Register : QuateVoForm
    {
        #region Designer

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Register));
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
            this.pnlRegCode = new System.Windows.Forms.Panel();
            this.txtRegCode = new System.Windows.Forms.TextBox();
            this.lblRegCode = new System.Windows.Forms.Label();
            this.lblRegCodeSpacer = new System.Windows.Forms.Label();
            this.lblRegCodeDivider = new System.Windows.Forms.Label();
            this.pnlSerialNum = new System.Windows.Forms.Panel();
            this.txtSerial = new System.Windows.Forms.TextBox();
            this.lblSerial = new System.Windows.Forms.Label();
            this.lblSerialSpacer = new System.Windows.Forms.Label();
            this.lblSerialDivider = new System.Windows.Forms.Label();
            this.lblInstructions = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblRegister = new System.Windows.Forms.Label();
            this.lblRegisterSpacer = new System.Windows.Forms.Label();
            this.picRegister = new System.Windows.Forms.PictureBox();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblSkip = new System.Windows.Forms.Label();
            this.lblSkipSpacer = new System.Windows.Forms.Label();
            this.picSkip = new System.Windows.Forms.PictureBox();
            this.pnlEmail.SuspendLayout();
            this.pnlPassword.SuspendLayout();
            this.pnlRegCode.SuspendLayout();
            this.pnlSerialNum.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlEmail
            // 
            this.pnlEmail.Controls.Add(this.txtEmail);
            this.pnlEmail.Controls.Add(this.lblEmail);
            this.pnlEmail.Controls.Add(this.lblEmailSpacer);
            this.pnlEmail.Controls.Add(this.lblEmailDivider);
            this.pnlEmail.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlEmail.Location = new System.Drawing.Point(0, 80);
            this.pnlEmail.Name = "pnlEmail";
            this.pnlEmail.Size = new System.Drawing.Size(257, 25);
            // 
            // txtEmail
            // 
            this.txtEmail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtEmail.Location = new System.Drawing.Point(70, 2);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(187, 21);
            this.txtEmail.TabIndex = 6;
            // 
            // lblEmail
            // 
            this.lblEmail.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblEmail.Location = new System.Drawing.Point(0, 2);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(70, 22);
            this.lblEmail.Text = "User name";
            // 
            // lblEmailSpacer
            // 
            this.lblEmailSpacer.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblEmailSpacer.Location = new System.Drawing.Point(0, 0);
            this.lblEmailSpacer.Name = "lblEmailSpacer";
            this.lblEmailSpacer.Size = new System.Drawing.Size(257, 2);
            // 
            // lblEmailDivider
            // 
            this.lblEmailDivider.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblEmailDivider.Location = new System.Drawing.Point(0, 24);
            this.lblEmailDivider.Name = "lblEmailDivider";
            this.lblEmailDivider.Size = new System.Drawing.Size(257, 1);
            // 
            // pnlPassword
            // 
            this.pnlPassword.Controls.Add(this.txtPassword);
            this.pnlPassword.Controls.Add(this.lblPassword);
            this.pnlPassword.Controls.Add(this.lblPasswordSpacer);
            this.pnlPassword.Controls.Add(this.lblPasswordDivider);
            this.pnlPassword.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPassword.Location = new System.Drawing.Point(0, 105);
            this.pnlPassword.Name = "pnlPassword";
            this.pnlPassword.Size = new System.Drawing.Size(257, 25);
            // 
            // txtPassword
            // 
            this.txtPassword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtPassword.Location = new System.Drawing.Point(70, 2);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(187, 21);
            this.txtPassword.TabIndex = 7;
            // 
            // lblPassword
            // 
            this.lblPassword.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblPassword.Location = new System.Drawing.Point(0, 2);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(70, 22);
            this.lblPassword.Text = "Password";
            // 
            // lblPasswordSpacer
            // 
            this.lblPasswordSpacer.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblPasswordSpacer.Location = new System.Drawing.Point(0, 0);
            this.lblPasswordSpacer.Name = "lblPasswordSpacer";
            this.lblPasswordSpacer.Size = new System.Drawing.Size(257, 2);
            // 
            // lblPasswordDivider
            // 
            this.lblPasswordDivider.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblPasswordDivider.Location = new System.Drawing.Point(0, 24);
            this.lblPasswordDivider.Name = "lblPasswordDivider";
            this.lblPasswordDivider.Size = new System.Drawing.Size(257, 1);
            // 
            // pnlRegCode
            // 
            this.pnlRegCode.Controls.Add(this.txtRegCode);
            this.pnlRegCode.Controls.Add(this.lblRegCode);
            this.pnlRegCode.Controls.Add(this.lblRegCodeSpacer);
            this.pnlRegCode.Controls.Add(this.lblRegCodeDivider);
            this.pnlRegCode.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlRegCode.Location = new System.Drawing.Point(0, 130);
            this.pnlRegCode.Name = "pnlRegCode";
            this.pnlRegCode.Size = new System.Drawing.Size(257, 25);
            // 
            // txtRegCode
            // 
            this.txtRegCode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtRegCode.Location = new System.Drawing.Point(70, 2);
            this.txtRegCode.Name = "txtRegCode";
            this.txtRegCode.Size = new System.Drawing.Size(187, 21);
            this.txtRegCode.TabIndex = 7;
            // 
            // lblRegCode
            // 
            this.lblRegCode.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblRegCode.Location = new System.Drawing.Point(0, 2);
            this.lblRegCode.Name = "lblRegCode";
            this.lblRegCode.Size = new System.Drawing.Size(70, 22);
            this.lblRegCode.Text = "Reg Code";
            // 
            // lblRegCodeSpacer
            // 
            this.lblRegCodeSpacer.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblRegCodeSpacer.Location = new System.Drawing.Point(0, 0);
            this.lblRegCodeSpacer.Name = "lblRegCodeSpacer";
            this.lblRegCodeSpacer.Size = new System.Drawing.Size(257, 2);
            // 
            // lblRegCodeDivider
            // 
            this.lblRegCodeDivider.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblRegCodeDivider.Location = new System.Drawing.Point(0, 24);
            this.lblRegCodeDivider.Name = "lblRegCodeDivider";
            this.lblRegCodeDivider.Size = new System.Drawing.Size(257, 1);
            // 
            // pnlSerialNum
            // 
            this.pnlSerialNum.Controls.Add(this.txtSerial);
            this.pnlSerialNum.Controls.Add(this.lblSerialSpacer);
            this.pnlSerialNum.Controls.Add(this.lblSerial);
            this.pnlSerialNum.Controls.Add(this.lblSerialDivider);
            this.pnlSerialNum.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSerialNum.Location = new System.Drawing.Point(0, 155);
            this.pnlSerialNum.Name = "pnlSerialNum";
            this.pnlSerialNum.Size = new System.Drawing.Size(257, 29);
            // 
            // txtSerial
            // 
            this.txtSerial.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtSerial.Location = new System.Drawing.Point(70, 2);
            this.txtSerial.Name = "txtSerial";
            this.txtSerial.Size = new System.Drawing.Size(187, 21);
            this.txtSerial.TabIndex = 7;
            // 
            // lblSerial
            // 
            this.lblSerial.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblSerial.Location = new System.Drawing.Point(0, 0);
            this.lblSerial.Name = "lblSerial";
            this.lblSerial.Size = new System.Drawing.Size(70, 28);
            this.lblSerial.Text = "Name Your Device";
            // 
            // lblSerialSpacer
            // 
            this.lblSerialSpacer.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblSerialSpacer.Location = new System.Drawing.Point(70, 0);
            this.lblSerialSpacer.Name = "lblSerialSpacer";
            this.lblSerialSpacer.Size = new System.Drawing.Size(187, 2);
            // 
            // lblSerialDivider
            // 
            this.lblSerialDivider.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblSerialDivider.Location = new System.Drawing.Point(0, 28);
            this.lblSerialDivider.Name = "lblSerialDivider";
            this.lblSerialDivider.Size = new System.Drawing.Size(257, 1);
            // 
            // lblInstructions
            // 
            this.lblInstructions.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblInstructions.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.lblInstructions.Location = new System.Drawing.Point(0, 30);
            this.lblInstructions.Name = "lblInstructions";
            this.lblInstructions.Size = new System.Drawing.Size(257, 50);
            this.lblInstructions.Text = "Please register this handset using the registration code provided by your supplie" +
                "r.";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblRegister);
            this.panel2.Controls.Add(this.lblRegisterSpacer);
            this.panel2.Controls.Add(this.picRegister);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 188);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(257, 40);
            // 
            // lblRegister
            // 
            this.lblRegister.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRegister.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lblRegister.Location = new System.Drawing.Point(40, 10);
            this.lblRegister.Name = "lblRegister";
            this.lblRegister.Size = new System.Drawing.Size(217, 30);
            this.lblRegister.Text = "Register";
            // 
            // lblRegisterSpacer
            // 
            this.lblRegisterSpacer.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblRegisterSpacer.Location = new System.Drawing.Point(40, 0);
            this.lblRegisterSpacer.Name = "lblRegisterSpacer";
            this.lblRegisterSpacer.Size = new System.Drawing.Size(217, 10);
            // 
            // picRegister
            // 
            this.picRegister.Dock = System.Windows.Forms.DockStyle.Left;
            this.picRegister.Image = ((System.Drawing.Image)(resources.GetObject("picRegister.Image")));
            this.picRegister.Location = new System.Drawing.Point(0, 0);
            this.picRegister.Name = "picRegister";
            this.picRegister.Size = new System.Drawing.Size(40, 40);
            this.picRegister.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picRegister.Click += new System.EventHandler(this.picRegister_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblSkip);
            this.panel1.Controls.Add(this.lblSkipSpacer);
            this.panel1.Controls.Add(this.picSkip);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 228);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(257, 40);
            // 
            // lblSkip
            // 
            this.lblSkip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSkip.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lblSkip.Location = new System.Drawing.Point(40, 10);
            this.lblSkip.Name = "lblSkip";
            this.lblSkip.Size = new System.Drawing.Size(217, 30);
            this.lblSkip.Text = "Already Registered";
            // 
            // lblSkipSpacer
            // 
            this.lblSkipSpacer.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblSkipSpacer.Location = new System.Drawing.Point(40, 0);
            this.lblSkipSpacer.Name = "lblSkipSpacer";
            this.lblSkipSpacer.Size = new System.Drawing.Size(217, 10);
            // 
            // picSkip
            // 
            this.picSkip.Dock = System.Windows.Forms.DockStyle.Left;
            this.picSkip.Image = ((System.Drawing.Image)(resources.GetObject("picSkip.Image")));
            this.picSkip.Location = new System.Drawing.Point(0, 0);
            this.picSkip.Name = "picSkip";
            this.picSkip.Size = new System.Drawing.Size(40, 40);
            this.picSkip.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picSkip.Click += new System.EventHandler(this.picSkip_Click);
            // 
            // Register
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(257, 268);
            this.ControlBox = false;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnlSerialNum);
            this.Controls.Add(this.pnlRegCode);
            this.Controls.Add(this.pnlPassword);
            this.Controls.Add(this.pnlEmail);
            this.Controls.Add(this.lblInstructions);
            this.Menu = this.mainMenu1;
            this.Name = "Register";
            this.Text = "Register";
            this.Controls.SetChildIndex(this.lblInstructions, 0);
            this.Controls.SetChildIndex(this.pnlEmail, 0);
            this.Controls.SetChildIndex(this.pnlPassword, 0);
            this.Controls.SetChildIndex(this.pnlRegCode, 0);
            this.Controls.SetChildIndex(this.pnlSerialNum, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.panel2, 0);
            this.pnlEmail.ResumeLayout(false);
            this.pnlPassword.ResumeLayout(false);
            this.pnlRegCode.ResumeLayout(false);
            this.pnlSerialNum.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        private System.Windows.Forms.Panel pnlEmail;
        private System.Windows.Forms.Label lblEmail;
        private System.Windows.Forms.Label lblEmailSpacer;
        private System.Windows.Forms.Label lblEmailDivider;
        private System.Windows.Forms.Panel pnlPassword;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.Label lblPasswordSpacer;
        private System.Windows.Forms.Label lblPasswordDivider;
        private System.Windows.Forms.Panel pnlRegCode;
        private System.Windows.Forms.Label lblRegCode;
        private System.Windows.Forms.Label lblRegCodeSpacer;
        private System.Windows.Forms.Label lblRegCodeDivider;
        private System.Windows.Forms.Panel pnlSerialNum;
        private System.Windows.Forms.Label lblSerial;
        private System.Windows.Forms.Label lblSerialSpacer;
        private System.Windows.Forms.Label lblSerialDivider;
        private System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.TextBox txtRegCode;
        private System.Windows.Forms.TextBox txtSerial;
        private System.Windows.Forms.Label lblInstructions;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblRegister;
        private System.Windows.Forms.Label lblRegisterSpacer;
        private System.Windows.Forms.PictureBox picRegister;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblSkip;
        private System.Windows.Forms.Label lblSkipSpacer;
        private System.Windows.Forms.PictureBox picSkip;
        /// <summary>
        /// Not created in InitializeComponent; SetupScreen builds it on the form menu at runtime,
        /// so it is null until then.
        /// </summary>
        private System.Windows.Forms.Button btnClose;

        #endregion

        /// <summary>
        /// Set only by StartApplication; kept so its Closed event can close this form as well.
        /// </summary>
        QuateVoForm _startForm;

        /// <summary>
        /// Order matters: InitializeComponent creates the controls that SetupScreen colours and
        /// relabels.
        /// </summary>
        public Register()
        {
            InitializeComponent();
            SetupScreen();
            CloseOnRegister = false;
        }

        /// <summary>
        /// False by default, so success or skip launches the start-up form; when true the form
        /// simply closes, leaving the caller in control.
        /// </summary>
        public bool CloseOnRegister { get; set; }

        #region GUI Events

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void picRegister_Click(object sender, EventArgs e)
        {
            RegisterHandheld();
        }

        private void picSkip_Click(object sender, EventArgs e)
        {
            SkipRegistration();
        }

        /// <summary>
        /// Chains closing: once the start-up form opened by StartApplication closes, this
        /// registration form closes with it.
        /// </summary>
        void _startForm_Closed(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #region Private Methods
        private void SetupScreen()
        {
            // Must run before ResetText below, which writes btnClose.Text and would fail on a null
            // button.
            btnClose = FormMenu.AddButton(this.GetLocalisedText("Standard_Close"), DockStyle.Right, 0);
            btnClose.Click += new System.EventHandler(this.btnClose_Click);

            pnlEmail.BackColor = Colour.PaleBlue;
            pnlPassword.BackColor = Colour.PaleBlue;
            pnlRegCode.BackColor = Colour.PaleBlue;
            pnlSerialNum.BackColor = Colour.PaleBlue;
            lblEmail.BackColor = Colour.PaleBlue;
            lblEmailSpacer.BackColor = Colour.PaleBlue;
            lblPassword.BackColor = Colour.PaleBlue;
            lblPasswordSpacer.BackColor = Colour.PaleBlue;
            lblRegCode.BackColor = Colour.PaleBlue;
            lblRegCodeSpacer.BackColor = Colour.PaleBlue;
            lblSerial.BackColor = Colour.PaleBlue;
            lblSerialSpacer.BackColor = Colour.PaleBlue;
            lblRegister.BackColor = Colour.PaleBlue;
            lblRegisterSpacer.BackColor = Colour.PaleBlue;
            lblSkip.BackColor = Colour.PaleBlue;
            lblSkipSpacer.BackColor = Colour.PaleBlue;
            lblEmailDivider.BackColor = Colour.LightGrey;
            lblPasswordDivider.BackColor = Colour.LightGrey;
            lblRegCodeDivider.BackColor = Colour.LightGrey;
            lblSerialDivider.BackColor = Colour.LightGrey;
            // Overwrites every designer text with its localised string, including the button
            // created just above.
            ResetText();
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
         }

        /// <summary>
        /// Calls the base first, then re-reads each localised key; the hardcoded designer strings
        /// are never shown once this has run.
        /// </summary>
        protected override void ResetText()
        {
            base.ResetText();
            lblInstructions.Text = this.GetLocalisedText("Register_lblInstructions");
            lblEmail.Text = this.GetLocalisedText("Standard_Email");
            lblPassword.Text = this.GetLocalisedText("Standard_Password");
            lblRegCode.Text = this.GetLocalisedText("Register_lblRegCode");
            lblSerial.Text = this.GetLocalisedText("Register_lblSerial");
            lblRegister.Text = this.GetLocalisedText("Register_lblRegister");
            lblSkip.Text = this.GetLocalisedText("Register_lblSkip");
            btnClose.Text = this.GetLocalisedText("Standard_Close");
        }

        private void RegisterHandheld()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                Connection.IsConnected();

                // Built with the stored SSL choice so the registration call uses the same
                // transport setting as the rest of the app.
                IxroVan handshake = new IxroVan(SettingsData.Default().UseSSL);
                Logger.Log(Logger.LogLevel.Debug, "Registering Handheld, DevID", FormHelper.HandheldId);
                // Fields are trimmed before sending, so stray spaces typed on the handset do not
                // reach the server; argument order is device id, device name, code, email,
                // password.
                handshake.Register(FormHelper.HandheldId, txtSerial.Text.Trim(), txtRegCode.Text.Trim(), txtEmail.Text.Trim(), txtPassword.Text.Trim());

                // Reached only if Register returned without throwing, so a failed attempt never
                // marks the handset registered.
                SettingsData.Default().IsRegistered = true;
                if (!CloseOnRegister)
                    StartApplication();
                else
                    this.Close();
            }
            catch (DuplicateRegistrationException)
            {
                // Catch clauses are tried in order, so a duplicate registration gets its own
                // localised message rather than the general failure path below.
                Logger.Log(Logger.LogLevel.Debug, "User attempted to register the handset but it is already registered");
                ShowMessage(this.GetLocalisedText("Register_DuplicateReg_Title"), this.GetLocalisedText("Register_DuplicateReg_Body"));
            }
            catch (RegistrationException inner)
            {
                // The server's own message text is logged and then shown to the user verbatim as
                // the body of the failure dialog.
                Logger.Log(Logger.LogLevel.Debug, string.Format("Server returned registration message - {0}", inner.Message));
                Logger.Log(inner);
                ShowMessage(this.GetLocalisedText("Register_ErrorTitle_Failed"), inner.Message);
            }
            catch (GatewayException inner)
            {
                Logger.Log(Logger.LogLevel.Debug, string.Format("Connection Error - {0}", inner.Message));
                Logger.Log(inner);
                // Transport failures show a fixed localised connection message instead of the
                // exception text.
                ShowMessage(this.GetLocalisedText("Register_ErrorTitle_Failed"), this.GetLocalisedText("Standard_Connection_Error"));
            }
            catch (Exception inner)
            {
                Logger.Log(Logger.LogLevel.Debug, string.Format("Unknown Error - {0}", inner.Message));
                Logger.Log(inner);
                // Any other exception falls through to a generic localised error, so nothing
                // escapes the click handler.
                ShowMessage(this.GetLocalisedText("Register_ErrorTitle_Failed"), this.GetLocalisedText("Standard_GenericError"));
            }
            finally
            {
                // Runs on success and on every caught failure, so the wait cursor never stays
                // visible.
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Never contacts the server. With CloseOnRegister false it marks the handset registered
        /// and starts the app; with true it only closes, leaving IsRegistered unchanged.
        /// </summary>
        private void SkipRegistration()
        {
            if (!CloseOnRegister)
            {
                SettingsData.Default().IsRegistered = true;
                StartApplication();
            }
            else
                this.Close();
        }

        private void StartApplication()
        {
            //Start Main Screen
            _startForm = FormHelper.GetStartUpForm();
            // Subscribed before Show so the chain to _startForm_Closed is in place before the user
            // can close the start-up form.
            _startForm.Closed += _startForm_Closed;

            _startForm.Show();
        }
        #endregion
    }
}
