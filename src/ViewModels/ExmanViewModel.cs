/*
 * Two view models back a list page and a reply page for ExmanGriv records, both going through
 * ExmanGrivService. ExmanViewModel fills its list only when ExmanGrivDisCommand runs.
 * ExmanReplyViewModel starts a background load of earlier replies each time Slno is set, and posts
 * CommentReply when SaveExmanReplyCommand runs. On a successful post it texts the reply to Mobile
 * and pops the page. Both classes use EnableDisableSave as the busy flag and Message as the status
 * line, and raise PropertyChanged from every setter so bound controls refresh.
 */
using evdedex.Models;
using evdedex.Services;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Input;
using Xamarin.Forms;
using Plugin.Connectivity;
using System.Runtime.CompilerServices;
using evdedex.Helpers;
using System;
using System.Threading.Tasks;

namespace evdedex.ViewModels
{
    /// <summary>
    /// Holds the records shown on the list page; nothing is fetched at construction, so
    /// ExmanGrivList stays null until the command has run once.
    /// </summary>
    public class ExmanViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// One service instance per view model, reused for every load.
        /// </summary>
        private readonly ExmanGrivService exmanGriv_ = new ExmanGrivService();
        private bool _enableState;
        private string _message;
        private List<ExmanGriv> _exmanGrivList;
        private ExmanGriv selectedoff;
        public ExmanViewModel()
        {
            // Starts enabled so the control is usable before any load has run.
            EnableDisableSave = true;
        }
        public bool EnableDisableSave
        {
            get
            {
                return _enableState;
            }
            set
            {
                _enableState = value;
                OnPropertyChanged("EnableDisableSave");
            }
        }
        public string Message
        {
            get
            {
                return _message;
            }
            set
            {
                _message = value;
                OnPropertyChanged("Message");
            }
        }

