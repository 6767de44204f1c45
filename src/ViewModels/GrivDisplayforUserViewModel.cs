/*
 * Backs a user's status page. Three commands each fetch one list from GrivService: own grievances,
 * own harassment reports or notices. Each sets Message to a wait note, then a heading or a
 * not-found note. Four bool flags, EnableDisable, EnableDisable2, EnableDisableG and
 * EnableDisableWo, are switched by these commands from start values set in the constructor. All
 * commands do nothing offline and share one Message.
 */
using evdedex.Models;
using evdedex.Services;
using Plugin.Connectivity;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Xamarin.Forms;

namespace evdedex.ViewModels
{
    public class GrivDisplayforUserViewModel : INotifyPropertyChanged
    {
        GrivService grivService = new GrivService();

        private List<GrivDetails> _grivDetailslist;

        public List<GrivDetails> GrivDetailslist
        {
            get { return _grivDetailslist; }
            set
            {
                _grivDetailslist = value;
                OnPropertyChanged("GrivDetailslist");
            }
        }

        private List<WomenHarasDisplay> _womenDetailslist;

        public List<WomenHarasDisplay> WomenDetailslist
        {
            get { return _womenDetailslist; }
            set
            {
                _womenDetailslist = value;
                OnPropertyChanged("WomenDetailslist");
            }
        }

        private bool _enablebtn;
        /// <summary>
        /// Set true only by GetGrivUserCommand after a non-null list. GetWomenUserCommand clears
        /// it.
        /// </summary>
        public bool EnableDisable
        {
            get
            {
                return _enablebtn;
            }
            set
            {
                _enablebtn = value;
                OnPropertyChanged("EnableDisable");
            }
        }

        private bool _enablebtn2;
        /// <summary>
        /// Set true only by GetWomenUserCommand after a non-null list. GetGrivUserCommand clears
        /// it.
        /// </summary>
        public bool EnableDisable2
        {
            get
            {
                return _enablebtn2;
            }
            set
            {
                _enablebtn2 = value;
                OnPropertyChanged("EnableDisable2");
            }
        }

        private bool _enablebtnG;
        /// <summary>
        /// Starts true. GetGrivUserCommand clears it, and nothing in this class sets it back.
        /// </summary>
        public bool EnableDisableG
        {
            get
            {
                return _enablebtnG;
            }
            set
            {
                _enablebtnG = value;
                OnPropertyChanged("EnableDisableG");
            }
        }

        private bool _enablebtnWo;
        /// <summary>
        /// Starts true. The harassment and notification commands both clear it, and nothing in this
        /// class sets it back.
        /// </summary>
        public bool EnableDisableWo
        {
            get
            {
                return _enablebtnWo;
            }
            set
            {
                _enablebtnWo = value;
                OnPropertyChanged("EnableDisableWo");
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

        private List<NotificationModel> _notilist;

        public List<NotificationModel> NotiList
        {
            get { return _notilist; }
            set
            {
                _notilist = value;
                OnPropertyChanged("NotiList");
            }
        }


        public ICommand GetGrivUserCommand
        {
            get
            {
                // All three flags are cleared before the pause. After the fetch EnableDisable goes
                // true, and a null result turns it back off with "No Grievance found.".
                return new Command(async () =>
                {
                    if (CrossConnectivity.Current.IsConnected)
                    {
                        Message = "Please Wait....";

                        EnableDisableG = false;
                        EnableDisable2 = false;
                        EnableDisable = false;

                        delayTask dt = new delayTask();
                        await dt.delayTaskTest();

                        GrivDetailslist = await grivService.GetOwnGrivAsync();
                        EnableDisable2 = false;
                        EnableDisable = true;

                        Message = "Status of your Grievance:";


                        if (GrivDetailslist == null)
                        {
                            EnableDisable2 = false;
                            EnableDisable = false;

                            Message = "No Grievance found.";
                        }
                    }
                });
            }
        }

        public ICommand GetWomenUserCommand
        {
            get
            {
                // Leaves EnableDisableG unchanged. After the fetch EnableDisable2 goes true. A
                // null list gives "No Report found." with both display flags off.
                return new Command(async () =>
                {
                    if (CrossConnectivity.Current.IsConnected)
                    {
                        EnableDisableWo = false;
                        EnableDisable2 = false;
                        EnableDisable = false;

                        Message = "Please Wait....";
                        delayTask dt = new delayTask();
                        await dt.delayTaskTest();

                        WomenDetailslist = await grivService.GetOwnWomenHarasAsync();

                        EnableDisable2 = true;
                        Message = "Status of Sexual Harassment Report:";

                        if (WomenDetailslist == null)
                        {
                            EnableDisable2 = false;
                            EnableDisable = false;

                            Message = "No Report found.";
                        }
                    }
                });
            }
        }

        public ICommand GetNotiCommand
        {
            get
            {
                // Clears only EnableDisableWo, so whichever display flag was on stays on while the
                // notices load. A null result replaces the heading with the not-found note.
                return new Command(async () =>
                {
                    if (CrossConnectivity.Current.IsConnected)
                    {
                        EnableDisableWo = false;

                        Message = "Please Wait....";
                        delayTask dt = new delayTask();
                        await dt.delayTaskTest();

                        NotiList = await grivService.GetNotificationAsync();

                        Message = "Details of Circulars / Notificatons :";

                        if (NotiList == null)
                        {
                            Message = "No Circular / Notification found.";
                        }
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


        public GrivDisplayforUserViewModel()
        {
            // Both display flags start off and both trigger flags start on.
            EnableDisable = false;
            EnableDisable2 = false;

            EnableDisableG = true;
            EnableDisableWo = true;

        }
    }
}
