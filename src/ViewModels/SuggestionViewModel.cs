/*
 * The suggestion box lets a member pick a topic, write text and submit it. The constructor loads
 * the topic list in the background through GrivService. SaveSuggestionCommand checks for a topic
 * and text, then posts a SuggsSave that carries the signed-in member's uid and the topic's suggID.
 * Offline, the topics stay null and a submit shows no notice.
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
    /// The suggestion box: the member picks a topic, writes and submits.
    /// </summary>
    public class SuggestionViewModel : INotifyPropertyChanged
    {
        readonly GrivService grivService = new GrivService();
        private List<SuggsTopic> _topics;
        private SuggsTopic _topic;
        private string _message;

        public SuggestionViewModel()
        {
            // The load is not awaited and sets no Message, so a failed or offline load leaves the
            // topic picker empty with no notice.
            Task.Run(async () =>
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    SuggsTopics = await grivService.GetSuggsTopicAsync();
                }
            });
        }

        public List<SuggsTopic> SuggsTopics
        {
            get { return _topics; }
            set
            {
                _topics = value;
                OnPropertyChanged("SuggsTopics");
            }
        }

        public SuggsTopic SelectedTopic
        {
            get { return _topic; }
            set
            {
                _topic = value;
                OnPropertyChanged("SelectedTopic");
            }
        }

        public string SuggestionText { get; set; }

        public string Message
        {
            get { return _message; }
            set
            {
                _message = value;
                OnPropertyChanged("Message");
            }
        }

        public ICommand SaveSuggestionCommand
        {
            get
            {
                return new Command(async () =>
                {
                    // This check runs before the connectivity check, so missing input is reported
                    // even when offline.
                    if (SelectedTopic == null || string.IsNullOrWhiteSpace(SuggestionText))
                    {
                        Message = "Select a topic and write your suggestion.";
                        return;
                    }
                    // When offline after passing the check, nothing is sent and Message keeps the
                    // validation text or its earlier value.
                    if (CrossConnectivity.Current.IsConnected)
                    {
                        Message = "Please wait...";
                        // The suggestion text is sent as typed, without trimming, and stays in
                        // place after a successful submit.
                        var save = await grivService.PostSuggsSaveAsync(new SuggsSave
                        {
                            uidno = Settings.Uidno,
                            suggestiontxt = SuggestionText,
                            suggID = SelectedTopic.suggID,
                            dtsave = DateTime.Now
                        });
                        // Only the exact reply "OK" counts as success.
                        Message = save == "OK" ? "Your Suggestion has been submitted Successfully." : "Error: Try again later.";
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
