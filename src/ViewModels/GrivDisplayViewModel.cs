/*
 * Shows one complainant's grievance thread and lets the signed-in officer reply to the chosen
 * grievance or resolve it. Assigning Suidno starts a background load of the thread through
 * GrivService. Both commands funnel into SaveAsync, which posts a GrievanceSave for SelectedGriv
 * and then reloads the thread so the new entry appears. Every step is skipped when the device is
 * offline, and a save is also skipped when no grievance is selected.
 */
using evdedex.Helpers;
using evdedex.Models;
using evdedex.Services;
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
    /// <summary>
    /// A complainant's grievances with every reply and forward; the officer replies to the chosen
    /// grievance or resolves it.
    /// </summary>
    public class GrivDisplayViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// One service instance serves both the thread load and the saves.
        /// </summary>
        GrivService grivservice_ = new GrivService();
        private string _suidno;
        private string _message;
        private List<GrivDetails> _grivDetailsList;
        private GrivDetails _selectedGriv;

        /// <summary>
        /// The complainant; setting it loads the grievances.
        /// </summary>
        public string Suidno
        {
            get { return _suidno; }
            set
            {
                _suidno = value;
                OnPropertyChanged("Suidno");
                // The load runs on the thread pool without being awaited, so it starts on every
                // assignment, including one that repeats the same complainant, and its property
                // changes are raised from that thread.
                Task.Run(async () => await GetGrivDetailsAsync());
            }
        }

        public List<GrivDetails> GrivDetailsList
        {
            get { return _grivDetailsList; }
            set
            {
                _grivDetailsList = value;
                OnPropertyChanged("GrivDetailsList");
            }
        }

        public GrivDetails SelectedGriv
        {
            get { return _selectedGriv; }
            set
            {
                _selectedGriv = value;
                OnPropertyChanged("SelectedGriv");
            }
        }

        public string ReplyText { get; set; }

        public string Message
        {
            get { return _message; }
            set
            {
                _message = value;
                OnPropertyChanged("Message");
            }
        }

        /// <summary>
        /// When offline, nothing happens and the list and Message keep their old values.
        /// </summary>
        private async Task GetGrivDetailsAsync()
        {
            if (CrossConnectivity.Current.IsConnected)
            {
                GrivDetailsList = await grivservice_.GetGrivDetailsAsync(Suidno);
                // Only a null result sets the notice; a non-null empty list leaves Message as it
                // was.
                if (GrivDetailsList == null)
                {
                    Message = "No Grievance found.";
                }
            }
        }

        /// <summary>
        /// Both the complainant (uidn) and the receiver (recedID) are Suidno, and the sender
        /// (forwardID) is the signed-in user from Settings.
        /// </summary>
        private async Task SaveAsync(string text, string inout, string done)
        {
            if (SelectedGriv != null && CrossConnectivity.Current.IsConnected)
            {
                Message = "Please wait...";
                var save = await grivservice_.PostGrievanceSaveAsync(new GrievanceSave
                {
                    grivID = SelectedGriv.grivID,
                    uidn = Suidno,
                    forwardID = Settings.Uidno,
                    recedID = Suidno,
                    girevance = text,
                    inout = inout,
                    datesv = DateTime.Now
                });
                // Only the exact reply "OK" counts as success; any other reply, including null,
                // shows the error.
                Message = save == "OK" ? done : "Error: Try again later.";
                // The thread is reloaded even after a failed save.
                await GetGrivDetailsAsync();
            }
        }

        public ICommand ReplyCommand
        {
            get
            {
                // Each read of the property builds a new Command.
                return new Command(async () =>
                {
                    // A blank reply is stopped here, before SaveAsync, which itself checks only
                    // the selection and connectivity.
                    if (string.IsNullOrWhiteSpace(ReplyText))
                    {
                        Message = "Write your reply first.";
                        return;
                    }
                    await SaveAsync(ReplyText, "REPLY", "Reply sent to the Complainant.");
                });
            }
        }

        public ICommand ResolveCommand
        {
            // A resolve posts a fixed text with the "RESOLVED" marker and needs no input from the
            // officer.
            get { return new Command(async () => await SaveAsync("Grievance resolved.", "RESOLVED", "Grievance resolved.")); }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
