/*
 * Runs a recovery flow in three steps. It checks the typed captcha, asks ResetPWservice for the
 * account matching UIDNOuser and MobileNo, and sends the returned password text by SMS through
 * TransferService. A captcha is generated on a background task at construction. A new one is
 * generated whenever the typed text does not match or the lookup returns null. EnableDisable and
 * Message act as the busy flag and status line while the lookup runs.
 */
using evdedex.Models;
using evdedex.Services;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Input;
using Xamarin.Forms;
using Plugin.Connectivity;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace evdedex.ViewModels
{
    public class PasswordResetViewModel : INotifyPropertyChanged
    {
        #region fields

        private readonly ResetPWservice _passwordreco = new ResetPWservice();
        private readonly TransferService _otpservice = new TransferService();

        bool _enable;
        string _capchaTxtview;
        string _message;

        List<Pwmodel> _passwords;
        Pwmodel _password;

        #endregion fields

        #region ctor
        /// <summary>
        /// The captcha is filled asynchronously after a delay, so CapchaTxtview is null until that
        /// task finishes. A send attempted before then compares against null.
        /// </summary>
        public PasswordResetViewModel()
        {
            EnableDisable = true;
            Task.Run(async () => await CapchaAsync());
        }
        #endregion ctor

        public bool EnableDisable
        {
            get
            {
                return _enable;

            }
            set
            {
                _enable = value;
                OnPropertyChanged("EnableDisable");
            }
        }
        public string CapchaTxtview
        {
            get
            {
                return _capchaTxtview;

            }
            set
            {
                _capchaTxtview = value;
                OnPropertyChanged("CapchaTxtview");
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

        public ICommand CapchaCommand
        {
            get
            {
                // Unlike CapchaAsync, this sets the new text first and waits afterwards.
                return new Command(async () =>
                {

                    CapchaTxtview = new CapchaService().FillCapctha();
                    var delaytask = new delayTask();

                    await delaytask.delayTaskTest();

                });
            }

        }
        /// <summary>
        /// Waits first and then replaces the captcha text, so a caller that awaits it sees the new
        /// text only after the delay.
        /// </summary>
        private async Task CapchaAsync()
        {
            var delaytask = new delayTask();
            await delaytask.delayTaskTest();
            CapchaTxtview = new CapchaService().FillCapctha();
        }
        public string UIDNOuser { get; set; }
        public string MobileNo { get; set; }


        /// <summary>
        /// Compared with CapchaTxtview by exact, case-sensitive string equality.
        /// </summary>
        public string CapchaText { get; set; }
        public List<Pwmodel> PasswordModel
        {
            get
            {
                return _passwords;
            }
            set
            {
                _passwords = value;
                OnPropertyChanged("PasswordModel");
            }
        }
        public Pwmodel Passwordrr
        {
            get
            {
                return _password;
            }
            set
            {
                _password = value;
                OnPropertyChanged("Passwordrr");
            }
        }

        public ICommand SendPwCommand

        {
            get
            {
                return new Command(async () =>

                {
                    // A mismatch generates a new captcha, and the check below then compares the
                    // typed text against that new text. As a result, a wrong entry does not lead
                    // to a send.
                    if (CapchaText != CapchaTxtview)
                    {
                        await CapchaAsync();
                    }
                    // No connection, or a blank UIDNOuser or MobileNo, leaves the command silent,
                    // with no message.
                    if (CrossConnectivity.Current.IsConnected && !string.IsNullOrWhiteSpace(UIDNOuser) && !string.IsNullOrWhiteSpace(MobileNo) && CapchaText == CapchaTxtview)
                    {
                        Message = "Please wait...";
                        EnableDisable = false;

                        PasswordModel = await _passwordreco.GetPasswordAsync(UIDNOuser, MobileNo);
                        var delaytask = new delayTask();
                        await delaytask.delayTaskTest();
                        if (PasswordModel != null)
                        {
                            // Only the first entry of the list is used, and the SMS goes to that
                            // entry's mobno rather than to the typed MobileNo.
                            string passwordMessage = "Your password for EvdeDex App is: " + PasswordModel[0].passo;
                            await _otpservice.GetSendOtpAsync(PasswordModel[0].mobno, passwordMessage);
                            Message = "Password Sent to your Registered Mobile No.";
                        }
                        else
                        {
                            // On a null result a fresh captcha is generated before the error
                            // appears, so the user must type the captcha again.
                            await CapchaAsync();
                            Message = "Opps Error. Try again Later..!!";
                        }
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
