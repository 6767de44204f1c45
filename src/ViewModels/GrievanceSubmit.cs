/*
 * Posts one of three kinds of report (a SaveGrivDirect grievance, a VigilSave or a WmenHaras),
 * each guarded by a one-time code. A send command builds a six-digit code, stores it through
 * TransferService and texts it to Settings.MobNo; a save command then sends the typed OtpText to
 * GetCheckSaveAsync and, on "OK", posts the report through GrivService and pops the page. Bindable
 * flags (HideSubmit, HideSubmit1, OtpTxtShow, BtnFinalShow, ShowHideOverlay, EnableDisable) step
 * the page through these stages. Some setters recompute others: MessagePass drives HideSubmit,
 * OtpText drives BtnFinalShow, and TrueFalseS2 flips TrueFalseS1 and ShowHideReason. The grievance
 * path also needs the category list loaded and a Catgriv chosen before a code is sent.
 */
using Plugin.Connectivity;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using Xamarin.Forms;
using evdedex.Services;
using Newtonsoft.Json;
using evdedex.Helpers;
using evdedex.Models;
using System.Windows.Input;

namespace evdedex.ViewModels
{
    public class GrievanceSubmit : INotifyPropertyChanged
    {

        /// <summary>
        /// Set once by the constructor. Each save command pops it after a save reply of "OK".
        /// </summary>
        INavigation _navigation;

        /// <summary>
        /// Fetches the category list and posts every kind of report. A fetch result of null is read
        /// as no data, and a post reply of "OK" as success.
        /// </summary>
        GrivService grivService = new GrivService();

        /// <summary>
        /// Stores, texts and later checks the one-time code. Send replies are compared with "OTPOK"
        /// and null, check replies with "OK".
        /// </summary>
        TransferService _otpservice = new TransferService();

        private List<GrivCategory> _grivcategory;

        /// <summary>
        /// Read only by the grievance save, and only in the TrueFalseS2 branch, where it must hold
        /// non-blank text or nothing is posted.
        /// </summary>
        public string ReasonTxt { get; set; }

        public string OnOff { get; set; }

        /// <summary>
        /// Filled by GrivCateoryCommand. A null value shows "No Data Found!!".
        /// </summary>
        public List<GrivCategory> GrivCat
        {
            get { return _grivcategory; }
            set
            {
                _grivcategory = value;
                OnPropertyChanged("GrivCat");
            }
        }

        private string _message;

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

        private string _messagepass;

        /// <summary>
        /// The report text used by all three saves and both send commands, each of which needs it
        /// non-blank. Setting it re-runs showSubmit.
        /// </summary>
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

        private bool _enableDisable;
        /// <summary>
        /// Becomes true once a category load finishes. It is cleared at the start of every save and
        /// set back to true only when that save fails.
        /// </summary>
        public bool EnableDisable
        {
            get
            {
                return _enableDisable;
            }
            set
            {
                _enableDisable = value;
                OnPropertyChanged("EnableDisable");
            }
        }

        private bool _disableFirstBtn;
        public bool DisableFirstBtn
        {
            get
            {
                return _disableFirstBtn;
            }
            set
            {
                _disableFirstBtn = value;
                OnPropertyChanged("DisableFirstBtn");
            }
        }

        private bool _showHideReason;
        public bool ShowHideReason
        {
            get
            {
                return _showHideReason;
            }
            set
            {
                _showHideReason = value;
                OnPropertyChanged("ShowHideReason");
            }
        }

        bool truefalse1;
        /// <summary>
        /// Set to the opposite of TrueFalseS2 whenever S2 is set. Setting S1 directly does not
        /// touch S2, which is the only way the two can end up equal.
        /// </summary>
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

        bool truefalse2;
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

