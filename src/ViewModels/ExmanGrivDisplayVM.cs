/*
 * Fetches grievance data through one shared ExmanGrivService and publishes it through
 * change-notifying properties. Four commands do the fetching, and each one only acts when the
 * device reports a connection. Two of them fill ExmanGrivRep with the replied or the not-replied
 * list. The other two fill ExmanGrivRepDis with display rows for whatever ppono_ holds when they
 * run, so ppono_ has to be set first. While a call runs, Message shows a wait text; it is cleared
 * on success and replaced by an error text if the service call throws.
 */
using evdedex.Models;
using evdedex.Services;
using Plugin.Connectivity;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Xamarin.Forms;

namespace evdedex.ViewModels
{
    public class ExmanGrivDisplayVM : System.ComponentModel.INotifyPropertyChanged
    {
        private bool _enableState;
        private string _message;
        private List<ExmanGrivRepliedNotRep> _exmanGrivRep;
        private List<ExmanGrivDisplayModel> _exmanGrivRepdis;

        public ExmanGrivDisplayVM()
        {
        }
        /// <summary>
        /// A single service instance is shared by all four commands.
        /// </summary>
        readonly ExmanGrivService exmanGriv_ = new ExmanGrivService();

        public bool EnableDisable
        {
            set
            {
                _enableState = value;
                OnPropertyChanged("EnableDisable");
            }
            get { return _enableState; }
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

        public List<ExmanGrivRepliedNotRep> ExmanGrivRep
        {
            set
            {
                _exmanGrivRep = value;
                OnPropertyChanged("ExmanGrivRep");
            }
            get { return _exmanGrivRep; }
        }
        public ICommand AttendedExGrivCommand
        {
            get
            {
                // Each read of the property builds a new Command around an async lambda, so
                // exceptions only surface through the catch inside it.
                return new Xamarin.Forms.Command(async () =>
                {
                    try
                    {
                        // There is no else branch, so when offline the command leaves Message and
                        // ExmanGrivRep exactly as they were and shows nothing.
                        if (CrossConnectivity.Current.IsConnected)
                        {
                            Message = "Please wait...";
                            // The whole list is replaced in one assignment, so the view gets one
                            // ExmanGrivRep notification rather than per-item changes.
                            ExmanGrivRep = await exmanGriv_.GetExmangrivRepliedAsync();
                            Message = "";
                        }
                    }
                    catch
                    {
                        // On any exception ExmanGrivRep keeps its previous value, and this text
                        // takes the place of the wait text.
                        Message = "Oops someting wrong!!";
                    }
                });
            }
        }
        public ICommand NotAttendedExGrivCommand
        {
            get
            {
                return new Xamarin.Forms.Command(async () =>
                {
                    try
                    {
                        if (CrossConnectivity.Current.IsConnected)
                        {
                            Message = "Please wait...";
                            // This writes the same property as the replied command, so the command
                            // that completes last decides which list is shown.
                            ExmanGrivRep = await exmanGriv_.GetExmangrivNotRepliedAsync();
                            Message = "";
                        }
                    }
                    catch
                    {
                        Message = "Oops someting wrong!!";
                    }
                });
            }
        }

        public List<ExmanGrivDisplayModel> ExmanGrivRepDis
        {
            set
            {
                _exmanGrivRepdis = value;
                OnPropertyChanged("ExmanGrivRepDis");
            }
            get { return _exmanGrivRepdis; }
        }

        /// <summary>
        /// Read only when a details command runs, and setting it raises no notification, so
        /// changing it does not reload anything by itself.
        /// </summary>
        public string ppono_ { get; set; }

        public ICommand AttendedExGrivDetailsCommand
        {
            get
            {
                return new Xamarin.Forms.Command(async () =>
                {
                    try
                    {
                        if (CrossConnectivity.Current.IsConnected)
                        {
                            Message = "Please wait...";
                            // ppono_ goes to the service as it stands, including when it is null
                            // or empty.
                            ExmanGrivRepDis = await exmanGriv_.GetExmangrivRepliedDisplayAsync(ppono_);
                            Message = "";
                        }
                    }
                    catch
                    {
                        Message = "Oops someting wrong!!";
                    }
                });
            }
        }
        public ICommand NotAttendedExGrivDetailsCommand
        {
            get
            {
                return new Xamarin.Forms.Command(async () =>
                {
                    try
                    {
                        if (CrossConnectivity.Current.IsConnected)
                        {
                            Message = "Please wait...";
                            // This shares ExmanGrivRepDis with the replied details command, so the
                            // last one to finish wins.
                            ExmanGrivRepDis = await exmanGriv_.GetExmangrivNotRepliedDisplayAsync(ppono_);
                            Message = "";
                        }
                    }
                    catch
                    {
                        Message = "Oops someting wrong!!";
                    }
                });
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// With CallerMemberName, a call with no argument from inside a property uses that
        /// property's name; the setters here pass their names explicitly. The null-conditional
        /// Invoke raises nothing when no handler is attached.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}
