/*
 * Builds a page whose bindings use a fresh OTPGeneViewModel, then fills the pickeryearOTP picker
 * with the 65 years before the current one, newest first. The view model is created and attached
 * before the picker is filled. The device clock is read only while the page is being constructed.
 */
using System;
using evdedex.Models;
using evdedex.ViewModels;
using Plugin.Connectivity;
using System.Net.Http;
using Xamarin.Forms;
using Newtonsoft.Json;

namespace evdedex.Views
{
    public partial class GenerateOTP : ContentPage
    {
        /// <summary>
        /// This is the same instance as BindingContext, kept so the code-behind can reach the view
        /// model that the XAML bindings act on. Each new page gets its own instance, so nothing
        /// carries over between visits.
        /// </summary>
        private OTPGeneViewModel _otpGenerateVM;
        /// <summary>
        /// DateTime.Now is read for every entry, so the list reflects the local year on the device
        /// when the page is built. A page left open across the new year keeps the old list until a
        /// new page is constructed.
        /// </summary>
        public GenerateOTP()
        {
            // This must run first. It loads the XAML and assigns the named elements, such as
            // pickeryearOTP, which the lines below use and which is not yet assigned before this
            // call.
            InitializeComponent();
            // The chained assignment points both BindingContext and the field at one object, so a
            // change made through either one is seen by the bindings.
            BindingContext = _otpGenerateVM = new OTPGeneViewModel();
            // The current year is never offered. The list starts one year back and runs 65 years
            // down, so in 2024 the picker shows 2023 first and 1959 last.
            // Converted to plain strings because Picker.Items holds strings. Any code that reads
            // the selection back has to parse the text, or work the year out from the index.
            // Add order sets the picker index. Index i stands for DateTime.Now.Year - 1 - i, so
            // index 0 is last year and index 64 is the oldest year. Reordering or removing entries
            // changes what a given SelectedIndex means for any code that relies on it.
            pickeryearOTP.Items.Add((DateTime.Now.Year - 1).ToString());
            pickeryearOTP.Items.Add((DateTime.Now.Year - 2).ToString());
            pickeryearOTP.Items.Add((DateTime.Now.Year - 3).ToString());
            pickeryearOTP.Items.Add((DateTime.Now.Year - 4).ToString());
            pickeryearOTP.Items.Add((DateTime.Now.Year - 5).ToString());
            pickeryearOTP.Items.Add((DateTime.Now.Year - 6).ToString());
            pickeryearOTP.Items.Add((DateTime.Now.Year - 7).ToString());
            pickeryearOTP.Items.Add((DateTime.Now.Year - 8).ToString());
            pickeryearOTP.Items.Add((DateTime.Now.Year - 9).ToString());
            pickeryearOTP.Items.Add((DateTime.Now.Year - 10).ToString());
            pickeryearOTP.Items.Add((DateTime.Now.Year - 11).ToString());
            pickeryearOTP.Items.Add((DateTime.Now.Year - 12).ToString());
            pickeryearOTP.Items.Add((DateTime.Now.Year - 13).ToString());
            pickeryearOTP.Items.Add((DateTime.Now.Year - 14).ToString());
            pickeryearOTP.Items.Add((DateTime.Now.Year - 15).ToString());
            pickeryearOTP.Items.Add((DateTime.Now.Year - 16).ToString());
            pickeryearOTP.Items.Add((DateTime.Now.Year - 17).ToString());
            pickeryearOTP.Items.Add((DateTime.Now.Year - 18).ToString());
            pickeryearOTP.Items.Add((DateTime.Now.Year - 19).ToString());
            // Year - 20 sits at index 19, so in 2024 this entry is 2004.
            pickeryearOTP.Items.Add((DateTime.Now.Year - 20).ToString());
            pickeryearOTP.Items.Add((DateTime.Now.Year - 21).ToString());
            pickeryearOTP.Items.Add((DateTime.Now.Year - 22).ToString());
            pickeryearOTP.Items.Add((DateTime.Now.Year - 23).ToString());
            pickeryearOTP.Items.Add((DateTime.Now.Year - 24).ToString());
            pickeryearOTP.Items.Add((DateTime.Now.Year - 25).ToString());
            pickeryearOTP.Items.Add((DateTime.Now.Year - 26).ToString());
            pickeryearOTP.Items.Add((DateTime.Now.Year - 27).ToString());
            pickeryearOTP.Items.Add((DateTime.Now.Year - 28).ToString());
            pickeryearOTP.Items.Add((DateTime.Now.Year - 29).ToString());
            // This entry is 30 years back and sits at index 29, one less than the number
            // subtracted, as on every line here.
            pickeryearOTP.Items.Add((DateTime.Now.Year - 30).ToString());
            pickeryearOTP.Items.Add((DateTime.Now.Year - 31).ToString());
            pickeryearOTP.Items.Add((DateTime.Now.Year - 32).ToString());
            pickeryearOTP.Items.Add((DateTime.Now.Year - 33).ToString());
            pickeryearOTP.Items.Add((DateTime.Now.Year - 34).ToString());
            pickeryearOTP.Items.Add((DateTime.Now.Year - 35).ToString());
            pickeryearOTP.Items.Add((DateTime.Now.Year - 36).ToString());
            pickeryearOTP.Items.Add((DateTime.Now.Year - 37).ToString());
            pickeryearOTP.Items.Add((DateTime.Now.Year - 38).ToString());
            pickeryearOTP.Items.Add((DateTime.Now.Year - 39).ToString());
            pickeryearOTP.Items.Add((DateTime.Now.Year - 40).ToString());
            pickeryearOTP.Items.Add((DateTime.Now.Year - 41).ToString());
            pickeryearOTP.Items.Add((DateTime.Now.Year - 42).ToString());
            pickeryearOTP.Items.Add((DateTime.Now.Year - 43).ToString());
            pickeryearOTP.Items.Add((DateTime.Now.Year - 44).ToString());
            pickeryearOTP.Items.Add((DateTime.Now.Year - 45).ToString());
            pickeryearOTP.Items.Add((DateTime.Now.Year - 46).ToString());
            pickeryearOTP.Items.Add((DateTime.Now.Year - 47).ToString());
            pickeryearOTP.Items.Add((DateTime.Now.Year - 48).ToString());
            pickeryearOTP.Items.Add((DateTime.Now.Year - 49).ToString());
            pickeryearOTP.Items.Add((DateTime.Now.Year - 50).ToString());
            pickeryearOTP.Items.Add((DateTime.Now.Year - 51).ToString());
            pickeryearOTP.Items.Add((DateTime.Now.Year - 52).ToString());
            pickeryearOTP.Items.Add((DateTime.Now.Year - 53).ToString());
            pickeryearOTP.Items.Add((DateTime.Now.Year - 54).ToString());
            pickeryearOTP.Items.Add((DateTime.Now.Year - 55).ToString());
            pickeryearOTP.Items.Add((DateTime.Now.Year - 56).ToString());
            pickeryearOTP.Items.Add((DateTime.Now.Year - 57).ToString());
            pickeryearOTP.Items.Add((DateTime.Now.Year - 58).ToString());
            pickeryearOTP.Items.Add((DateTime.Now.Year - 59).ToString());
            pickeryearOTP.Items.Add((DateTime.Now.Year - 60).ToString());
            pickeryearOTP.Items.Add((DateTime.Now.Year - 61).ToString());
            pickeryearOTP.Items.Add((DateTime.Now.Year - 62).ToString());
            pickeryearOTP.Items.Add((DateTime.Now.Year - 63).ToString());
            pickeryearOTP.Items.Add((DateTime.Now.Year - 64).ToString());
            // This is the last entry, 65 years back, at index 64. To extend the range, add lines
            // after this one so the earlier years keep their indices.
            pickeryearOTP.Items.Add((DateTime.Now.Year - 65).ToString());

        }  
    }
}
