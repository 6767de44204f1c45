/*
 * Loads three kinds of per-member records from one TrainingProfService: training details, posting
 * details and a percentage list. Each goes into its own list through its own command. All three
 * commands share one Showhide flag and one Message, so these reflect whichever command last
 * changed them. Each command shows the area when connected, sets a wait text and awaits the
 * service. It then sets a scroll hint, or a no-data text and a hidden area when the result is
 * null.
 */
using evdedex.Models;
using evdedex.Services;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Plugin.Connectivity;
using System.Windows.Input;
using Xamarin.Forms;

namespace evdedex.ViewModels
{
    public class TrainingProfViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Created once with the view model and shared by all three commands.
        /// </summary>
        private readonly TrainingProfService trgprofile = new TrainingProfService();

        #region VISIBILITY
        bool _showhide;
        public bool Showhide
        {
            get { return this._showhide; }
            set
            { this._showhide = value; OnPropertyChanged("Showhide"); }
        }
        string _message;
        public string Message
        {
            get { return this._message; }
            set
            { this._message = value; OnPropertyChanged("Message"); }
        }
        #endregion

        #region TRAINING_DETAILS SHOWING
        List<Trainingprof> _trgdetail;
        public List<Trainingprof> TrgDetails
        {
            get { return this._trgdetail; }
            set
            { this._trgdetail = value; OnPropertyChanged("TrgDetails"); }
        }
        /// <summary>
        /// Each read builds a new Command. When offline it does nothing, leaving the previous list
        /// and Message in place.
        /// </summary>
        public ICommand GetTrgProfCommand
        {
            get
            {
                return new Command(async () => 
                {
                    if (CrossConnectivity.Current.IsConnected)
                    {
                        Showhide = true;
                        Message = "Please wait...";
                        // Message switches to the scroll hint as soon as the await returns, before
                        // the null check. Only a null list counts as no data; an empty list keeps
                        // the hint and the visible area.
                        TrgDetails = await trgprofile.GetTrgProfAsync();
                        Message = "Scroll up/down to see full details";
                        if (TrgDetails == null)
                        {
                            Message = "No Data Found!!";
                            Showhide = false;
                        }
                    }
                }
                );
            }
        }
        #endregion

        #region Posting Details Showing
        List<Posting> _posdetails;
        public List<Posting> POSDetails
        {
            get { return this._posdetails; }
            set
            { this._posdetails = value; OnPropertyChanged("POSDetails"); }
        }
        public ICommand GetPostingCommand
        {
            get
            {
                return new Command(async () =>
                {
                    if (CrossConnectivity.Current.IsConnected)
                    {
                        Showhide = true;
                        Message = "Please wait...";
                        // Assigning POSDetails leaves TrgDetails and AparDetails untouched. Lists
                        // from earlier commands stay bound while Showhide follows this call.
                        POSDetails = await trgprofile.GetPostingAsync();
                        Message = "Scroll up/down to see full details";
                        if (POSDetails == null)
                        {
                            Message = "No Data Found!!";
                            Showhide = false;
                        }
                    }
                }
                );
            }
        }
        #endregion

        #region APAR'21 Percentage
        List<Apapr> _apar;
        public List<Apapr> AparDetails
        {
            get { return this._apar; }
            set
            { this._apar = value; OnPropertyChanged("AparDetails"); }
        }
        public ICommand GetAparCommand
        {
            get
            {
                return new Command(async () =>
                {
                    if (CrossConnectivity.Current.IsConnected)
                    {
                        Showhide = true;
                        Message = "Please wait...";
                        // Same steps as the other two commands; a null result here also clears the
                        // shared Showhide flag.
                        AparDetails = await trgprofile.GetAparAsync();
                        Message = "Scroll up/down to see full details";
                        if (AparDetails == null)
                        {
                            Message = "No Data Found!!";
                            Showhide = false;
                        }
                    }
                }
                );
            }
        }
        #endregion

        #region INotifyPropertyChanged Implementation
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
