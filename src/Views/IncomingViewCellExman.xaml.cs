/*
 * List cell with no code-behind logic; InitializeComponent builds everything from its paired XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace evdedex.Views
{
    public partial class IncomingViewCellExman : ViewCell
    {
        public IncomingViewCellExman()
        {
            InitializeComponent();
        }
    }
}
