/*
 * Loads pending grievances for an officer page. Each command first awaits a refresh call on
 * GrivService and discards its result, then fetches. PendingCommand fetches the overall pending
 * list, and PendingDetailsCommand fetches the list for the officer in offUID. ShowHide starts
 * true, each command sets it false, and nothing here sets it back.
 */
using evdedex.Models;
using evdedex.Services;
using Plugin.Connectivity;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace evdedex.ViewModels
{
    public class GrivPendVeiwModel : INotifyPropertyChanged
    {
        GrivService grivservice_ = new GrivService();

        private List<GrivPendingOfficer> _pendinggriv;
        public List<GrivPendingOfficer> PendingGrivOfficer
        {
            get { return _pendinggriv; }
            set
            {
                _pendinggriv = value;
                OnPropertyChanged("PendingGrivOfficer");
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

        private bool ShowHide_;
        public bool ShowHide
        {
            get { return ShowHide_; }
            set
            {
                ShowHide_ = value;
                OnPropertyChanged("ShowHide");
            }
        }

        public ICommand PendingCommand
        {
            get
            {
                return new Command(async () =>
                {
                    if (CrossConnectivity.Current.IsConnected)
                    {
                        ShowHide = false;
                        Message = "Please Wait...";

                        // Awaited, so the fetch below starts only after the refresh call has
                        // finished.
                        await GetGrivListForAdminUnread();

                        PendingGrivOfficer = await grivservice_.GetPendingGrivListAsync();

                        // Cleared whatever the fetch returned. The null check then sets the
                        // not-found text; an empty list leaves Message blank.
                        Message = "";

                        if (PendingGrivOfficer == null)
                        {
                            Message = "No Data Found!!";
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Calls GetRefreshPendingGrivListAsync when online and discards its result. No property
        /// changes here.
        /// </summary>
        private async Task GetGrivListForAdminUnread()
        {
            if (CrossConnectivity.Current.IsConnected)
            {
                await grivservice_.GetRefreshPendingGrivListAsync();
            }
        }

        private List<GrivNameList> _pendinggrivdetails;
        public List<GrivNameList> DetailsPending
        {
            get { return _pendinggrivdetails; }
            set
            {
                _pendinggrivdetails = value;
                OnPropertyChanged("DetailsPending");
            }
        }

        /// <summary>
        /// Must be set by the page before PendingDetailsCommand runs. It is passed as it stands to
        /// GetGrivForUnitHeadAsync.
        /// </summary>
        public string offUID { get; set; }

        public ICommand PendingDetailsCommand
        {
            get
            {
                return new Command(async () =>
                {
                    if (CrossConnectivity.Current.IsConnected)
                    {
                        ShowHide = false;
                        Message = "Please Wait...";

                        await GetGrivListForAdminUnread();

                        DetailsPending = await grivservice_.GetGrivForUnitHeadAsync(offUID);

                        Message = "";

                        // A null result gives "No Data Found!!", while an empty list leaves
                        // Message blank.
                        if (DetailsPending == null)
                        {
                            Message = "No Data Found!!";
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

        public GrivPendVeiwModel()
        {
            ShowHide = true;
        }
    }
}
