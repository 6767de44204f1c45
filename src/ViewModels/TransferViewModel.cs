/*
 * Runs a transfer application as a sequence of bound steps. First it loads unit names and grounds;
 * then the member picks three units and a ground and gives a reason. The steps after that check
 * that the input is complete, check eligibility, generate and send an OTP, and finally verify it
 * and save the application. Each step enables or shows the controls for the next one through the
 * EnableDisable and Showhide flags, and writes progress to Message. Every network command does
 * nothing when offline. Saving reads choice1 to choice3 and grou, which only the completeness
 * check confirms are set.
 */
using evdedex.Helpers;
using evdedex.Models;
using evdedex.Services;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Input;
using Xamarin.Forms;
using LinqToTwitter.Common;
using Plugin.Connectivity;
using System.Threading.Tasks;

namespace evdedex.ViewModels
{
    public class TransferViewModel : INotifyPropertyChanged
    {
        private readonly TransferService tfrservice = new TransferService();
        /// <summary>
        /// Input starts enabled while the OTP and final-submission controls start disabled, so the
        /// flow begins at the selection step.
        /// </summary>
        public TransferViewModel()
        {
            EnableDisable = true;
            EnableDisableOTP = false;
            EnableDisableFinalSubmission = false;
        }
        /// <summary>
        /// The reason text and the OTP typed by the member. They are set from the view and raise no
        /// PropertyChanged.
        /// </summary>
        public string Treason { get; set; }
        public string otpverify { get; set; }

        #region VISIBILITY
        bool _showhide;
        public bool Showhide
        {
            get { return this._showhide; }
            set
            { this._showhide = value; OnPropertyChanged("Showhide"); }
        }
        bool _showhide1;
        public bool Showhide1
        {
            get { return this._showhide1; }
            set
            { this._showhide1 = value; OnPropertyChanged("Showhide1"); }
        }
        bool _enable;
        public bool EnableDisable
        {
            get { return this._enable; }
            set
            { this._enable = value; OnPropertyChanged("EnableDisable"); }
        }
        bool _enableotp;
        public bool EnableDisableOTP
        {
            get { return this._enableotp; }
            set
            { this._enableotp = value; OnPropertyChanged("EnableDisableOTP"); }
        }
        bool _enableotpfinal;
        public bool EnableDisableOTPFinal
        {
            get { return this._enableotpfinal; }
            set
            { this._enableotpfinal = value; OnPropertyChanged("EnableDisableOTPFinal"); }
        }
        bool _enableotpfinalsub;
        public bool EnableDisableFinalSubmission
        {
            get { return this._enableotpfinalsub; }
            set
            { this._enableotpfinalsub = value; OnPropertyChanged("EnableDisableFinalSubmission"); }
        }
        string _message;
        public string Message
        {
            get { return this._message; }
            set
            { this._message = value; OnPropertyChanged("Message"); }
        }
        #endregion

        #region Unitnames
        List<Unitname> _unitn;
        public List<Unitname> Unitnames
        {
            get { return this._unitn; }
            set
            { this._unitn = value; OnPropertyChanged("Unitnames"); }
        }
        List<TGround> _ground;
        public List<TGround> Grounds
        {
            get { return this._ground; }
            set
            { this._ground = value; OnPropertyChanged("Grounds"); }
        }

        public ICommand GetUnitNmCommand
        {
            get
            {
                return new Command(async () =>
                {
                    if (CrossConnectivity.Current.IsConnected)
                    {
                        Showhide = true;
                        Message = "Please wait...";
                        //This will cause some delay..
                        Unitnames = await tfrservice.GetUnitNameAsync();
                        // The two lists are fetched one after the other. Only a null Unitnames
                        // counts as no data; a null Grounds is left as is.
                        Grounds = await tfrservice.GetTransGroundAsync();
                        Message = "";
                        if (Unitnames == null)
                        {
                            Message = "No Data Found!!";
                            Showhide = false;
                        }
                    }
                });
            }
        }
        #endregion
        #region Choice1
        Unitname _choice1;
        public Unitname choice1
        {
            get { return _choice1; }
            set
            {
                _choice1 = value;
                OnPropertyChanged("choice1");
            }
        }
        Unitname _choice2;
        public Unitname choice2
        {
            get { return _choice2; }
            set
            {
                _choice2 = value;
                OnPropertyChanged("choice2");
            }
        }
        Unitname _choice3;
        public Unitname choice3
        {
            get { return _choice3; }
            set
            {
                _choice3 = value;
                OnPropertyChanged("choice3");
            }
        }

        TGround grou_;
        public TGround grou
        {
            get { return grou_; }
            set
            {
                grou_ = value;
                OnPropertyChanged("grou");
            }
        }

        #endregion

