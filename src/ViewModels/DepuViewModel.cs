/*
 * Runs a two-step deputation screen. The constructor loads the circular list in the background.
 * ApplyDeputCommand checks eligibility for Selected and, when the answer is "Eligible", sets
 * Showhide to raise a confirmation worded by Message1. FinalApplyDeputCommand then submits the
 * application. Message carries the wait, error and outcome text, and choosing another circular
 * clears both Message and Showhide. Neither command does anything without a selection and a
 * network connection.
 */
using evdedex.Models;
using evdedex.Services;
using Plugin.Connectivity;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;

namespace evdedex.ViewModels
{
    /// <summary>
    /// Deputation circulars: eligibility for the chosen one and, after the member confirms, the
    /// application.
    /// </summary>
    public class DepuViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        private List<DepuList> _depuList;
        private DepuList _selected;
        private bool _showhide;
        private string _message;
        private string _message1;

        public DepuViewModel()
        {
            // The constructor does not await this task, so it returns before the list arrives, and
            // the setters raise PropertyChanged from a thread-pool thread. When offline, nothing
            // loads and Message stays null.
            Task.Run(async () =>
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    Message = "Please wait...";
                    DepuList = await new DeputationService().GetCircularAsync();
                    // A null list from the service is shown as no data; any list clears the wait
                    // text.
                    Message = DepuList == null ? "No Data Found!!" : "";
                }
            });
        }

        public List<DepuList> DepuList
        {
            set
            {
                _depuList = value;
                OnPropertyChanged("DepuList");
            }
            get { return _depuList; }
        }

        /// <summary>
        /// The chosen circular; choosing one hides the last answer.
        /// </summary>
        public DepuList Selected
        {
            set
            {
                _selected = value;
                // Switching circulars drops the previous circular's confirmation and outcome so
                // they cannot be read as applying to the new one.
                Showhide = false;
                Message = "";
                OnPropertyChanged("Selected");
            }
            get { return _selected; }
        }

        public bool Showhide
        {
            set
            {
                _showhide = value;
                OnPropertyChanged("Showhide");
            }
            get { return _showhide; }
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

        public string Message1
        {
            set
            {
                _message1 = value;
                OnPropertyChanged("Message1");
            }
            get { return _message1; }
        }

        public ICommand ApplyDeputCommand
        {
            get
            {
                return new Xamarin.Forms.Command(async () =>
                {
                    // Step one: asks the server whether the member may apply for the chosen
                    // circular.
                    if (Selected != null && CrossConnectivity.Current.IsConnected)
                    {
                        Message = "Please wait...";
                        var result = await new DeputationService().GetChekEliAsync(Selected.idn);
                        // Trace: "Eligible" gives an empty Message and Showhide true.
                        // "NotEligible" gives the refusal text and Showhide false. Null gives "No
                        // Result Found!!" and Showhide false.
                        Message = result == "NotEligible" ? "You are NOT eligible for this Deputation." : result == null ? "No Result Found!!" : "";
                        Showhide = result == "Eligible";
                        // Message1 is assigned on every run whatever the result; only Showhide
                        // marks it as applicable.
                        Message1 = "You are eligible for this Deputation. Are you sure you want to apply for it?";
                    }
                });
            }
        }

        public ICommand FinalApplyDeputCommand
        {
            get
            {
                return new Xamarin.Forms.Command(async () =>
                {
                    // Step two: submits the application for the same Selected circular that step
                    // one checked.
                    if (Selected != null && CrossConnectivity.Current.IsConnected)
                    {
                        Message = "Please wait...";
                        var result = await new DeputationService().GetChekAndApplyAsync(Selected.idn);
                        // The confirmation closes whatever the outcome.
                        Showhide = false;
                        // "OK" maps to submitted, "NOTOK" to already applied, and any other value,
                        // null included, to no result.
                        Message = result == "OK" ? "Your application for Deputation has been submitted successfully."
                            : result == "NOTOK" ? "You have ALREADY applied for this Deputation." : "No Result Found!!";
                    }
                });
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Every setter passes its name explicitly, so the CallerMemberName default is not relied
        /// on.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}
