/*
 * Loads the list of members whose grievances are addressed to the signed-in officer. The
 * constructor starts the load in the background, so the list fills in after the page is shown and
 * Message reports progress. Offline, nothing is loaded and no notice appears.
 */
using evdedex.Models;
using evdedex.Services;
using Plugin.Connectivity;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace evdedex.ViewModels
{
    /// <summary>
    /// The members whose grievances are addressed to the signed-in officer.
    /// </summary>
    public class GrivViewModel : INotifyPropertyChanged
    {
        GrivService grivservice_ = new GrivService();
        private List<GrivNameList> _grivUserList;
        private string _message;

        public GrivViewModel()
        {
            // This is not awaited, so the constructor returns at once and the setters raise
            // PropertyChanged from a thread-pool thread.
            Task.Run(async () =>
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    Message = "Please Wait...";
                    GrivUserList = await grivservice_.GetGrivToMeAsync();
                    // Only a null result counts as empty; an empty list clears Message.
                    Message = GrivUserList == null ? "No Grievance found." : "";
                }
            });
        }

        public List<GrivNameList> GrivUserList
        {
            get { return _grivUserList; }
            set
            {
                _grivUserList = value;
                OnPropertyChanged("GrivUserList");
            }
        }

        public string Message
        {
            get { return _message; }
            set
            {
                _message = value;
                OnPropertyChanged("Message");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