        public List<ExmanGriv> ExmanGrivList
        {
            get
            {
                return _exmanGrivList;
            }
            set
            {
                _exmanGrivList = value;
                OnPropertyChanged("ExmanGrivList");
            }
        }
        public ExmanGriv SelectedOff
        {
            get
            {
                return selectedoff;
            }
            set
            {
                selectedoff = value;
                OnPropertyChanged("SelectedOff");
            }
        }
        /// <summary>
        /// When offline this does nothing: no message appears and the list keeps its previous
        /// value. When online, the control is disabled and the status is set before the delay and
        /// the fetch, and both are reset afterwards. Only a null result from the service shows "No
        /// Data Found!!"; an empty list leaves the message blank.
        /// </summary>
        private async Task ExmanGrivDisAsync()
        {
            if (CrossConnectivity.Current.IsConnected)
            {
                EnableDisableSave = false;
                Message = "Please Wait.....";
                var delaytask = new delayTask();
                // The delay runs before the fetch, so its length is added to every load.
                await delaytask.delayTaskTest();
                ExmanGrivList = await exmanGriv_.GetExmanGrivsAsync();
                Message = "";
                EnableDisableSave = true;
                if (ExmanGrivList == null)
                {
                    Message = "No Data Found!!";
                }
            }
        }
        public ICommand ExmanGrivDisCommand
        {
            get
            {
                // The getter builds a new Command each time it is read. The async lambda runs as a
                // fire-and-forget delegate, so Execute returns at the first await.
                return new Command(async () =>
                {
                    await ExmanGrivDisAsync();
                });
            }

        }
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName supplies the property name when no argument is given; every setter here
        /// passes the name explicitly.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

    }
    /// <summary>
    /// Reply page for one record. Slno, Mobile and NameEx are set from outside; the class holds the
    /// earlier replies and the text being written in CommentReply.
    /// </summary>
    public class ExmanReplyViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Used to pop this page after a successful save, or when ExmanNavigationCommand runs.
        /// </summary>
        private readonly INavigation _navigation;
        private readonly ExmanGrivService exmanGriv_ = new ExmanGrivService();
        private bool _enableState;
        private string _message;
        private string _slno;
        private string _mobno;
        private string _nameex;
        private List<ExmanReplyDisplay> _exmanReplyList;
        #region sms block
        /// <summary>
        /// Sends the reply text to Mobile, but only after the server has accepted the save.
        /// </summary>
        private readonly TransferService _tfrserviceforsms = new TransferService();
        #endregion
        public ExmanReplyViewModel(INavigation navigation)
        {
            _navigation = navigation;
            EnableDisableSave = true;
        }
        public bool EnableDisableSave
        {
            get
            {
                return _enableState;
            }
            set
            {
                _enableState = value;
                OnPropertyChanged("EnableDisableSave");
            }
        }
        public string Message
        {
            get
            {
                return _message;
            }
            set
            {
                _message = value;
                OnPropertyChanged("Message");
            }
        }
        /// <summary>
        /// An auto-property that raises no change notification; it is read only when
        /// SaveExmanReplyCommand runs.
        /// </summary>
        public string CommentReply
        {
            get; set;
        }
        public string Slno
        {
            get
            {
                return _slno;
            }
            set
            {
                _slno = value;
                OnPropertyChanged("Slno");
                // Every assignment, even of the same value, starts a new fetch on a thread-pool
                // task that is not awaited. The setter therefore returns at once, and the list and
                // Message changes are raised from that background task.
                Task.Run(async () => await ExmanReplyDisAsync());
            }
        }
        public string Mobile
        {
            get
            {
                return _mobno;
            }
            set
            {
                _mobno = value;
                OnPropertyChanged("Mobile");
            }
        }
        public string NameEx
        {
            get
            {
                return _nameex;
            }
            set
            {
                _nameex = value;
                OnPropertyChanged("NameEx");
            }
        }

        public ICommand SaveExmanReplyCommand
        {
            get
            {
                return new Command(async () =>
                {
                    // The two checks together reject null, empty and whitespace-only text, so a
                    // blank reply does nothing. Being offline also does nothing.
                    if (!string.IsNullOrEmpty(CommentReply) && !string.IsNullOrWhiteSpace(CommentReply))
                    {
                        if (CrossConnectivity.Current.IsConnected)
                        {
                            Message = "Please wait...";
                            EnableDisableSave = false;
                            // Slno becomes idexman, the sender is the signed-in user from
                            // Settings.Uidno, and datesave is the local device time.
                            var exmannreply = new ExmanGriveReplyModel
                            {
                                idexman = Slno,
                                senderuid = Settings.Uidno,
                                nameexman = NameEx,
                                replytext = CommentReply,
                                exmobile = Mobile,
                                datesave = DateTime.Now
                            };
                            var savegriv = await exmanGriv_.PostExmanGrivSaveAsync(exmannreply);
                            Message = "";
                            // Only the exact string "OK" counts as success. The SMS goes out after
                            // the save, and the page is then popped with Save still disabled.
                            if (savegriv == "OK")
                            {
                                await _tfrserviceforsms.GetSendOtpAsync(Mobile, CommentReply);
                                await Application.Current.MainPage.DisplayAlert("Message", "Reply to " + NameEx + " has been sent through SMS Successfully.", "OK");
                                await _navigation.PopAsync();
                            }
                            // Any other result, including null, re-enables Save so the user can
                            // try again.
                            if (savegriv != "OK")
                            {
                                EnableDisableSave = true;
                                await Application.Current.MainPage.DisplayAlert("Message", "Error: Try again later. ", "OK");
                            }
                        }
                    }
                });
            }
        }
        public ICommand ExmanNavigationCommand
        {
            get
            {
                return new Command(async () =>
                {
                    await _navigation.PopAsync();
                });
            }
        }

        public List<ExmanReplyDisplay> ExmanReplyList
        {
            get
            {
                return _exmanReplyList;
            }
            set
            {
                _exmanReplyList = value;
                OnPropertyChanged("ExmanReplyList");
            }
        }
        /// <summary>
        /// Looks up earlier replies by Slno. Unlike the list load, it leaves EnableDisableSave
        /// alone. "Previous Reply:" is shown for any non-null list, including an empty one.
        /// </summary>
        private async Task ExmanReplyDisAsync()
        {
            if (CrossConnectivity.Current.IsConnected)
            {
                Message = "Please Wait... Looking for old reply, if any.";
                ExmanReplyList = await exmanGriv_.GetExmanReplyDisAsync(Slno);
                Message = "Previous Reply:";
                if (ExmanReplyList == null)
                {
                    Message = "No Data Found!!";
                }
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

    }
}
