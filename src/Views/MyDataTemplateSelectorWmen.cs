/*
 * Chooses the cell template for each row in a list of WomenHarasDisplay items. Both templates are
 * built once and shared across all rows.
 */
using Xamarin.Forms;

namespace evdedex.Views
{
    public class MyDataTemplateSelectorWmen : DataTemplateSelector
    {
        readonly DataTemplate incomingDataTemplate;
        readonly DataTemplate outgoingDataTemplate;

        public MyDataTemplateSelectorWmen()
        {
            incomingDataTemplate = new DataTemplate(typeof(IncomingViewCellWomen));
            outgoingDataTemplate = new DataTemplate(typeof(OutgoingViewCellWomen));
        }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            var messageVm = item as evdedex.Models.WomenHarasDisplay;
            if (messageVm == null)
            {
                // Any item that is not a WomenHarasDisplay returns null.
                return null;
            }

            // Only fordtoname equal to "" picks the incoming cell. Null or any non-empty text
            // picks the outgoing cell.
            return messageVm.fordtoname == "" ? incomingDataTemplate : outgoingDataTemplate;
        }
    }
}
