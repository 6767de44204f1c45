/*
 * Backs a list of VigilDisModel records and a reply to one of them, both through VigilanceService.
 * VigilDisCommand loads the list. Setting Slno starts a background load of earlier replies, which
 * are looked up by UidNoVigil and the signed-in user rather than by Slno. UidNoVigil therefore has
 * to be set before Slno for that lookup to be sure of seeing it. SaveVigilReplyCommand posts
 * CommentReply to UidNoVigil, then on success texts it to Mobile and pops the page. All three
 * paths share Message, and the list load and the save both toggle EnableDisableSave.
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
    public class VigilDisViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Used only to pop this page after a successful reply.
        /// </summary>
        private readonly INavigation _navigation;
        private readonly VigilanceService vigilance_ = new VigilanceService();
        private bool _enableState;
        private string _message;
        private List<VigilDisModel> _vigilList;
        private VigilDisModel selectedoff;

        private string _slno;
        private string _mobno;
        private string _nameex;
        private string _uidno;
        private List<vigilReplydis> _vigilReplyList;
        #region sms block
        /// <summary>
        /// Sends the reply text to Mobile after the server accepts it.
        /// </summary>
        private readonly TransferService _tfrserviceforsms = new TransferService();
        #endregion
        public VigilDisViewModel(INavigation navigation)
        {
            _navigation = navigation;
            // Starts enabled so both the list command and Save can be used at once.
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

        public List<VigilDisModel> VigilList
        {
            get
            {
                return _vigilList;
            }
            set
            {
                _vigilList = value;
                OnPropertyChanged("VigilList");
            }
        }
        public VigilDisModel Selectedvigil
        {
            get
            {
                return selectedoff;
            }
            set
            {
                selectedoff = value;
                OnPropertyChanged("Selectedvigil");
            }
        }
        /// <summary>
        /// When offline this does nothing. When online, the control is disabled, and the delay and
        /// fetch run before both the control and Message are restored. Only a null list shows "No
        /// Data Found!!".
        /// </summary>
        private async Task VigilListDisAsync()
        {
            if (CrossConnectivity.Current.IsConnected)
            {
                EnableDisableSave = false;
                Message = "Please Wait.....";
                var delaytask = new delayTask();
                await delaytask.delayTaskTest();
                VigilList = await vigilance_.GetVigilDetailsAsync();
                Message = "";
                EnableDisableSave = true;
                if (VigilList == null)
                {
                    Message = "No Data Found!!";
                }
            }
        }
        public ICommand VigilDisCommand
        {
            get
            {
                // A new Command is built on each read of the property.
                return new Command(async () =>
                {
                    await VigilListDisAsync();
                });
            }

        }

        /// <summary>
        /// An auto-property with no change notification; it is read only when the save command
        /// runs.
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
                // Each assignment starts an unawaited fetch on a thread-pool task. That task
                // writes VigilReplyList and Message from off the UI thread.
                Task.Run(async () => await VigilReplyDisAsync());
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
        public string UidNoVigil
        {
            get
            {
                return _uidno;
            }
            set
            {
                _uidno = value;
                OnPropertyChanged("UidNoVigil");
            }
        }
        public ICommand SaveVigilReplyCommand
        {
            get
            {
                return new Command(async () =>
                {
                    // The two checks together reject null, empty and whitespace-only text; being
                    // offline also does nothing.
                    if (!string.IsNullOrEmpty(CommentReply) && !string.IsNullOrWhiteSpace(CommentReply))
                    {
                        if (CrossConnectivity.Current.IsConnected)
                        {
                            Message = "Please wait...";
                            EnableDisableSave = false;
                            // Addressed to UidNoVigil from Settings.Uidno with flag "VigilReply".
                            // Slno is not part of the saved record.
                            var vigilreply = new VigilReply
                            {
                                toid = UidNoVigil,
                                fmid = Settings.Uidno,
                                msgdetails = CommentReply,
                                datesave = DateTime.Now,
                                flag = "VigilReply"
                            };
                            var savegriv = await vigilance_.PostVigilReplySaveAsync(vigilreply);
                            Message = "";
                            // Only the exact string "OK" counts as success. The SMS is sent before
                            // the alert, and the page is popped with Save left disabled.
                            if (savegriv == "OK")
                            {
                                await _tfrserviceforsms.GetSendOtpAsync(Mobile, CommentReply);
                                await Application.Current.MainPage.DisplayAlert("Message", "Reply to " + NameEx + " has been sent through SMS Successfully.", "OK");
                                await _navigation.PopAsync();
                            }
                            // Any other result, including null, re-enables Save so the reply can
                            // be tried again.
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
        public List<vigilReplydis> VigilReplyList
        {
            get
            {
                return _vigilReplyList;
            }
            set
            {
                _vigilReplyList = value;
                OnPropertyChanged("VigilReplyList");
            }
        }
        /// <summary>
        /// Even though it is triggered by Slno, the query uses UidNoVigil and the signed-in user.
        /// EnableDisableSave is not touched, and an empty list still shows "Previous Reply:".
        /// </summary>
        private async Task VigilReplyDisAsync()
        {
            if (CrossConnectivity.Current.IsConnected)
            {
                Message = "Please Wait... Looking for old reply, if any.";
                VigilReplyList = await vigilance_.GetVigilReplydisAsync(UidNoVigil, Settings.Uidno);
                Message = "Previous Reply:";
                if (VigilReplyList == null)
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
