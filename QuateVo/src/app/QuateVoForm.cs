/*
 * Base window for the app's screens: it adds a top menu and, only at runtime, a hidden message
 * panel, and it handles the sync flow. The constructor records the current culture, and each
 * activation compares it with the settings: if the culture changed, texts are reset, and the
 * menu's sync warning is always refreshed. Every ShowMessage overload adds a message to the
 * panel's queue. When a message closes, _message_Ok raises ShowSyncScreen if the closed message
 * was the sync prompt (reference SYNC_MESSAGE) and OK was clicked, then calls both MessageClosed
 * hooks. The chain runs: Sync menu click, prompt, OK, event.
 */
using System;
using System.Collections.Generic;
using com.ralletro.sw.elmelin.app.Code;
using com.ralletro.sw.elmelin.app.Extentions;
using com.ralletro.sw.elmelin.app.UserControls;
using com.ralletro.sw.elmelin.data;
using Message = com.ralletro.sw.elmelin.app.UserControls.Message;

using System.Windows.Forms;

namespace com.ralletro.sw.elmelin.app
{
    public class QuateVoForm : Form
    {
        public const string APP_NAME = "QuateVo";

        protected Message _message;
        private TopMenu _topMenu;
        private string _currentCulture;

        // -----------------------------------------------------------------------------------------
        #region Constants

        private const string SYNC_MESSAGE = "SYNC_MESSAGE";

        #endregion

        // -----------------------------------------------------------------------------------------
        #region Properties

        public TopMenu FormMenu { get { return _topMenu; } }

        /// <summary>
        /// Horizontal DPI divided by 96, so 120 DPI gives 1.25 and 96 DPI gives 1.0. If creating
        /// the Graphics throws, it falls back to 1.0.
        /// </summary>
        public float DPISizeFactor
        {
            get
            {
                try
                {
                    using (var graphics = CreateGraphics())
                    {
                        return graphics.DpiX / 96.0f;
                    }
                }
                catch (Exception) { }

                return 1.0f;
            }
        }

        /// <summary>
        /// Set to true at the start of Dispose, before the base disposal runs.
        /// </summary>
        public bool IsDisposed
        {
            get;
            private set;
        }

        #endregion

        // -----------------------------------------------------------------------------------------
        #region Constructor

        public QuateVoForm()
        {
            InitializeComponent();
            // Stores the culture at construction so OnActivated can notice a later change in
            // settings.
            _currentCulture = SettingsData.Default().Culture;
        }

        #endregion

        #region Events

        public event EventHandler ShowSyncScreen;
        /// <summary>
        /// Always passes EventArgs.Empty to handlers, whatever e holds.
        /// </summary>
        protected void OnShowSyncScreen(EventArgs e)
        {
            if (ShowSyncScreen != null)
                ShowSyncScreen(this, EventArgs.Empty);
        }

        #endregion

        #region Methods

        public void ShowMessage(string title, string message)
        {
            ShowMessage(title, message, null, false);
        }

        public void ShowMessage(string title, string message, object reference)
        {
            ShowMessage(title, message, reference, false);
        }

        /// <summary>
        /// Does nothing unless SettingsData.IsRuntime is true, because _message is only created at
        /// runtime. The message is appended to the panel's queue and then the panel is asked to
        /// process the queue. A reference given here comes back in MessageClosed, so callers can
        /// tell which message closed.
        /// </summary>
        public void ShowMessage(string title, string message, object reference, bool displayCancel)
        {
            if (SettingsData.IsRuntime)
            {
                List<Message.MessageData> messageQueue = _message.MessageQueue;
                Message.MessageData messageData = new Message.MessageData();
                messageData.Title = title;
                messageData.Body = message;
                messageData.Reference = reference;
                messageData.DisplayCancel = displayCancel;

                messageQueue.Add(messageData);
                _message.ProcessMessageQueue();
            }
        }

        /// <summary>
        /// Hooks for derived forms. On every close the single-argument one is called first, then
        /// the one with okClicked.
        /// </summary>
        public virtual void MessageClosed(object reference) { }
        public virtual void MessageClosed(object reference, bool okClicked) { }

        #endregion

