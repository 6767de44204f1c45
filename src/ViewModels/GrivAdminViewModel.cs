/*
 * Loads one month's grievance list for an administrator, filtered by flag, month and year, and
 * exposes it as GrivAdminlist along with a status Message. The load is queued in the constructor
 * and reads the three filter properties when it runs, so the page must set them right after
 * creating the view model. Nothing in this class reloads the list afterward.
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
    public class GrivAdminViewModel : INotifyPropertyChanged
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

        public List<GrivNameListAdmin> GrivAdminlist
        {
            get { return _grivAdminlist; }
            set
            {
                _grivAdminlist = value;
                OnPropertyChanged("GrivAdminlist");
            }
        }

        /// <summary>
        /// Passed unchanged to GetAdminGrivMonthAsync. The load queued in the constructor reads
        /// them once the page that creates this view model has set them.
        /// </summary>
        public string flag { get; set; }
        public string month { get; set; }
        public string year { get; set; }
       
        /// <summary>
        /// Offline, nothing changes. Online, "Please Wait..." is shown during the call and then
        /// cleared. A null list gives "No Data Found!!", while an empty one leaves Message blank.
        /// </summary>
        private async Task GetGrivListForAdmin()
        {
            if (CrossConnectivity.Current.IsConnected)
            {
                Message = "Please Wait...";

                // Filters the page has not set by this point are passed on as null.
                GrivAdminlist = await grivservice_.GetAdminGrivMonthAsync(flag, month, year);

                Message = "";

                if (GrivAdminlist == null)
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

        public GrivAdminViewModel()
        {
            // Queued on the main thread, where the page is being built, so it runs after the page
            // has set flag, month and year.
            Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
              {

                  await GetGrivListForAdmin();

              });
        }
    }
}
