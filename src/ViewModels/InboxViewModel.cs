/*
 * Loads the signed-in member's inbox through VigilanceService as soon as the view model is built.
 * The load runs in the background and updates InboxMsg and Message when it finishes. When offline,
 * neither property is set and the list stays null.
 */
using evdedex.Models;
using evdedex.Services;
using Plugin.Connectivity;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace evdedex.ViewModels
{
    /// <summary>
    /// The messages addressed to the signed-in member or to all, newest first.
    /// </summary>
    public class InboxViewModel : INotifyPropertyChanged
    {
        readonly VigilanceService vigilanceService = new VigilanceService();
        private List<InboxMsg> _inboxMsg;
        private string _message;

        public InboxViewModel()
        {
            // This task is started and not awaited, so its property changes arrive from a
            // thread-pool thread after the constructor has returned.
            Task.Run(async () =>
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    Message = "Please Wait...";
                    InboxMsg = await vigilanceService.GetInboxMsgAsync();
                    // The "No Message found." notice appears only for a null result; an empty list
                    // leaves Message blank.
                    Message = InboxMsg == null ? "No Message found." : "";
                }
            });
        }

        public List<InboxMsg> InboxMsg
        {
            get { return _inboxMsg; }
            set
            {
                _inboxMsg = value;
                OnPropertyChanged("InboxMsg");
            }
        }

        public string Message
        {
            get { return _message; }
            set
            {
                _message = value;
                OnPropertyChanged("Message");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
