/*
 * Forwards one grievance to an officer the user finds by a search. SearchCommand fills OfficerList
 * from GrivService, and the user picks SelectedOfficer from that list. ForwardCommand then posts a
 * GrievanceSave marked "FORWARD" from the signed-in user to that officer. GrivId and GrivUserID
 * must be set by whoever opens the screen before the forward is sent.
 */
using evdedex.Helpers;
using evdedex.Models;
using evdedex.Services;
using Plugin.Connectivity;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Xamarin.Forms;

namespace evdedex.ViewModels
{
    /// <summary>
    /// Forwards a grievance to an officer found by name or uid.
    /// </summary>
    public class GrivForwardViewModel : INotifyPropertyChanged
    {
        GrivService grivservice_ = new GrivService();
        private List<SearchOfficerforGriv> _officerList;
        private SearchOfficerforGriv _selectedOfficer;
        private string _message;

        /// <summary>
        /// This value is sent as the grievance's complainant (uidn) and does not change when the
        /// grievance is forwarded.
        /// </summary>
        public string GrivUserID { get; set; }
        public string GrivId { get; set; }
        public string SearchText { get; set; }
        /// <summary>
        /// Optional; a null value is sent as an empty string.
        /// </summary>
        public string Remarks { get; set; }

        public List<SearchOfficerforGriv> OfficerList
        {
            get { return _officerList; }
            set
            {
                _officerList = value;
                OnPropertyChanged("OfficerList");
            }
        }

        public SearchOfficerforGriv SelectedOfficer
        {
            get { return _selectedOfficer; }
            set
            {
                _selectedOfficer = value;
                OnPropertyChanged("SelectedOfficer");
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

        public ICommand SearchCommand
        {
            get
            {
                return new Command(async () =>
                {
                    // A blank search or an offline device does nothing and leaves Message
                    // unchanged.
                    if (CrossConnectivity.Current.IsConnected && !string.IsNullOrWhiteSpace(SearchText))
                    {
                        Message = "Please Wait...";
                        // Surrounding spaces are trimmed, so " 1234 " searches as "1234".
                        OfficerList = await grivservice_.GetSearchOfficerAsync(SearchText.Trim());
                        // A null result shows the notice, while an empty list clears Message.
                        Message = OfficerList == null ? "No Officer found." : "";
                    }
                });
            }
        }

        public ICommand ForwardCommand
        {
            get
            {
                return new Command(async () =>
                {
                    // With no officer chosen, or when offline, the command does nothing and shows
                    // no notice.
                    if (SelectedOfficer != null && CrossConnectivity.Current.IsConnected)
                    {
                        Message = "Please wait...";
                        var save = await grivservice_.PostGrievanceSaveAsync(new GrievanceSave
                        {
                            grivID = GrivId,
                            uidn = GrivUserID,
                            forwardID = Settings.Uidno,
                            recedID = SelectedOfficer.uidn,
                            girevance = Remarks ?? "",
                            inout = "FORWARD",
                            datesv = DateTime.Now
                        });
                        // On success, the message names the chosen officer's utype, not the
                        // officer's uid.
                        Message = save == "OK" ? "Grievance forwarded to " + SelectedOfficer.utype + "." : "Error: Try again later.";
                    }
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
