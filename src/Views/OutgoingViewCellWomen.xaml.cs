/*
 * List cell with no code-behind logic; InitializeComponent builds everything from its paired XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace evdedex.Views
{
    public partial class OutgoingViewCellWomen : ViewCell
    {
        public OutgoingViewCellWomen()
        {
            InitializeComponent();
        }
    }
}
