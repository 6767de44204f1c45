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
        /// Kept in a field as well as set as BindingContext, so the page holds a typed reference to
        /// the same view model instance the XAML binds to.
        /// </summary>
        private OTPGeneViewModel _otpGenerateVM;
        public GenerateOTP()
        {
            // Must run first: it creates pickeryearOTP from the XAML, and every Items.Add below
            // would fail on a null picker without it.
            InitializeComponent();
            BindingContext = _otpGenerateVM = new OTPGeneViewModel();
            // The current year is never offered. The list starts one year back and runs 65 years
            // down, so in 2024 the picker shows 2023 first and 1959 last.
            int yr1 = DateTime.Now.Year - 1;
            int yr2 = DateTime.Now.Year - 2;
            int yr3 = DateTime.Now.Year - 3;
            int yr4 = DateTime.Now.Year - 4;
            int yr5 = DateTime.Now.Year - 5;
            int yr6 = DateTime.Now.Year - 6;
            int yr7 = DateTime.Now.Year - 7;
            int yr8 = DateTime.Now.Year - 8;
            int yr9 = DateTime.Now.Year - 9;
            int yr10 = DateTime.Now.Year - 10;
            int yr11 = DateTime.Now.Year - 11;
            int yr12 = DateTime.Now.Year - 12;
            int yr13 = DateTime.Now.Year - 13;
            int yr14 = DateTime.Now.Year - 14;
            int yr15 = DateTime.Now.Year - 15;
            int yr16 = DateTime.Now.Year - 16;
            int yr17 = DateTime.Now.Year - 17;
            int yr18 = DateTime.Now.Year - 18;
            int yr19 = DateTime.Now.Year - 19;
            int yr20 = DateTime.Now.Year - 20;
            int yr21 = DateTime.Now.Year - 21;
            int yr22 = DateTime.Now.Year - 22;
            int yr23 = DateTime.Now.Year - 23;
            int yr24 = DateTime.Now.Year - 24;
            int yr25 = DateTime.Now.Year - 25;
            int yr26 = DateTime.Now.Year - 26;
            int yr27 = DateTime.Now.Year - 27;
            int yr28 = DateTime.Now.Year - 28;
            int yr29 = DateTime.Now.Year - 29;
            int yr30 = DateTime.Now.Year - 30;
            int yr31 = DateTime.Now.Year - 31;
            int yr32 = DateTime.Now.Year - 32;
            int yr33 = DateTime.Now.Year - 33;
            int yr34 = DateTime.Now.Year - 34;
            int yr35 = DateTime.Now.Year - 35;
            int yr36 = DateTime.Now.Year - 36;
            int yr37 = DateTime.Now.Year - 37;
            int yr38 = DateTime.Now.Year - 38;
            int yr39 = DateTime.Now.Year - 39;
            int yr40 = DateTime.Now.Year - 40;
            int yr41 = DateTime.Now.Year - 41;
            int yr42 = DateTime.Now.Year - 42;
            int yr43 = DateTime.Now.Year - 43;
            int yr44 = DateTime.Now.Year - 44;
            int yr45 = DateTime.Now.Year - 45;
            int yr46 = DateTime.Now.Year - 46;
            int yr47 = DateTime.Now.Year - 47;
            int yr48 = DateTime.Now.Year - 48;
            int yr49 = DateTime.Now.Year - 49;
            int yr50 = DateTime.Now.Year - 50;
            int yr51 = DateTime.Now.Year - 51;
            int yr52 = DateTime.Now.Year - 52;
            int yr53 = DateTime.Now.Year - 53;
            int yr54 = DateTime.Now.Year - 54;
            int yr55 = DateTime.Now.Year - 55;
            int yr56 = DateTime.Now.Year - 56;
            int yr57 = DateTime.Now.Year - 57;
            int yr58 = DateTime.Now.Year - 58;
            int yr59 = DateTime.Now.Year - 59;
            int yr60 = DateTime.Now.Year - 60;
            int yr61 = DateTime.Now.Year - 61;
            int yr62 = DateTime.Now.Year - 62;
            int yr63 = DateTime.Now.Year - 63;
            int yr64 = DateTime.Now.Year - 64;
            int yr65 = DateTime.Now.Year - 65;

            // Converted to plain strings because Picker.Items holds strings. Any code that reads
            // the selection back has to parse the text, or work the year out from the index.
            string year1 = yr1.ToString();
            string year2 = yr2.ToString();
            string year3 = yr3.ToString();
            string year4 = yr4.ToString();
            string year5 = yr5.ToString();
            string year6 = yr6.ToString();
            string year7 = yr7.ToString();
            string year8 = yr8.ToString();
            string year9 = yr9.ToString();
            string year10 = yr10.ToString();
            string year11 = yr11.ToString();
            string year12 = yr12.ToString();
            string year13 = yr13.ToString();
            string year14 = yr14.ToString();
            string year15 = yr15.ToString();
            string year16 = yr16.ToString();
            string year17 = yr17.ToString();
            string year18 = yr18.ToString();
            string year19 = yr19.ToString();
            string year20 = yr20.ToString();
            string year21 = yr21.ToString();
            string year22 = yr22.ToString();
            string year23 = yr23.ToString();
            string year24 = yr24.ToString();
            string year25 = yr25.ToString();
            string year26 = yr26.ToString();
            string year27 = yr27.ToString();
            string year28 = yr28.ToString();
            string year29 = yr29.ToString();
            string year30 = yr30.ToString();
            string year31 = yr31.ToString();
            string year32 = yr32.ToString();
            string year33 = yr33.ToString();
            string year34 = yr34.ToString();
            string year35 = yr35.ToString();
            string year36 = yr36.ToString();
            string year37 = yr37.ToString();
            string year38 = yr38.ToString();
            string year39 = yr39.ToString();
            string year40 = yr40.ToString();
            string year41 = yr41.ToString();
            string year42 = yr42.ToString();
            string year43 = yr43.ToString();
            string year44 = yr44.ToString();
            string year45 = yr45.ToString();
            string year46 = yr46.ToString();
            string year47 = yr47.ToString();
            string year48 = yr48.ToString();
            string year49 = yr49.ToString();
            string year50 = yr50.ToString();
            string year51 = yr51.ToString();
            string year52 = yr52.ToString();
            string year53 = yr53.ToString();
            string year54 = yr54.ToString();
            string year55 = yr55.ToString();
            string year56 = yr56.ToString();
            string year57 = yr57.ToString();
            string year58 = yr58.ToString();
            string year59 = yr59.ToString();
            string year60 = yr60.ToString();
            string year61 = yr61.ToString();
            string year62 = yr62.ToString();
            string year63 = yr63.ToString();
            string year64 = yr64.ToString();
            string year65 = yr65.ToString();


            // Add order sets the picker index. Index i stands for DateTime.Now.Year - 1 - i, so
            // index 0 is last year and index 64 is the oldest year. Reordering or removing entries
            // changes what a given SelectedIndex means for any code that relies on it.
            pickeryearOTP.Items.Add(year1);
            pickeryearOTP.Items.Add(year2);
            pickeryearOTP.Items.Add(year3);
            pickeryearOTP.Items.Add(year4);
            pickeryearOTP.Items.Add(year5);
            pickeryearOTP.Items.Add(year6);
            pickeryearOTP.Items.Add(year7);
            pickeryearOTP.Items.Add(year8);
            pickeryearOTP.Items.Add(year9);
            pickeryearOTP.Items.Add(year10);
            pickeryearOTP.Items.Add(year11);
            pickeryearOTP.Items.Add(year12);
            pickeryearOTP.Items.Add(year13);
            pickeryearOTP.Items.Add(year14);
            pickeryearOTP.Items.Add(year15);
            pickeryearOTP.Items.Add(year16);
            pickeryearOTP.Items.Add(year17);
            pickeryearOTP.Items.Add(year18);
            pickeryearOTP.Items.Add(year19);
            pickeryearOTP.Items.Add(year20);
            pickeryearOTP.Items.Add(year21);
            pickeryearOTP.Items.Add(year22);
            pickeryearOTP.Items.Add(year23);
            pickeryearOTP.Items.Add(year24);
            pickeryearOTP.Items.Add(year25);
            pickeryearOTP.Items.Add(year26);
            pickeryearOTP.Items.Add(year27);
            pickeryearOTP.Items.Add(year28);
            pickeryearOTP.Items.Add(year29);
            pickeryearOTP.Items.Add(year30);
            pickeryearOTP.Items.Add(year31);
            pickeryearOTP.Items.Add(year32);
            pickeryearOTP.Items.Add(year33);
            pickeryearOTP.Items.Add(year34);
            pickeryearOTP.Items.Add(year35);
            pickeryearOTP.Items.Add(year36);
            pickeryearOTP.Items.Add(year37);
            pickeryearOTP.Items.Add(year38);
            pickeryearOTP.Items.Add(year39);
            pickeryearOTP.Items.Add(year40);
            pickeryearOTP.Items.Add(year41);
            pickeryearOTP.Items.Add(year42);
            pickeryearOTP.Items.Add(year43);
            pickeryearOTP.Items.Add(year44);
            pickeryearOTP.Items.Add(year45);
            pickeryearOTP.Items.Add(year46);
            pickeryearOTP.Items.Add(year47);
            pickeryearOTP.Items.Add(year48);
            pickeryearOTP.Items.Add(year49);
            pickeryearOTP.Items.Add(year50);
            pickeryearOTP.Items.Add(year51);
            pickeryearOTP.Items.Add(year52);
            pickeryearOTP.Items.Add(year53);
            pickeryearOTP.Items.Add(year54);
            pickeryearOTP.Items.Add(year55);
            pickeryearOTP.Items.Add(year56);
            pickeryearOTP.Items.Add(year57);
            pickeryearOTP.Items.Add(year58);
            pickeryearOTP.Items.Add(year59);
            pickeryearOTP.Items.Add(year60);
            pickeryearOTP.Items.Add(year61);
            pickeryearOTP.Items.Add(year62);
            pickeryearOTP.Items.Add(year63);
            pickeryearOTP.Items.Add(year64);
            // The picker ends up with exactly 65 entries. Nothing is preselected here, so the
            // picker starts with no year chosen.
            pickeryearOTP.Items.Add(year65);

        }  
    }
}
