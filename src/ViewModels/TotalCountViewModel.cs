/*
 * Loads the total counts once, at construction. GetTotalCount_ is started on the thread pool
 * without being awaited, and TotalCounts and Message are published through change notifications
 * when it finishes.
 */
using evdedex.Models;
using evdedex.Services;
using Plugin.Connectivity;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace evdedex.ViewModels
{
    public class TotalCountViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        private string _message;
        private List<TotalCount> _totalcount;
        /// <summary>
        /// This service is used only by GetTotalCount_.
        /// </summary>
        readonly AboutPageService aboutvvm = new AboutPageService();

        public TotalCountViewModel()
        {
            // The constructor returns right away, and the counts appear later.
            Task.Run(async () =>
            {
                await GetTotalCount_();
            });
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
        public List<TotalCount> TotalCounts
        {
            set
            {
                _totalcount = value;
                OnPropertyChanged("TotalCounts");
            }
            get { return _totalcount; }
        }
        private async Task GetTotalCount_()
        {
            // When offline nothing is fetched and Message stays null.
            if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
            {
                Message = "Please Wait.....";
                TotalCounts = await aboutvvm.GetTotalCount();
                Message = "";
                // Only a null result shows "No Data Found!!"; an empty list leaves Message blank.
                if (TotalCounts == null)
                {
                    Message = "No Data Found!!";
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}
