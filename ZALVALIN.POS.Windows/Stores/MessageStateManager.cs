/*
 * Holds the snackbar queue and an error flag so the UI can show messages. Each Show and Notify
 * method sets HasError to match the message kind, then enqueues text. Order-lock failures always
 * count as errors. Order-unlock messages appear only when the unlock did not succeed.
 */
using ZALVALIN.Domain.Common.Models;
using ZALVALIN.Domain.Desktop.Models;
using MaterialDesignThemes.Wpf;
using System;

namespace ZALVALIN.POS.Windows.Stores
{
    public class MessageStateManager : ObservableObject, IMessageStateManager
    {
        private ISnackbarMessageQueue _MessageQueue;
        private bool _HasError;

        public bool HasError
        {
            get
            {
                return this._HasError;
            }
            set 
            {
                this._HasError = value;
                OnPropertyChanged(nameof(HasError));
            }
        }
        /// <summary>
        /// Every read of MessageQueue raises MessageStateChanged, including the reads inside
        /// ShowError and the other methods, so subscribers fire on each message.
        /// </summary>
        public ISnackbarMessageQueue MessageQueue 
        {
            get 
            {
                OnMessageStateChanged();
                return this._MessageQueue;
            }
            set
            {
                this._MessageQueue = value;
                OnPropertyChanged(nameof(MessageQueue));
                this.OnMessageStateChanged();
            }
        }

        public event Action MessageStateChanged;

        private void OnMessageStateChanged()
        {
            MessageStateChanged?.Invoke();
        }

        /// <summary>
        /// The queue is assigned through the property setter, so PropertyChanged and
        /// MessageStateChanged are raised during construction.
        /// </summary>
        public MessageStateManager(ISnackbarMessageQueue snackBar) 
        {
            this.MessageQueue = snackBar;
        }

        public void ShowError(string message)
        {
            // HasError is set before enqueueing, so it already matches the queued message's kind
            // when the message is added.
            this.HasError = true;
            this.MessageQueue.Enqueue(message);
        }
        public void ShowSuccess(string message)
        {
            this.HasError = false;
            this.MessageQueue.Enqueue(message);
        }

        /// <summary>
        /// Always marks an error, even when the response has a true status. A null response gets a
        /// fixed text, and otherwise the server's message is shown.
        /// </summary>
        public void NotifyOrderLock(RequestResponse response) 
        {
            this.HasError = true;
            if (response != null)
            {
                this.MessageQueue.Enqueue(response.message.ToString());
            }
            else 
            {
                this.MessageQueue.Enqueue("Unable to lock order please try after sometime");
            }
        }

        public void NotifyOrderUnlock(RequestResponse response)
        {
            // A successful response enqueues nothing. The second branch can only be reached with a
            // null response, since the first branch already handles a non-null failure.
            if (response != null && !response.status)
            {
                this.HasError = true;
                this.MessageQueue.Enqueue(response.message);
            }
            else if (response == null || !response.status)
            {
                this.HasError = true;
                this.MessageQueue.Enqueue("Unable to Unlock order please try after sometime");
            }
        }
    }
}