        #region NEW METHODS
        /// <summary>
        /// The service result decides the next step. "eligible" opens the application section and
        /// EnableDisableOTPFinal, and null shows the pending-or-timeout error. Any other value
        /// leaves Message at the wait text.
        /// </summary>
        public ICommand GetCheckEligibleCommand
        {
            get
            {
                return new Command(async () => 
                {
                    if (CrossConnectivity.Current.IsConnected)
                    {
                        Message = "Please wait...";
                        var val = await tfrservice.GetCheckUidForTfrAsync();
                        if (val == "eligible")
                        {
                            Showhide1 = true;
                            EnableDisableOTPFinal = true;
                            Message = "You can proceed to apply..";
                        }
                        if (val == null)
                        {
                            Message = "Error: Your previous application is pending for decision. OR Session Time Out.";
                            Showhide = false;
                        }
                    }
                });
            }
        }
        #region SAVE_SEND_OTP
        public ICommand GetSaveSendOtpCommand
        {
            get
            {
                return new Command(async () => 
                {
                    if (CrossConnectivity.Current.IsConnected)
                    {
                        int small;
                        using (var rng = System.Security.Cryptography.RandomNumberGenerator.Create())
                        {
                            byte[] bytes = new byte[4];
                            rng.GetBytes(bytes);
                            // The four bytes form a 32-bit value; % 800000 maps it to 0..799999,
                            // so small is 100000..899999. For example, 1234567 % 800000 = 434567,
                            // so small = 534567 and number = 634567.
                            small = 100000 + (int)(BitConverter.ToUInt32(bytes, 0) % 800000);
                        }
                        int number = 100000 + small; //Generates number in range 200000-999999;
                        string otpMessage = "Your OTP for EvdeDex App is " + number + ". Valid for 08 minutes.";
                        Message = "Please wait...";
                        EnableDisable = false;
                        // The OTP is stored through the service before it is sent; the text goes
                        // to the number in Settings.MobNo.
                        await tfrservice.GetSaveOtpAsync(number);
                        var otpsent = await tfrservice.GetSendOtpAsync(Settings.MobNo, otpMessage);
                        if (otpsent == "OTPOK")
                        {
                            EnableDisable = false;
                            EnableDisableOTP = false;
                            Showhide = true;
                            EnableDisableFinalSubmission = true;
                            Message = "OTP sent Successfully to your Registered Mobile";
                        }
                        // A null send result opens final submission just as success does, with a
                        // prompt to type an OTP by hand. Any other result leaves the input
                        // disabled and Message at the wait text.
                        if (otpsent == null)
                        {
                            EnableDisable = false;
                            EnableDisableOTP = false;
                            Showhide = true;
                            EnableDisableFinalSubmission = true;
                            Message = "Enter Manual OTP, if you have.";
                        }
                    }
                }
                );
            }
        }
        #endregion
        #region SAVE_TRANSFER
        public ICommand SaveTransferCommand
        {
            get
            {
                return new Command(async () => 
                {
                    if (CrossConnectivity.Current.IsConnected)
                    {
                        Message = "Please wait...";
                        EnableDisable = false;
                        var otpch = await tfrservice.GetCheckSaveAsync(otpverify);                    
                        // res stays empty unless the OTP check returns "OK", so a wrong OTP falls
                        // through to the error text below.
                        string res = "";
                        if (otpch == "OK")
                        {
                            // Reads unitnm from all three choices and ground from grou, so each
                            // must be non-null here. CheckAllOKCommand is the step that confirms
                            // they are set.
                            TransferSave save = new TransferSave()
                            {
                                uidn = Settings.Uidno,
                                cho1 = choice1.unitnm,
                                cho2 = choice2.unitnm,
                                cho3 = choice3.unitnm,
                                ground1 = grou.ground,
                                remarks = Treason,
                                datesav = DateTime.Today.Date,
                            };
                            res = await tfrservice.PostTransSaveAsync(save);
                        }
                        // Success hides the section and disables final submission. EnableDisable
                        // stays false after either outcome.
                        if (res == "OK")
                        {
                            Message = "Your Transfer Application Is Saved Successfully";
                            Showhide = false;
                            EnableDisableFinalSubmission = false;
                        }                    
                        if (res != "OK")
                        {
                            Message = "Error: Wrong OTP OR Session Time Out. Try again.";
                        }
                    }

                }
                );
            }
        }
        #endregion
        #endregion

        #region OLD_METHODS_USING_WEBVIEW
        public ICommand CheckAllOKCommand
        {
            get
            {
                return new Command( async() => 
                {
                    // The reason must contain non-whitespace text, and each choice and the ground
                    // must be picked with a non-empty name. If any check fails, nothing changes.
                    if (!String.IsNullOrWhiteSpace(Treason) && !String.IsNullOrEmpty(choice1?.unitnm) && !String.IsNullOrEmpty(choice2?.unitnm) && !String.IsNullOrEmpty(choice3?.unitnm) && !String.IsNullOrEmpty(grou?.ground))
                    {
                        EnableDisableOTP = true;
                        // An "eligible" result from GetCheckEligibleCommand turns
                        // EnableDisableOTPFinal back on.
                        EnableDisableOTPFinal = false;
                        await PauseAsync();
                    }
                }
                );
            }
        }
        /// <summary>
        /// Waits one second. The command awaits it after updating the flags, so the command's task
        /// finishes a second later.
        /// </summary>
        private async Task PauseAsync()
        {
            await Task.Delay(1000);
        }
        #endregion

        #region INotifyPropertyChanged Implementation
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }

}
