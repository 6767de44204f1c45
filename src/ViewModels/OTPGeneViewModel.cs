/*
 * Requests an OTP for a mobile number and a date of birth that the view binds in, then shows the
 * service's reply in Message. GenerateOTP only runs when the device is connected and all four
 * inputs are non-blank; otherwise it returns without any feedback.
 */
using evdedex.Services;
using Plugin.Connectivity;
using System;
using System.Runtime.CompilerServices;
using System.Windows.Input;

namespace evdedex.ViewModels
{
    public class OTPGeneViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        private bool _enable;
        private string _message;
        /// <summary>
        /// These inputs are set by the view. They are plain auto-properties, so changing them
        /// raises no notification.
        /// </summary>
        public string MobileNo { get; set; }
        public string dd { get; set; }
        public string mm { get; set; }
        public string yyyy { get; set; }
        private string _otpgen;
        readonly OTPGenService _generateOtp = new OTPGenService();



        public OTPGeneViewModel()
        {
        }

        public bool EnableDisable
        {
            set
            {
                _enable = value;
                OnPropertyChanged("EnableDisable");
            }
            get { return _enable; }
        }
        public string Message
        {
            set
            {
                _message = value;
                OnPropertyChanged("Message");
            }
            get { return _message; }
        }
        public string OTPGenera
        {
            set
            {
                _otpgen = value;
                OnPropertyChanged("OTPGenera");
            }
            get { return _otpgen; }
        }
        public ICommand GenerateOTP
        {
            get
            {
                return new Xamarin.Forms.Command(async () =>
                {
                    if (CrossConnectivity.Current.IsConnected && !string.IsNullOrWhiteSpace(MobileNo) && !string.IsNullOrWhiteSpace(dd) && !string.IsNullOrWhiteSpace(mm) && !string.IsNullOrWhiteSpace(yyyy))
                    {
                        Message = "Please wait...";
                        // For example, dd "05", mm "11" and yyyy "1990" give "05/11/1990". The
                        // parts are joined unpadded, so a day of "5" stays "5".
                        string dob = dd + "/" + mm + "/" + yyyy;
                        // The control is switched off before the request is sent.
                        EnableDisable = false;
                        OTPGenera = await _generateOtp.GetOTPGenerAsync(MobileNo, dob);
                        delayTask _delayTask = new delayTask();
                        // This is awaited after the reply arrives, so the wait text stays until
                        // delayTaskTest completes.
                        await _delayTask.delayTaskTest();

                        // Any non-null reply, including an empty string, is shown as the message
                        // itself; only null produces the error text.
                        if (OTPGenera != null)
                        {
                            Message = OTPGenera;
                        }
                        else
                        {
                            Message = "Opps Error. Try again Later..!!";
                        }
                    }
                });
            }
        }


        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}
