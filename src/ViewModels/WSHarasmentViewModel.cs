/*
 * Shows the reports for one sender and posts a reply to the selected one through
 * WomenHarasService. Setting Senderuid starts a background load of that sender's reports into
 * WomenGrivList_. WomenHarasReplySaveCommand builds the reply from SelectedWomenReport and
 * MessagePass and marks it "OUT". On success it texts MessagePass to SenderMobile and hides the
 * overlay. The list and the reply overlay each have their own enable flag and message line, so
 * they report progress independently.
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
    public class WSHarasmentViewModel : INotifyPropertyChanged
    {
        private readonly INavigation _navigation;
        private bool _enableState;
        /// <summary>
        /// Backing field for EnableDisable, the reply overlay's flag, kept separate from
        /// EnableDisableSave.
        /// </summary>
        private bool _enableState2;
        private bool _showHideOverlay;
        private readonly WomenHarasService womenHarasService = new WomenHarasService();
        private string _message;
        private string _message2;
        private string _uidnosender;
        private string _senderMobile;
        private List<WomenHarasDisplay> _womenGrivList;
        private WomenHarasDisplay selectedharas;
        #region sms block
        /// <summary>
        /// Sends the reply text to SenderMobile once the save succeeds.
        /// </summary>
        private readonly TransferService _tfrserviceforsms = new TransferService();
        #endregion
        public WSHarasmentViewModel(INavigation navigation)
        {
            _navigation = navigation;
            EnableDisableSave = true;
            EnableDisable = true;
            // The overlay starts hidden; this class only ever sets it to false.
            ShowHideOverlay = false;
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
        public bool EnableDisable
        {
            get
            {
                return _enableState2;
            }
            set
            {
                _enableState2 = value;
                OnPropertyChanged("EnableDisable");
            }
        }
        public bool ShowHideOverlay
        {
            get
            {
                return _showHideOverlay;
            }
            set
            {
                _showHideOverlay = value;
                OnPropertyChanged("ShowHideOverlay");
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
        public string Message2
        {
            get
            {
                return _message2;
            }
            set
            {
                _message2 = value;
                OnPropertyChanged("Message2");
            }
        }
        public string Senderuid
        {
            get
            {
                return _uidnosender;
            }
            set
            {
                _uidnosender = value;
                OnPropertyChanged("Senderuid");
                // Every assignment starts an unawaited load on a thread-pool task, so the list and
                // Message are updated from off the UI thread.
                Task.Run(async () => await WomenGriDetailsAsync());
            }
        }
        public string SenderMobile
        {
            get
            {
                return _senderMobile;
            }
            set
            {
                _senderMobile = value;
                OnPropertyChanged("SenderMobile");
            }
        }
        public List<WomenHarasDisplay> WomenGrivList_
        {
            get
            {
                return _womenGrivList;
            }
            set
            {
                _womenGrivList = value;
                OnPropertyChanged("WomenGrivList_");
            }
        }
        public WomenHarasDisplay SelectedWomenReport
        {
            get
            {
                return selectedharas;
            }
            set
            {
                selectedharas = value;
                OnPropertyChanged("SelectedWomenReport");
            }
        }
        /// <summary>
        /// Loads the reports for Senderuid. When offline the previous list stays. An empty list
        /// clears Message, and only null shows "No Data Found!!".
        /// </summary>
        private async Task WomenGriDetailsAsync()
        {
            if (CrossConnectivity.Current.IsConnected)
            {
                Message = "Please Wait.....";
                WomenGrivList_ = await womenHarasService.GetWomenHarasRepoAsync(Senderuid);
                Message = "";
                if (WomenGrivList_ == null)
                {
                    Message = "No Data Found!!";
                }
            }
        }

        /// <summary>
        /// Plain auto-property with no change notification. It is read both for the saved text and
        /// for the SMS.
        /// </summary>
        public string MessagePass
        {
            get; set;
        }
        public ICommand WomenHarasReplySaveCommand

        {
            get
            {
                return new Command(async () =>
                {
                    // When offline the command does nothing.
                    if (CrossConnectivity.Current.IsConnected)
                    {

                        Message2 = "Please wait...";
                        EnableDisable = false;
                        // Starts empty, so a blank MessagePass skips the post and falls through to
                        // the error alert.
                        var savegriv = "";

                        if (!string.IsNullOrEmpty(MessagePass) && !string.IsNullOrWhiteSpace(MessagePass))
                        {
                            // Needs a selected report, since every id here is read from
                            // SelectedWomenReport. The report's uidn fills both uidn and recedid,
                            // and the signed-in user is fordid.
                            var savewomenharas = new WomenReplySaveM
                            {
                                sharasID = SelectedWomenReport.sharasID,
                                uidn = SelectedWomenReport.uidn,
                                fordid = Settings.Uidno,
                                recedid = SelectedWomenReport.uidn,
                                sharasgriv = MessagePass,
                                inouts = "OUT",
                                datesave = DateTime.Now
                            };
                            savegriv = await womenHarasService.PostWomenSaveAsync(savewomenharas);
                            Message2 = "";
                        }
                        // Only the exact string "OK" counts as success. EnableDisable stays false
                        // on this path while the overlay is hidden.
                        if (savegriv == "OK")
                        {
                            await _tfrserviceforsms.GetSendOtpAsync(SenderMobile, MessagePass);
                            await Application.Current.MainPage.DisplayAlert("Message", "Reply Sent Successfully. ", "OK");
                            ShowHideOverlay = false;
                        }
                        // On failure the overlay is re-enabled and then hidden; Message2 still
                        // holds "Please wait..." if the post was skipped.
                        if (savegriv != "OK")
                        {
                            await Application.Current.MainPage.DisplayAlert("Message", "Error: Try again later. ", "OK");
                            EnableDisable = true;
                            ShowHideOverlay = false;
                        }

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
