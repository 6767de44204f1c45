/*
 * Data holder with fifty-five properties, all double except the strings nam and months. uid and
 * year are doubles as well, so whole-number values are held in floating-point form. The class
 * neither computes nor checks grosspay, totalded or netpayable; each is stored exactly as
 * supplied, so any relation among the earnings, the deductions and those totals rests on whatever
 * fills the object.
 */
namespace evdedex.Models
{
  public  class Salary
    {
        public double uid { get; set; }
        public string nam { get; set; }
        public string months { get; set; }
        public double year { get; set; }
        public double bpay { get; set; }
        public double npa { get; set; }
        public double da { get; set; }
        public double tpt { get; set; }
        public double datpt { get; set; }
        public double faa { get; set; }
        public double splpay { get; set; }
        public double fpa { get; set; }
        public double hra { get; set; }
        public double cilq { get; set; }
        public double kma { get; set; }
        public double wa { get; set; }
        public double depualw { get; set; }
        public double pca { get; set; }
        public double rla { get; set; }
        public double sca { get; set; }
        public double sda { get; set; }
        public double nehra { get; set; }
        public double cha { get; set; }
        public double hardship { get; set; }
        public double risk_allow { get; set; }
        public double coips { get; set; }
        public double other_allow { get; set; }
        public double lesspen { get; set; }
        public double Sumptuary { get; set; }
        public double Security { get; set; }
        public double medical { get; set; }
        public double medal { get; set; }
        public double tutionfee { get; set; }
        /// <summary>
        /// Stored as given; nothing here sums the allowance fields above into it.
        /// </summary>
        public double grosspay { get; set; }
        public double gpf_sub { get; set; }
        public double cgegis { get; set; }
        public double cghs { get; set; }
        public double kitdeduction { get; set; }
        public double licence_fee { get; set; }
        public double lic { get; set; }
        public double pli { get; set; }
        public double argis { get; set; }
        public double pay_rec { get; set; }
        public double other_rec { get; set; }
        public double mca { get; set; }
        public double comp_adv { get; set; }
        public double hba_adv { get; set; }
        public double fest_adv { get; set; }
        public double gpf_adv { get; set; }
        public double pay_adv { get; set; }
        public double incometax { get; set; }
        public double highher_edu { get; set; }
        public double primcess { get; set; }
        public double totalded { get; set; }
        /// <summary>
        /// Stored as given, like grosspay and totalded. As a double, a sum of amounts can show
        /// binary rounding: 0.1 + 0.2 yields 0.30000000000000004.
        /// </summary>
        public double netpayable { get; set; }
    }
}
