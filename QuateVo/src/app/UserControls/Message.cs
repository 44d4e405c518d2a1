/*
 * Shows queued messages one at a time in a panel-style box with Ok and an optional Cancel button.
 * Callers add MessageData entries to MessageQueue and call ProcessMessageQueue. The front entry
 * stays in the queue while it is shown and is removed only when a button closes the box, which
 * then raises Ok and moves on to the next entry. Reference travels from the entry to the closing
 * event so a handler can tell which message was answered.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace com.ralletro.sw.elmelin.app.UserControls
{
    public partial class Message : QuateVoUserControl
    {
        private List<MessageData> _messageQueue = new List<MessageData>();

        public Message()
        {
            InitializeComponent();         
        }

        public List<MessageData> MessageQueue
        {
            get { return this._messageQueue; }
        }

        public object Reference { get; set; }

        public string Title
        {
            get { return this.lblTitle.Text; }
            set { this.lblTitle.Text = value; }
        }

        public string MessageText
        {
            get { return this.lblMessage.Text; }
            set { this.lblMessage.Text = value; }
        }

        public event EventHandler<MessageClosedEventArgs> Ok;

        protected void OnOk(MessageClosedEventArgs e)
        {
            if (Ok != null) { Ok(this, e); }
        }

        public void ProcessMessageQueue()
        {
            // Does nothing while a message is already visible, so repeated calls never replace the
            // one on screen. An empty queue or a disposed control also leaves the box hidden.
            if (!IsDisposed && (this.Visible == false) && (this.MessageQueue.Count > 0))
            {
                Title = MessageQueue[0].Title;
                MessageText = MessageQueue[0].Body;
                Reference = MessageQueue[0].Reference;
                // The Cancel panel is set for each message, so an entry without DisplayCancel
                // hides a Cancel button left over from the previous one.
                pnlCancel.Visible = MessageQueue[0].DisplayCancel;

                this.Visible = true;
                this.BringToFront();
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            CloseMessageBox(true);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            CloseMessageBox(false);
        }

        /// <summary>
        /// Hides the box and removes the closed message before Ok is raised, so a handler that
        /// queues another message and calls ProcessMessageQueue shows that one.
        /// </summary>
        private void CloseMessageBox(bool okClicked)
        {
            this.Visible = false;
            MessageQueue.RemoveAt(0);
            // OkClicked is false when Cancel closed the box; Ok fires for both buttons.
            OnOk(new MessageClosedEventArgs
            {
                Reference = Reference,
                OkClicked = okClicked,
            });

            ProcessMessageQueue();
        }

        #region Sub Classes

        public struct MessageData
        {
            #region Public Properties

            public string Title { get; set; }
            public string Body { get; set; }
            public bool DisplayCancel { get; set; }
            public object Reference { get; set; }

            #endregion
        }

        public class MessageClosedEventArgs : EventArgs
        {
            #region Public Properties

            public object Reference { get; set; }
            public bool OkClicked { get; set; }

            #endregion
        }
     
        #endregion
    }
}
