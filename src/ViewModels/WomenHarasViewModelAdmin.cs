/*
 * Loads the admin list of WomenListAdmin entries through WomenHarasService when
 * WomenGrivDisCommand runs. During the load EnableDisableSave serves as the busy flag and Message
 * as the status line. The list stays null until the command has run once.
 */
using evdedex.Models;
using evdedex.Services;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Input;
using Xamarin.Forms;
using Plugin.Connectivity;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace evdedex.ViewModels
{
    public class WomenHarasViewModelAdmin : INotifyPropertyChanged
    {
        private readonly INavigation _navigation;
        private readonly WomenHarasService womenHarasService = new WomenHarasService();
        private bool _enableState;
        private bool _enabledisa;
        private string _message;
        private string _message2;
        private List<WomenListAdmin> _womenList;
        /// <summary>
        /// Both enable flags start true so bound controls are usable before any load.
        /// </summary>
        public WomenHarasViewModelAdmin(INavigation navigation)
        {
            _navigation = navigation;
            EnableDisableSave = true;
            EnableDisable = true;
        }
        public bool EnableDisableSave
        {
            get
            {
                return _enableState;
            }
            set
            {
                _enableState = value;
                OnPropertyChanged("EnableDisableSave");
            }
        }
        public bool EnableDisable
        {
            get
            {
                return _enabledisa;
            }
            set
            {
                _enabledisa = value;
                OnPropertyChanged("EnableDisable");
            }
        }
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
        public string Message2
        {
            get
            {
                return _message2;
            }
            set
            {
                _message2 = value;
                OnPropertyChanged("Message2");
            }
        }

        public List<WomenListAdmin> WomenList
        {
            get
            {
                return _womenList;
            }
            set
            {
                _womenList = value;
                OnPropertyChanged("WomenList");
            }
        }
        /// <summary>
        /// When offline this does nothing and shows nothing. When online, the control is disabled,
        /// and after a delay the list is fetched, Message cleared and the control re-enabled. Only
        /// a null result shows "No Data Found!!".
        /// </summary>
        private async Task WomenListDisAsync()
        {
            if (CrossConnectivity.Current.IsConnected)
            {
                EnableDisableSave = false;
                Message = "Please Wait.....";
                var delaytask = new delayTask();
                await delaytask.delayTaskTest();
                WomenList = await womenHarasService.GetWomenListsAsync();
                Message = "";
                EnableDisableSave = true;
                if (WomenList == null)
                {
                    Message = "No Data Found!!";
                }
            }
        }
        public ICommand WomenGrivDisCommand
        {
            get
            {
                // A new Command is built on every read. Execute returns at the first await inside
                // the async lambda.
                return new Command(async () =>
                {
                    await WomenListDisAsync();
                });
            }

        }
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

    }
}
