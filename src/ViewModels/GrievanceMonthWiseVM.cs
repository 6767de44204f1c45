/*
 * Reloads grievance counts by month each time Year is set. The setter stores and announces the
 * year, then starts a background request whose result replaces GrivMonthWise. Message shows a wait
 * text during the request, then becomes empty or "No Data Found!!". Nothing loads at construction,
 * so the list stays null until a year is chosen.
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
    /// The chosen year's grievance counts by month.
    /// </summary>
    public class GrievanceMonthWiseVM : INotifyPropertyChanged
    {
        GrivService grivservice_ = new GrivService();
        private List<GrivMonthWise> _grivMonthWise;
        private string _year;
        private string _message;

        /// <summary>
        /// Choosing a year loads its months.
        /// </summary>
        public string Year
        {
            get { return _year; }
            set
            {
                _year = value;
                OnPropertyChanged("Year");
                // The setter returns before the reply arrives; the request uses the value given to
                // this set.
                Task.Run(async () =>
                {
                    // When offline, the year still changes but the previous list and Message are
                    // left as they were.
                    if (CrossConnectivity.Current.IsConnected)
                    {
                        Message = "Please Wait...";
                        GrivMonthWise = await grivservice_.GetGrivMonthWiseAsync(value);
                        // Null from ApiCall (401 or a body of []) becomes "No Data Found!!", and
                        // the list is set to null with it.
                        Message = GrivMonthWise == null ? "No Data Found!!" : "";
                    }
                });
            }
        }

        public List<GrivMonthWise> GrivMonthWise
        {
            get { return _grivMonthWise; }
            set
            {
                _grivMonthWise = value;
                OnPropertyChanged("GrivMonthWise");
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
