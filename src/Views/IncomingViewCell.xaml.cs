using Xamarin.Forms;

namespace evdedex.Views
{
    public partial class IncomingViewCell : ViewCell
    {
        /// <summary>
        /// The bubble of a grievance, reply or forward; its layout comes from the paired XAML file.
        /// </summary>
        public IncomingViewCell()
        {
            InitializeComponent();
        }
    }
}
