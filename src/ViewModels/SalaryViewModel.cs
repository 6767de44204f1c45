/*
 * Fetches salary rows for a chosen month and year from a single SalaryService. It exposes them to
 * a bound view together with a status Message and two visibility flags. Choosing a year shows the
 * fetch button; the command hides it, shows the details and reports a wait text, a scroll hint or
 * a no-data text.
 */
using evdedex.Models;
using evdedex.Services;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using Plugin.Connectivity;
using System.Windows.Input;
using Xamarin.Forms;

namespace evdedex.ViewModels
{
    public class SalaryViewModel : INotifyPropertyChanged
    {
        private readonly SalaryService salaryser = new SalaryService();
        string _Month_;
        public string Month_
        {
            get { return _Month_; }
            set
            { this._Month_ = value; OnPropertyChanged("Month_"); }
        }
        string _Year_;
        public string Year_
        {
            get { return _Year_; }
            // Only the year setter shows the button, so picking a month alone does not.
            set
            { this._Year_ = value; ShowhideBtn = true; OnPropertyChanged("Year_"); }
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
        public bool ShowhideBtn
        {
            get { return this._showhidebtn; }
            set
            { this._showhidebtn = value; OnPropertyChanged("ShowhideBtn"); }
        }
        string _message;
        public string Message
        {
            get { return this._message; }
            set
            { this._message = value; OnPropertyChanged("Message"); }
        }
        #endregion

        #region SALARYDETAILS SHOWING
        List<Salary> _salarydetail;
        public List<Salary> SalaryDetails
        {
            get { return this._salarydetail; }
            set
            { this._salarydetail = value; OnPropertyChanged("SalaryDetails"); }
        }
        #endregion
        public SalaryViewModel()
        {
            // Both the details and the button start hidden, so nothing appears until a year is
            // picked.
            Showhide = false;
            ShowhideBtn = false;
        }

        public ICommand GetSalaryCommand
        {
            get
            {
                return new Command(async () => 
                {
                    // Runs only when connected and both Month_ and Year_ are non-empty. Otherwise
                    // the else branch picks its text by connectivity; for example, connected with
                    // Year_ empty gives the month-and-year prompt.
                    if (CrossConnectivity.Current.IsConnected && !String.IsNullOrEmpty(Month_) && !String.IsNullOrEmpty(Year_))
                    {
                        ShowhideBtn = false;
                        Showhide = true;                    
                        Message = "Please wait...";
                        SalaryDetails = await salaryser.GetSalaryAsync(Month_, Year_);
                        Message = "Scroll up/down to see full details";
                        // After any fetch, whether it returns rows or null, the button stays
                        // hidden until Year_ is set again. A null result also hides the details
                        // area.
                        if (SalaryDetails == null)
                        {
                            Message = "No Data Found!!";
                            Showhide = false;
                        }
                    }
                    else
                    {
                        Message = CrossConnectivity.Current.IsConnected ? "Select Month and Year please!!" : "There is no internet connection, please try again later.";
                        Showhide = false;
                    }
                }                
                );
            }
        }

        #region INotifyPropertyChanged Implementation
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
