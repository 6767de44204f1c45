/*
 * Drives a two-step application for a training circular. Construction starts loading the circular
 * list in the background, switches Showhide off and switches EnableDisable on. ApplyDeputCommand
 * checks eligibility for Refid; on "Eligible" it turns Showhide on and puts a confirmation
 * question into Message1. FinalApplyDeputCommand then submits for the same Refid and hides the
 * confirmation for each reply it recognises. Both commands share one delayTask and the
 * TrainingApplyService, and each turns EnableDisable back on when it finishes.
 */
using Xamarin.Forms;
using evdedex.Services;
using Plugin.Connectivity;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using evdedex.Models;

namespace evdedex.ViewModels
{
    public class TragViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        private List<TrainingCircular> _circular;
        private bool _showhide;
        private bool _enable;
        private string _message;
        private string _message1;
        private TrainingCircular _applyID;

        /// <summary>
        /// Both commands pass this value to the service unchanged, so it must be set before either
        /// one runs.
        /// </summary>
        public string Refid { get; set; }

        readonly TrainingApplyService trainingApply = new TrainingApplyService();
        /// <summary>
        /// A single instance is awaited before every service call in this class.
        /// </summary>
        private delayTask _delayTask = new delayTask();


        public TragViewModel()
        {
            // The load is not awaited, so Showhide and EnableDisable below are set right away
            // while it is still running.
            Task.Run(async () =>
             {
                 await GetCirculTrgAsync();
             });
            Showhide = false;
            EnableDisable = true;
        }

        public List<TrainingCircular> CircularTrg
        {
            set
            {
                _circular = value;
                OnPropertyChanged("CircularTrg");
            }
            get { return _circular; }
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
        public string Message1
        {
            set
            {
                _message1 = value;
                OnPropertyChanged("Message1");
            }
            get { return _message1; }
        }

        private async Task GetCirculTrgAsync()
        {
            // When offline CircularTrg stays null and Message is not set.
            if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
            {
                Message = "Please wait...";
                await _delayTask.delayTaskTest();
                CircularTrg = await trainingApply.GetCircularTrgAsync();
                Message = "";

                // Only null counts as no data; an empty list leaves Message blank.
                if (CircularTrg == null)
                {
                    Message = "No Data Found!!";
                }
            }
        }

        public ICommand ApplyDeputCommand
        {
            get
            {
                return new Xamarin.Forms.Command(async () =>
                {
                    try
                    {
                        if (CrossConnectivity.Current.IsConnected)
                        {
                            // Switched off as soon as the check starts, and on again when it ends.
                            EnableDisable = false;
                            Message = "Please wait...";
                            await _delayTask.delayTaskTest();
                            // The reply is compared as exact, case-sensitive strings. A reply that
                            // matches none of the three checks leaves Message empty and Showhide
                            // unchanged.
                            string refchk = await trainingApply.GetChekEliAsync(Refid);
                            string results_ = refchk;
                            Message = "";
                            if (results_ == "Eligible")
                            {
                                // Message stays empty here, and the question goes to Message1, so
                                // the two texts can be shown separately.
                                Showhide = true;
                                Message1 = "You are eligible for this Training / Course. Are you sure you want to apply for this Training / Course ? ";
                            }
                            // This case does not touch Showhide, so a confirmation left visible by
                            // an earlier eligible check stays shown.
                            if (results_ == "NotEligible")
                            {
                                Message = "You are NOT eligible for this Training / Course.";
                            }
                            if (results_ == null)
                            {
                                Message = "No Result Found!!";
                                Showhide = false;
                            }
                        }

                    }
                    catch
                    {
                        Message = "Oops someting wrong!!";
                    }
                    // This sits outside the try, so it runs after success, after the offline no-op
                    // and after a caught exception.
                    EnableDisable = true;
                });
            }
        }
        public ICommand FinalApplyDeputCommand
        {
            get
            {
                return new Xamarin.Forms.Command(async () =>
                {
                    try
                    {
                        if (CrossConnectivity.Current.IsConnected)
                        {
                            EnableDisable = false;
                            Message = "Please wait...";
                            await _delayTask.delayTaskTest();
                            // The same Refid as the eligibility check is sent, and this command
                            // does not check that the earlier step returned "Eligible".
                            string applyDeput = await trainingApply.GetChekAndApplyAsync(Refid);
                            string results_ = applyDeput;
                            Message = "";
                            // "OK" means the application was submitted and "NOTOK" means one was
                            // already submitted; both hide the confirmation. Any other non-null
                            // reply leaves Showhide as it was and Message empty.
                            if (results_ == "OK")
                            {
                                Showhide = false;
                                Message = "You Willingness has been submitted successfully. If you are found eligible and shortlisted, you will be informed by your unit.";
                            }
                            if (results_ == "NOTOK")
                            {
                                Showhide = false;
                                Message = "You have ALREADY submitted Willingness for this Training / Course. If you are found eligible and shortlisted, you will be informed by your unit.";
                            }
                            if (results_ == null)
                            {
                                Message = "No Result Found!!";
                                Showhide = false;
                            }
                        }

                    }
                    catch
                    {
                        Message = "Oops someting wrong!!";
                    }
                    // Like the check command, it re-enables the control on every path through the
                    // lambda, including the exception path.
                    EnableDisable = true;
                });
            }
        }

        public TrainingCircular Applyid
        {
            set
            {
                _applyID = value;
                OnPropertyChanged("Applyid");
            }
            get { return _applyID; }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}
