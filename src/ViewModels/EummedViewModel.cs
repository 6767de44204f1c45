/*
 * Loads the Ummeed category list and the member's MaleFemale value once, in the background, when
 * constructed, and publishes both for binding. MaleFemale is read from the first row of the list
 * the server returns. With no connection, neither request is made and both properties stay null.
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
    /// The Ummeed categories and the member's MaleFemale answer, which opens the harassment option.
    /// </summary>
    public class EummedViewModel : INotifyPropertyChanged
    {
        readonly GrivService grivService = new GrivService();
        private List<UmmedCategory> _ummedCategoryList;
        private string _malefemale;

        public EummedViewModel()
        {
            // Not awaited, so the constructor returns at once and the bound properties fill in
            // later through PropertyChanged.
            Task.Run(async () => await GetCategoryAsync());
        }

        public List<UmmedCategory> UmmedCategoryList
        {
            get { return _ummedCategoryList; }
            set
            {
                _ummedCategoryList = value;
                OnPropertyChanged("UmmedCategoryList");
            }
        }

        public string MaleFemale
        {
            get { return _malefemale; }
            set
            {
                _malefemale = value;
                OnPropertyChanged("MaleFemale");
            }
        }

        private async Task GetCategoryAsync()
        {
            if (CrossConnectivity.Current.IsConnected)
            {
                // The two requests run one after the other, categories first; MaleFemale is set
                // only after the category call has finished.
                UmmedCategoryList = await grivService.GetUmmedCategoryAsync();
                var malefemale = await grivService.GetMaleFemaleAsync();
                // A null list (401 or a body of [] from ApiCall) makes the whole expression null,
                // so MaleFemale becomes null; otherwise the first row's maleFemale is used.
                MaleFemale = malefemale?[0].maleFemale;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