        // -----------------------------------------------------------------------------------------
        #region Dispose Method

        protected override void Dispose(bool disposing)
        {
            IsDisposed = true;
            base.Dispose(disposing);
        }

        #endregion

        // -----------------------------------------------------------------------------------------
        #region Override Methods

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);

            if (_currentCulture != SettingsData.Default().Culture)
            {
                _currentCulture = SettingsData.Default().Culture;
                // Runs only when the culture differs, so plain reactivation does not rebuild the
                // texts.
                ResetText();
            }

            CheckSyncStatus();
        }

        /// <summary>
        /// The base only resets the menu text, so an override that skips base leaves the menu in
        /// the old culture.
        /// </summary>
        protected virtual void ResetText()
        {
            this.FormMenu.ResetText();
        }

        /// <summary>
        /// Returns false and shows a localised message when the box text is null or empty.
        /// Whitespace-only text passes. friendlyName is formatted into both the title and the body.
        /// </summary>
        protected bool ValidateRequired(TextBox c, string friendlyName)
        {
            bool result = true;
            if (string.IsNullOrEmpty(c.Text))
            {
                result = false;
                ShowMessage(string.Format(this.GetLocalisedText("QuateVoForm_Required_Title"), friendlyName),
                        string.Format(this.GetLocalisedText("QuateVoForm_Required_Message"), friendlyName));
            }

            return result;
        }

        protected virtual void _message_Ok(object sender, Message.MessageClosedEventArgs e)
        {
            // The reference is matched by its ToString value and OK must be clicked. Cancel on the
            // sync prompt only runs the hooks.
            if (e.Reference != null &&
                    e.Reference.ToString() == SYNC_MESSAGE &&
                    e.OkClicked)
            {
                DisplaySyncScreen();
            }

            // Exceptions thrown by derived hooks are swallowed here, after the sync screen has
            // already been requested.
            try
            {
                MessageClosed(e.Reference);
                MessageClosed(e.Reference, e.OkClicked);
            }
            catch (Exception) { }
        }

        #endregion

        // -----------------------------------------------------------------------------------------
        #region Component Designer generated code

        private void _topMenu_SettingsClick(object sender, EventArgs e)
        {
            FormHelper.OpenForm<Settings>();
        }

        private void _topMenu_SyncClick(object sender, EventArgs e)
        {
            DisplaySyncScreenPrompt();
        }

        /// <summary>
        /// The message panel is built only at runtime. It is 220x130 at (10,10) and stays hidden
        /// until the queue shows it. The 30-pixel top menu is always built and docked to the top.
        /// </summary>
        private void InitializeComponent()
        {
            if (SettingsData.IsRuntime)
            {
                _message = new Message();
                _message.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
                _message.Location = new System.Drawing.Point(10, 10);
                _message.Size = new System.Drawing.Size(220, 130);
                _message.Visible = false;
                _message.Ok += new EventHandler<Message.MessageClosedEventArgs>(_message_Ok);
                Controls.Add(_message);
            }

            _topMenu = new TopMenu();
            _topMenu.Width = this.Width;
            _topMenu.Height = 30;
            _topMenu.Dock = DockStyle.Top;
            _topMenu.SettingsClick += new EventHandler(_topMenu_SettingsClick);
            _topMenu.SyncClick += new EventHandler(_topMenu_SyncClick);
            Controls.Add(_topMenu);
        }

        #endregion

        protected void CheckSyncStatus()
        {
            // The sync warning is shown whenever saved data exists.
            _topMenu.DisplaySyncWarning = SavedDataAccessBase.Exists();
        }

        protected virtual void DisplaySyncScreenPrompt()
        {
            // Passes SYNC_MESSAGE as the reference and turns Cancel on, so _message_Ok can tell an
            // OK on this prompt apart from any other message.
            ShowMessage(this.GetLocalisedText("QuateVoForm_Sync_Title"),
                        this.GetLocalisedText("QuateVoForm_Sync_Message"),
                        SYNC_MESSAGE,
                        true);
        }

        protected virtual void DisplaySyncScreen()
        {
            OnShowSyncScreen(EventArgs.Empty);
        }
    }
}
