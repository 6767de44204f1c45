/*
 * Loads a list of years into GpfYEAR in the background at construction, then fetches GpfModel rows
 * for the chosen year from GPFService when the command runs. Choosing a year through Fyear_ makes
 * the fetch button visible. Running the command hides the button, shows the details area and moves
 * Message from a wait text to a header or a no-data text.
 */
using evdedex.Models;
using evdedex.Services;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Xamarin.Forms;
using Plugin.Connectivity;
using System.Threading.Tasks;


namespace evdedex.ViewModels
{
    public class GpfViewModel : INotifyPropertyChanged
    {
        GPFService gpfservice;
        List<gpfyear> _gpfyear;
        public List<gpfyear> GpfYEAR
        {
            get { return this._gpfyear; }
            set
            { this._gpfyear = value; OnPropertyChanged("GpfYEAR"); }
        }

        #region VISIBILITY
        bool _showhide;
        public bool Showhide
        {
            get { return this._showhide; }
            set
            { this._showhide = value; OnPropertyChanged("Showhide"); }
        }
        bool _showhidebtn;
        public bool Showhidebtn
        {
            get { return this._showhidebtn; }
            set
            { this._showhidebtn = value; OnPropertyChanged("Showhidebtn"); }
        }
        string _message;
        public string Message
        {
            get { return this._message; }
            set
            { this._message = value; OnPropertyChanged("Message"); }
        }
        #endregion

        #region GpfDetails SHOWING
        List<GpfModel> _gpfdetail;
        public List<GpfModel> GpfModel
        {
            get { return this._gpfdetail; }
            set
            { this._gpfdetail = value; OnPropertyChanged("GpfModel"); }
        }
        #endregion
        
        #region year
        gpfyear _fyear_;
        /// <summary>
        /// Setting a year also sets Showhidebtn to true. This is what first shows the fetch button,
        /// since Showhidebtn starts false.
        /// </summary>
        public gpfyear Fyear_
        {
            get { return _fyear_; }
            set
            { this._fyear_ = value; Showhidebtn = true; OnPropertyChanged("Fyear_"); }
        }
        #endregion
        /// <summary>
        /// Each read builds a new Command. When offline it does nothing, not even a message. It
        /// reads Fyear_.fyear, so a year must already be chosen, which the button rule above
        /// arranges.
        /// </summary>
        public ICommand GetGPFCommand
        {
            get
            {
                return new Command(async () => 
                    {
                        if (CrossConnectivity.Current.IsConnected)
                        {
                            Showhidebtn = false;
                            gpfservice = new GPFService();
                            Showhide = true;
                            Message = "Please wait...";
                            GpfModel = await gpfservice.GetGPFAsync(Fyear_.fyear);
                            Message = "GPF details as under:";
                            // On null the button comes back so another year can be tried. On
                            // success it stays hidden until Fyear_ is set again.
                            if (GpfModel == null)
                            {
                                Message = "No Data Found!!";
                                Showhide = false;
                                Showhidebtn = true;
                            }
                        }
                    }
                );
            }
        }

        private async Task GPFDataAsync()
        {
            gpfservice = new GPFService();
            GpfYEAR = await gpfservice.GetGpfyearAsync();
        }
        #region INotifyPropertyChanged Implementation

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        public GpfViewModel()
        {
            // The load runs on the thread pool and is not awaited. The constructor returns at
            // once, and GpfYEAR stays null until GetGpfyearAsync completes.
            Task.Run(async () => await GPFDataAsync());
        }
    }
}
