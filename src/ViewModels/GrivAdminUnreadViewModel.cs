/*
 * Loads the unread grievance list for an administrator once, when the view model is created, and
 * exposes it as GrivAdminlistUnread along with a status Message. Nothing in this class reloads it
 * afterward.
 */
using evdedex.Models;
using evdedex.Services;
using Plugin.Connectivity;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace evdedex.ViewModels
{
    public class GrivAdminUnreadViewModel : INotifyPropertyChanged
    {
        GrivService grivservice_ = new GrivService();

        private bool _showhide;

        public bool ShowHide
        {
            get
            {
                return _showhide;
            }
            set
            {
                _showhide = value;
                OnPropertyChanged("ShowHide");
            }
        }


        private List<GrivNameListAdmin> _grivAdminlist;

        public List<GrivNameListAdmin> GrivAdminlistUnread
        {
            get { return _grivAdminlist; }
            set
            {
                _grivAdminlist = value;
                OnPropertyChanged("GrivAdminlistUnread");
            }
        }


        /// <summary>
        /// Offline, nothing changes and Message stays empty. Online, it shows a wait message,
        /// fetches, and clears the message. Only a null result shows "No Data Found!!"; an empty
        /// list shows nothing.
        /// </summary>
        private async Task GetGrivListForAdminUnread()
        {
            if (CrossConnectivity.Current.IsConnected)
            {
                Message = "Please Wait...";

                GrivAdminlistUnread = await grivservice_.GetUnreadAdminGrivAsync();

                Message = "";

                if (GrivAdminlistUnread == null)
                {
                    Message = "No Data Found!!";
                }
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


        #region INotifyPropertyChanged Implementation

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion


        public GrivAdminUnreadViewModel()
        {
            // The task is started and discarded, so the constructor returns before the list
            // arrives. The page learns of the list through GrivAdminlistUnread's change notice.
            _ = Task.Run(async () =>
            {

                await GetGrivListForAdminUnread();

            });
        }


    }
}
