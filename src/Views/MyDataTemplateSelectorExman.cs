/*
 * Chooses the cell template for each row in a list of ExmanGrivDisplayModel items. Both templates
 * are created once in the constructor and reused for every row.
 */
using Xamarin.Forms;

namespace evdedex.Views
{
    public class MyDataTemplateSelectorExman : DataTemplateSelector
    {
        readonly DataTemplate incomingDataTemplate;
        readonly DataTemplate outgoingDataTemplate;

        public MyDataTemplateSelectorExman()
        {
            incomingDataTemplate = new DataTemplate(typeof(IncomingViewCellExman));
            outgoingDataTemplate = new DataTemplate(typeof(OutgoingViewCellExman));
        }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            var messageVm = item as evdedex.Models.ExmanGrivDisplayModel;
            if (messageVm == null)
            {
                // Items of any other type get no template.
                return null;
            }

            // Only the exact text "Griv" selects the incoming cell. Null or any other value gets
            // the outgoing cell.
            return messageVm.Griv == "Griv" ? incomingDataTemplate : outgoingDataTemplate;
        }
    }
}
