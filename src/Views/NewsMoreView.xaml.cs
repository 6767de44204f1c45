/*
 * Shows a page bound to a new NewsMoreVM and, when a NewsMore item is selected, hands its link1 to
 * the platform to open.
 */
using System;
using evdedex.ViewModels;
using evdedex.Models;
using Xamarin.Forms;


namespace evdedex.Views
{
    public partial class NewsMoreView : ContentPage
    {
        private NewsMoreVM newsMoreVM;
        public NewsMoreView()
        {
            InitializeComponent();
            BindingContext = newsMoreVM = new NewsMoreVM();
        }

        private void OnItemSelected(object sender, SelectedItemChangedEventArgs args)
        {
            var news = args.SelectedItem as NewsMore;
            if (news == null)
                return;
            // new Uri throws if link1 is null or not an absolute address.
            Device.OpenUri(new Uri(news.link1));


        }


    }
}
