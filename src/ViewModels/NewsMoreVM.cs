/*
 * Loads one news list as soon as the view model is built. The constructor starts GetNewsDetails on
 * the thread pool without waiting for it, so NewsList and Message arrive later through change
 * notifications. When offline nothing is loaded and Message stays null.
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
    public class NewsMoreVM : System.ComponentModel.INotifyPropertyChanged
    {
        private string _message;
        readonly NewsService _newsService = new NewsService();
        private List<NewsMore> _newslist;

        public NewsMoreVM()
        {
            // This is fire-and-forget: the constructor returns before loading finishes, and
            // exceptions are handled inside GetNewsDetails.
            Task.Run(async () =>
            {
                await GetNewsDetails();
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
        public List<NewsMore> NewsList
        {
            set
            {
                _newslist = value;
                OnPropertyChanged("NewsList");
            }
            get { return _newslist; }
        }

        private async Task GetNewsDetails()
        {
            try
            {
                if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
                {
                    Message = "Please Wait....";
                    // delayTaskTest is awaited before the news request, so the wait text stays up
                    // at least until it completes.
                    delayTask _delayTask = new delayTask();
                    await _delayTask.delayTaskTest();
                    NewsList = await _newsService.GetOneNewsMoreAsync();
                    Message = "";
                    // Only a null result counts as no news; an empty list leaves Message blank.
                    if (NewsList == null)
                    {
                        Message = "No News / Notification found.";
                    }
                }
            }
            catch
            {
                // On an exception NewsList keeps its previous value and this text replaces the
                // wait text.
                Message = "Oops someting wrong!!";
            }
        }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}
