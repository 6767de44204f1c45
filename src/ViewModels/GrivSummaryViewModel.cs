/*
 * Feeds a grievance summary page and a search box. The summary list loads once in the background
 * at creation and again on RefreshCommand, with ShowHide2 false while a load is running and true
 * after it. GrievSearchCommand fetches matches for SearchTxt and holds ShowHide true only during
 * the call.
 */
using evdedex.Models;
using evdedex.Services;
using Newtonsoft.Json;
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
    public class GrivSummaryViewModel : INotifyPropertyChanged
    {
        GrivService grivservice_ = new GrivService();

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

        private bool ShowHide2_;

        public bool ShowHide2
        {
            get { return ShowHide2_; }
            set
            {
                ShowHide2_ = value;
                OnPropertyChanged("ShowHide2");
            }
        }

        private string totgrivcount;

        public string TotalGrivCou
        {
            get { return totgrivcount; }
            set
            {
                totgrivcount = value;
                OnPropertyChanged("TotalGrivCou");
            }
        }

        private string _message;
        public string Message
        {
            get { return _message; }
            set
            {
                _message = value;
                OnPropertyChanged("Message");
            }
        }

        private string readgrivcount;

        public string ReadGrivCou
        {
            get { return readgrivcount; }
            set
            {
                readgrivcount = value;
                OnPropertyChanged("ReadGrivCou");
            }
        }

        private string unreadgrivcount;

        public string UnReadGrivCou
        {
            get { return unreadgrivcount; }
            set
            {
                unreadgrivcount = value;
                OnPropertyChanged("UnReadGrivCou");
            }
        }

        private List<GrivSumma> _grivSumm;

        public List<GrivSumma> GrivSummary
        {
            get
            {
                return _grivSumm;
            }
            set
            {
                _grivSumm = value;
                OnPropertyChanged("GrivSummary");
            }
        }

        /// <summary>
        /// Offline, nothing changes, so ShowHide2 keeps its value. Online, ShowHide2 is set true
        /// after the call whether or not the result is null, and a null summary shows no message.
        /// </summary>
        private async Task GetGrivSummAsync()
        {
            if (CrossConnectivity.Current.IsConnected)
            {

                ShowHide2 = false;

                GrivSummary = await grivservice_.GetGrivSummasAsync();

                ShowHide2 = true;
            }
        }

        private List<GrivSearch> _grivSearchlist;

        public List<GrivSearch> GrivSearchlist
        {
            get
            {
                return _grivSearchlist;
            }
            set
            {
                _grivSearchlist = value;
                OnPropertyChanged("GrivSearchlist");
            }
        }

        /// <summary>
        /// GrievSearchCommand reads this when it runs and passes it on unchanged.
        /// </summary>
        public string SearchTxt { get; set; }

        public ICommand GrievSearchCommand
        {
            get
            {
                return new Command(async () =>
                {
                    // When offline or when SearchTxt is blank, nothing happens and no message is
                    // given.
                    if (CrossConnectivity.Current.IsConnected && !string.IsNullOrEmpty(SearchTxt) && !string.IsNullOrWhiteSpace(SearchTxt))
                    {
                        ShowHide = true;

                        GrivSearchlist = await grivservice_.GetGrivSearchAsync(SearchTxt);

                        ShowHide = false;

                        // A null result sets "No Data Found!!". An empty list leaves Message as it
                        // was.
                        if (GrivSearchlist == null)
                        {
                            Message = "No Data Found!!";
                        }
                    }
                });
            }
        }

        public ICommand RefreshCommand
        {
            get
            {
                return new Command(async () =>
                {
                    // Reloads through the same method the constructor uses.
                    await GetGrivSummAsync();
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

        public GrivSummaryViewModel()
        {
            // The task is started and discarded, so the constructor continues at once. The result
            // arrives later through GrivSummary's change notice.
            _ = Task.Run(async () =>
            {
                await GetGrivSummAsync();

            });

            // Touches only ShowHide, which the summary load never sets, so its order relative to
            // the background load does not matter.
            ShowHide = false;
        }
    }
}
