/*
 * Posts a message from the signed-in user through VigilanceService, either to the single user
 * named by UidNo or, through a separate call, with forall set to "yes". The target is chosen by
 * two flags. Setting TrueFalseS2 always sets TrueFalseS1 to its opposite and shows or hides the
 * reason area, so the flags stay opposite as long as only TrueFalseS2 is written. Setting
 * MessagePass recomputes HideSubmit. SaveMessageCommand sends the message and reports the outcome
 * in an alert.
 */
using evdedex.Helpers;
using evdedex.Models;
using evdedex.Services;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Xamarin.Forms;
using Plugin.Connectivity;

namespace evdedex.ViewModels
{
    public class MessagetoUserViewModel : INotifyPropertyChanged
    {
        bool _showhidebar;
        bool truefalse1;
        bool truefalse2;

        string _messagepass;
        bool _hidesubmit;
        readonly VigilanceService vigilanceService = new VigilanceService();
        string _message;
        bool _enabledis;
        string _uidnoformsg;

        public MessagetoUserViewModel()
        {
            // Setting TrueFalseS2 runs ReasonForDirectCommand, which leaves TrueFalseS1 false and
            // ShowHideReason true. The constructor then sets ShowHideReason back to false. The
            // starting state is therefore S2 true, S1 false, reason hidden.
            TrueFalseS2 = true;
            EnableDisable = true;
            ShowHideReason = false;
            HideSubmit = false;
        }
        public bool ShowHideReason
        {
            get
            {
                return _showhidebar;
            }
            set
            {
                _showhidebar = value;
                OnPropertyChanged("ShowHideReason");
            }
        }
        public bool TrueFalseS1
        {
            get
            {
                return truefalse1;
            }
            set
            {
                truefalse1 = value;
                OnPropertyChanged("TrueFalseS1");
            }
        }
        public bool TrueFalseS2
        {
            get
            {
                return truefalse2;
            }
            set
            {
                truefalse2 = value;
                OnPropertyChanged("TrueFalseS2");
                // Runs after the notification, so bindings see TrueFalseS2 change before the flags
                // that depend on it.
                ReasonForDirectCommand();
            }
        }
        /// <summary>
        /// The two conditions cover both values of TrueFalseS2, so exactly one branch runs on each
        /// set.
        /// </summary>
        private void ReasonForDirectCommand()
        {
            if (TrueFalseS2)
            {
                TrueFalseS1 = false;
                ShowHideReason = true;
            }
            if (TrueFalseS2 == false)
            {
                TrueFalseS1 = true;
                ShowHideReason = false;
            }
        }
        public string MessagePass
        {
            get
            {
                return _messagepass;
            }
            set
            {
                _messagepass = value;
                OnPropertyChanged("MessagePass");
                showSubmit();
            }
        }
        void showSubmit()
        {
            // For example, "  " leaves HideSubmit false and "hi" sets it true.
            if (!string.IsNullOrEmpty(MessagePass) && !string.IsNullOrWhiteSpace(MessagePass))
            {
                HideSubmit = true;
            }
            else
            {
                HideSubmit = false;
            }
        }
        public bool HideSubmit
        {
            get
            {
                return _hidesubmit;
            }
            set
            {
                _hidesubmit = value;
                OnPropertyChanged("HideSubmit");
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
        public bool EnableDisable
        {
            get
            {
                return _enabledis;
            }
            set
            {
                _enabledis = value;
                OnPropertyChanged("EnableDisable");
            }
        }
        public string UidNo
        {
            get
            {
                return _uidnoformsg;
            }
            set
            {
                _uidnoformsg = value;
                OnPropertyChanged("UidNo");
            }
        }
        /// <summary>
        /// Copied into linkurl on whichever message model is built, null included.
        /// </summary>
        public string URLink { get; set; }
        public ICommand SaveMessageCommand
        {
            get
            {
                return new Command(async () =>
                {
                    // When offline the command does nothing and gives no feedback.
                    if (CrossConnectivity.Current.IsConnected)
                    {
                        Message = "Please wait...";
                        EnableDisable = false;
                        // Starts empty, so if neither branch runs the result is not "OK" and the
                        // error alert is shown.
                        var savegriv = "";
                        // A direct send needs TrueFalseS2 true and a non-blank UidNo. With a blank
                        // UidNo nothing is posted and the error alert follows. MessagePass is not
                        // checked again here.
                        if (TrueFalseS2.Equals(true) && !string.IsNullOrEmpty(UidNo) && !string.IsNullOrWhiteSpace(UidNo))
                        {
                            var messageuseronly = new MessagetoUserOnly
                            {
                                toid = UidNo,
                                fmid = Settings.Uidno,
                                msgdetails = MessagePass,
                                datesave = DateTime.Now,
                                linkurl = URLink
                            };
                            savegriv = await vigilanceService.PostMessageSaveonlyAsync(messageuseronly);
                            Message = "";
                        }
                        // Checked separately from the first branch. If both flags were true, both
                        // posts would run and savegriv would hold the second result.
                        if (TrueFalseS1.Equals(true))
                        {
                            var messageforservice = new MessagetoUserService
                            {
                                fmid = Settings.Uidno,
                                msgdetails = MessagePass,
                                datesave = DateTime.Now,
                                forall = "yes",
                                linkurl = URLink
                            };
                            savegriv = await vigilanceService.PostMessageSaveAsync(messageforservice);
                            Message = "";
                        }
                        if (savegriv == "OK")
                        {
                            await Application.Current.MainPage.DisplayAlert("Message", "Message Sent Successfully. ", "OK");
                        }
                        if (savegriv != "OK")
                        {
                            await Application.Current.MainPage.DisplayAlert("Message", "Error: Try again later. ", "OK");
                        }
                        // Re-enabled after either outcome. Message is cleared only inside the
                        // branches, so when neither branch runs it stays "Please wait...".
                        EnableDisable = true;
                    }
                });
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
