/*
 * Fetches the ex-servicemen grievance summary once, on a background task started by the
 * constructor, and exposes it with a status Message for binding. Message reads "Please Wait..."
 * during the call, then becomes empty on success or "No Data Found!!" when the service gives null.
 * With no connection, nothing is requested and both properties stay null.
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
    /// The replied, not-replied and total counts of the ex-servicemen's grievances.
    /// </summary>
    public class ExmanGrivSummaryVM : INotifyPropertyChanged
    {
        readonly ExmanGrivService exmanGriv_ = new ExmanGrivService();
        private List<ExmanGrivSummary> _summary;
        private string _message;

        public ExmanGrivSummaryVM()
        {
            // The constructor does not await this task, so PropertyChanged for Summary and Message
            // fires later, from a thread-pool thread.
            Task.Run(async () =>
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    Message = "Please Wait...";
                    Summary = await exmanGriv_.GetExmanGrivSummaryAsync();
                    // Null here covers a 401 and a body of exactly [] from ApiCall.GetAsync.
                    Message = Summary == null ? "No Data Found!!" : "";
                }
            });
        }

        public List<ExmanGrivSummary> Summary
        {
            get { return _summary; }
            set
            {
                _summary = value;
                OnPropertyChanged("Summary");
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
