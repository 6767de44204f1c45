/*
 * Loads a list of news entries from a web endpoint when the page is constructed and binds it to
 * the EvdedexNews list, while a second method fetches another endpoint into the binding context of
 * ssout. Each method creates its own HttpClient, downloads the JSON as a string, deserializes it
 * into a list with Newtonsoft.Json, and shows an alert if anything in that sequence throws.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using System.Net.Http;
using evdedex.Models;
using Newtonsoft.Json;
using evdedex.ViewModels;
using Xamarin.Forms.Xaml;

namespace evdedex.Views
{
    public partial class NewsPage : ContentPage
    {
        public NewsPage()
        {
            InitializeComponent();
            // GetNews is async void, so the constructor may return before the download ends, and
            // the list fills in once the request completes.
            GetNews();
        }
        public async void GetNews()
        {
            HttpClient client = new HttpClient();
            try
            {
                string json = await client.GetStringAsync("http://app-portal.example/api/newsmore");
                List<News> titles = JsonConvert.DeserializeObject<List<News>>(json);
                EvdedexNews.ItemsSource = titles;
            }
            catch (Exception)
            {
                await DisplayAlert("Alert", "News could not be loaded, please try again later.", "OK");
            }
            // The catch handles the exception, so this line is reached after both success and
            // failure, and the client is disposed either way.
            client.Dispose();
        }
        async void GetOneNews()
        {
            HttpClient client = new HttpClient();
            try
            {
                string json = await client.GetStringAsync("http://app-portal.example/api/newstop");
                List<NewsOne> titles = JsonConvert.DeserializeObject<List<NewsOne>>(json);
                ssout.BindingContext = titles;
            }
            catch (Exception)
            {
                await DisplayAlert("Alert", "News could not be loaded, please try again later.", "OK");
            }
            client.Dispose();
        }
    }
}