                // Runs after the notification, so the page sees TrueFalseS2 change first, then
                // TrueFalseS1 and ShowHideReason.
                ReasonForDirectCommand();
            }
        }

        /// <summary>
        /// Keeps the two channel choices opposite. S2 true clears S1 and shows the reason. S2 false
        /// sets S1 back and hides the reason. The two ifs cover both values, so exactly one of them
        /// runs.
        /// </summary>
        private void ReasonForDirectCommand()
        {
            if (TrueFalseS2 == true)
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

        public ICommand GrivCateoryCommand
        {
            get
            {
                // Each read of the property builds a new Command. When offline it does nothing at
                // all.
                return new Command(async () =>
                {
                    if (CrossConnectivity.Current.IsConnected)
                    {
                        ShowHideOverlay = true;

                        Message = "Please Wait.....";

                        // The pause is awaited before the fetch, so "Please Wait....." stays up
                        // for at least its length.
                        delayTask dt = new delayTask();
                        await dt.delayTaskTest();

                        GrivCat = await grivService.GetGrivCategorykAsync();

                        Message = "";

                        // Both flags are set before the null check. A null list sets
                        // DisableFirstBtn back to true but leaves EnableDisable true.
                        EnableDisable = true;
                        DisableFirstBtn = false;

                        if (GrivCat == null)
                        {
                            ShowHideOverlay = false;

                            Message = "No Data Found!!";
                            DisableFirstBtn = true;
                        }
                        ShowHideOverlay = false;
                    }
                });
            }
        }

        private bool _hidesubmit;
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

        private bool _hidesubmit1;
        public bool HideSubmit1
        {
            get
            {
                return _hidesubmit1;
            }
            set
            {
                _hidesubmit1 = value;
                OnPropertyChanged("HideSubmit1");
            }
        }

        /// <summary>
        /// HideSubmit follows MessagePass. Example: typing "a" gives HideSubmit true and
        /// HideSubmit1 false. Deleting it gives HideSubmit false and leaves HideSubmit1 unchanged.
        /// </summary>
        private void showSubmit()
        {
            if (!string.IsNullOrEmpty(MessagePass) && !string.IsNullOrWhiteSpace(MessagePass))
            {
                HideSubmit = true;
                HideSubmit1 = false;
            }
            else
            {
                HideSubmit = false;
            }
        }

        private bool OtpTxtShow_;
        /// <summary>
        /// Starts false. It is set true after either handled send outcome ("OTPOK" or null) and
        /// never set back to false here.
        /// </summary>
        public bool OtpTxtShow
        {
            get
            {
                return OtpTxtShow_;
            }
            set
            {
                OtpTxtShow_ = value;
                OnPropertyChanged("OtpTxtShow");
            }
        }

        private bool _ShowHideOverlay;
        public bool ShowHideOverlay
        {
            get { return _ShowHideOverlay; }
            set
            {
                _ShowHideOverlay = value;
                OnPropertyChanged("ShowHideOverlay");
            }
        }

        private bool BtnFinalShow_;
        public bool BtnFinalShow
        {
            get
            {
                return BtnFinalShow_;
            }
            set
            {
                BtnFinalShow_ = value;
                OnPropertyChanged("BtnFinalShow");
            }
        }


        private GrivCategory catgriv_;
        public GrivCategory Catgriv
        {
            get
            {
                return catgriv_;
            }
            set
            {
                catgriv_ = value;
                OnPropertyChanged("Catgriv");
            }
        }

        private string OtpText_;
        /// <summary>
        /// The code the user types. Each change re-runs showfinalbtn, and every save command passes
        /// it to GetCheckSaveAsync as it stands.
        /// </summary>
        public string OtpText
        {
            get
            {
                return OtpText_;
            }
            set
            {
                OtpText_ = value;
                OnPropertyChanged("OtpText");
                showfinalbtn();
            }
        }

        private string MessageMobile_;
        public string MessageMobile
        {
            get
            {
                return MessageMobile_;
            }
            set
            {
                MessageMobile_ = value;
                OnPropertyChanged("MessageMobile");
            }
        }

        /// <summary>
        /// BtnFinalShow is true for any non-blank OtpText and false for null, empty or space-only
        /// text. Length and digits are not checked here; only GetCheckSaveAsync judges the code.
        /// </summary>
        private void showfinalbtn()
        {
            if (!string.IsNullOrEmpty(OtpText) && !string.IsNullOrWhiteSpace(OtpText))
            {
                BtnFinalShow = true;
            }
            else
            {
                BtnFinalShow = false;
            }
        }

        /// <summary>
        /// Draws four bytes from the cryptographic generator as an unsigned value from 0 to
        /// 4294967295 and maps it into 100000..899999. Example: 1234567 % 800000 = 434567, and
        /// adding 100000 gives 534567.
        /// </summary>
        private static int NextOtpOffset()
        {
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                byte[] bytes = new byte[4];
                rng.GetBytes(bytes);
                uint value = BitConverter.ToUInt32(bytes, 0);
                return (int)(value % 800000u) + 100000;
            }
        }

        public ICommand GetSaveSendOtpGrivSubmitCommand
        {
            get
            {
                return new Command(async () =>
                {
                    try
                    {
                        // Every condition must hold or no code is made. If Catgriv is null,
                        // reading givcategory throws. Of the other failed conditions, only the
                        // no-channel case gets an alert, below.
                        if (!string.IsNullOrEmpty(MessagePass) && !string.IsNullOrWhiteSpace(MessagePass) && CrossConnectivity.Current.IsConnected && !string.IsNullOrEmpty(Catgriv.givcategory) &&
                            (TrueFalseS1 == true || TrueFalseS2 == true))
                        {
                            ShowHideOverlay = true;

                            // The extra 100000 moves the code into 200000..999999, so it always
                            // has six digits. For example, 534567 becomes 634567.
                            int otpn = 100000 + NextOtpOffset();
                            string otpMessage = "Your OTP for EvdeDex App is " + otpn + ". Valid for 08 minutes.";

                            MessageMobile = "Please wait...";

                            // The code is stored before the text goes out. The save commands later
                            // pass the typed code to GetCheckSaveAsync and need "OK" back. The
                            // store's own reply is not inspected.
                            await _otpservice.GetSaveOtpAsync(otpn);

                            // The text is built from the same otpn that was stored just above.
                            string otpsent = await _otpservice.GetSendOtpAsync(Settings.MobNo, otpMessage);

                            delayTask dt_ = new delayTask();
                            await dt_.delayTaskTest();

                            ShowHideOverlay = false;

                            // Only "OTPOK" and null are handled. Any other reply turns the overlay
                            // off but leaves the code field hidden and "Please wait..." showing.
                            if (otpsent == "OTPOK")
                            {
                                ShowHideOverlay = false ;

                                OtpTxtShow = true;

                                MessageMobile = "OTP sent Successfully to Registered Mobile No.";
                                HideSubmit = false;

                                // HideSubmit is cleared at once, but HideSubmit1 is set only after
                                // delayTaskTest15 completes. In between, neither flag is true.
                                await dt_.delayTaskTest15();
                                HideSubmit1 = true;
                            }

                            // A null reply still opens the code field, and the message asks for a
                            // manually generated code. The save commands check that code the same
                            // way as a texted one.
                            if (otpsent == null)
                            {
                                ShowHideOverlay = false;

                                OtpTxtShow = true;

                                MessageMobile = "OTP Cann't be sent to Registered Mobile No. Enter manually generated OTP.";
                                HideSubmit = false;

                                await dt_.delayTaskTest15();
                                HideSubmit1 = true;
                            }
                        }

                        // Runs after the block above whether or not a code was sent. It fires only
                        // when both channels are false, which needs TrueFalseS1 to have been
                        // cleared directly.
                        if (TrueFalseS1 == false && TrueFalseS2 == false)
                        {
                            await Application.Current.MainPage.DisplayAlert("Message", "Select one of the channel to submit your grievance. ", "OK");
                        }
                    }
                    catch (Exception)
                    {

                         // A missing category ends here with this prompt; any other exception in
                         // the steps above, such as a failed call, with the error.
                         await Application.Current.MainPage.DisplayAlert("Message", Catgriv == null ? "Select Options. " : "Error: Try again later. ", "OK");
                    }
                });
            }
        }

        public ICommand SaveGrivSubmitCommand
        {
            get
            {
                return new Command(async () =>
                {
                    if (CrossConnectivity.Current.IsConnected)
                    {
                        ShowHideOverlay = true;

                        MessageMobile = "Please wait...";

                        // This is cleared before the check and set back when the save fails.
                        EnableDisable = false;

                        // Every save path depends on this reply being exactly "OK". Anything else
                        // leaves savegriv empty and falls into the error branch below.
                        String otpch = await _otpservice.GetCheckSaveAsync(OtpText);

                        string savegriv = "";

                        if (otpch == "OK")
                        {
                            Random r = new Random();
                            // Next gives 100000..899999, so the id lies in 200000..999999. For
                            // example, 350000 becomes 450000.
                            int grivId = 100000 + r.Next(100000, 900000);

                            // The direct branch also needs non-blank ReasonTxt. If it is blank,
                            // nothing is posted, savegriv stays empty and the error alert shows.
                            if (TrueFalseS2.Equals(true) && !string.IsNullOrEmpty(ReasonTxt) && !string.IsNullOrWhiteSpace(ReasonTxt)
                                && !string.IsNullOrEmpty(Catgriv.givcategory))
                            {

                                SaveGrivDirect gd = new SaveGrivDirect()
                                {
                                    grivID = grivId.ToString(),
                                    uidn = Settings.Uidno,
                                    mobileno = Settings.MobNo,
                                    girevance = MessagePass,
                                    datesv = DateTime.Now,
                                    inout = "IN",
                                    direct = "YES",
                                    reasondirect = ReasonTxt,
                                    catgriv = Catgriv.givcategory
                                };

                                savegriv = await grivService.PostGrivSaveDirectAsync(gd);

                                Message = "";

                                ShowHideOverlay = false;
                            }

                            // Posted with direct "NO" and an empty reason. Because the channel
                            // flags are normally opposite, only one of the two branches runs. If
                            // both were true, the reply from this second post is the one kept.
                            if (TrueFalseS1.Equals(true))
                            {
                                SaveGrivDirect gd = new SaveGrivDirect()
                                {
                                    grivID = grivId.ToString(),
                                    uidn = Settings.Uidno,
                                    mobileno = Settings.MobNo,
                                    girevance = MessagePass,
                                    datesv = DateTime.Now,
                                    inout = "IN",
                                    direct = "NO",
                                    reasondirect = "",
                                    catgriv = Catgriv.givcategory
                                };

                                savegriv = await grivService.PostGrivSaveDirectAsync(gd);

                                Message = "";

                                ShowHideOverlay = false;
                            }
                        }

                        // Success pops the page; a failure keeps it, with the report and code
                        // as typed, so the code can be tried again.
                        if (savegriv == "OK")
                          {
                            ShowHideOverlay = false;

                            await Application.Current.MainPage.DisplayAlert("Message", "Your Grievance has been submitted Successfully. Please moninor your grievance at menu Status of your Report at this Section.", "OK");
                            await _navigation.PopAsync();
                          }

                          if (savegriv != "OK")
                          {
                            ShowHideOverlay = false;

                            await Application.Current.MainPage.DisplayAlert("Message", "Error: Try again later. ", "OK");
                            EnableDisable = true;
                            MessageMobile = "";
                          }

                    }
                });
            }
        }

        /// <summary>
        /// Same check-then-save order as SaveGrivSubmitCommand, but it posts a VigilSave carrying
        /// only the user id, the text and the time. There is no category, channel or generated id.
        /// </summary>
        public ICommand VigilSubmitCommand
        {
            get
            {
                return new Command(async () =>
                {
                    if (CrossConnectivity.Current.IsConnected)
                    {
                        ShowHideOverlay = true;

                        MessageMobile = "Please wait...";

                        EnableDisable = false;

                        String otpch = await _otpservice.GetCheckSaveAsync(OtpText);

                        string savegriv = "";

                        // The code reply and the text are checked together, so blank text also
                        // ends in the error alert, even with a valid code.
                        if (otpch == "OK" && !string.IsNullOrEmpty(MessagePass) && !string.IsNullOrWhiteSpace(MessagePass))
                        {
                            VigilSave vs = new VigilSave()
                            {
                                uidn = Settings.Uidno,
                                vigilreport = MessagePass,
                                datesubmit = DateTime.Now
                            };

                            savegriv = await grivService.PostVigilSaveAsync(vs);

                            Message = "";

                            ShowHideOverlay = false;
                        }

                        if (savegriv == "OK")
                        {
                            ShowHideOverlay = false;

                            await Application.Current.MainPage.DisplayAlert("Message", "Your Report has been recorded Successfully. ", "OK");
                            await _navigation.PopAsync();
                        }

                          if (savegriv != "OK")
                          {
                            ShowHideOverlay = false;

                            await Application.Current.MainPage.DisplayAlert("Message", "Error: Try again later. ", "OK");
                            EnableDisable = true;
                            MessageMobile = "";
                          }
                    }
                });
            }
        }


        /// <summary>
        /// Like the grievance save but without category or channel. After an "OK" check it posts a
        /// WmenHaras with a generated id in 200000..999999 and inouts "IN".
        /// </summary>
        public ICommand WomenHarasSaveCommand
        {
            get
            {
                return new Command(async () =>
                {
                    if (CrossConnectivity.Current.IsConnected)
                    {
                        ShowHideOverlay = true;

                        MessageMobile = "Please wait...";

                        EnableDisable = false;

                        String otpch = await _otpservice.GetCheckSaveAsync(OtpText);

                        string savegriv = "";

                        if (otpch == "OK")
                        {
                            Random r = new Random();
                            int sharasId = 100000 + r.Next(100000, 900000);

                            // Blank text leaves savegriv empty even after a good code check, so
                            // the error alert shows.
                            if (!string.IsNullOrEmpty(MessagePass) && !string.IsNullOrWhiteSpace(MessagePass))
                            {

                                WmenHaras ww = new WmenHaras()
                                {
                                    sharasID = sharasId.ToString(),
                                    uidn = Settings.Uidno,
                                    sharasgriv = MessagePass ,
                                    datesave = DateTime.Now,
                                    inouts = "IN"
                                };

                                savegriv = await grivService.PostWomenSaveAsync(ww);

                                Message = "";

                                ShowHideOverlay = false;
                            }
                        }

                        if (savegriv == "OK")
                        {
                            ShowHideOverlay = false;

                            await Application.Current.MainPage.DisplayAlert("Message", "Your Report has been recorded Successfully. ", "OK");
                            await _navigation.PopAsync();
                        }

                          if (savegriv != "OK")
                          {
                            ShowHideOverlay = false;

                            await Application.Current.MainPage.DisplayAlert("Message", "Error: Try again later. ", "OK");
                            EnableDisable = true;
                            MessageMobile = "";
                          }
                    }
                });
            }
        }

        /// <summary>
        /// Same code generation, store and send as GetSaveSendOtpGrivSubmitCommand, but it needs
        /// only non-blank text and a connection. Every exception shows the generic error.
        /// </summary>
        public ICommand GetSaveSendOtpVIGILSubmitCommand
        {
            get
            {
                return new Command(async () =>
                {
                    try
                    {
                        if (!string.IsNullOrEmpty(MessagePass) && !string.IsNullOrWhiteSpace(MessagePass) && CrossConnectivity.Current.IsConnected)
                        {
                            ShowHideOverlay = true;

                            int otpn = 100000 + NextOtpOffset();
                            string otpMessage = "Your OTP for EvdeDex App is " + otpn + ". Valid for 08 minutes.";

                            MessageMobile = "Please wait...";

                            await _otpservice.GetSaveOtpAsync(otpn);

                            string otpsent = await _otpservice.GetSendOtpAsync(Settings.MobNo, otpMessage);

                            delayTask dt_ = new delayTask();
                            await dt_.delayTaskTest();

                            ShowHideOverlay = false;

                            if (otpsent == "OTPOK")
                            {
                                ShowHideOverlay = false;

                                OtpTxtShow = true;

                                MessageMobile = "OTP sent Successfully to Registered Mobile No.";
                                HideSubmit = false;

                                await dt_.delayTaskTest15();
                                HideSubmit1 = true;
                            }

                            if (otpsent == null)
                            {
                                ShowHideOverlay = false;

                                OtpTxtShow = true;

                                MessageMobile = "OTP cann't be sent to Registered Mobile No. Enter manually generated OTP.";
                                HideSubmit = false;

                                await dt_.delayTaskTest15();
                                HideSubmit1 = true;
                            }
                        }

                       
                    }
                    catch (Exception)
                    {
                        await Application.Current.MainPage.DisplayAlert("Message", "Error: Try again later. ", "OK");
                    }
                });
            }
        }

        #region INotifyPropertyChanged Implementation

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion


        /// <summary>
        /// Only TrueFalseS1 is set here, so ReasonForDirectCommand does not run and S2 starts false
        /// by default. The navigation is used to pop the page after each successful save.
        /// </summary>
        public GrievanceSubmit(INavigation navigation)
        {
            _navigation = navigation;
            TrueFalseS1 = true;
            ShowHideReason = false;
            HideSubmit = false;
            BtnFinalShow = false;
            OtpTxtShow = false;
            HideSubmit1 = false;
            // DisableFirstBtn starts true. GrivCateoryCommand sets it false after a load and back
            // to true only when no categories come back.
            DisableFirstBtn = true;
            ShowHideOverlay = false;
         
        }
    }
}
