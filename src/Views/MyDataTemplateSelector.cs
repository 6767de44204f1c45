/*
 * Picks the chat bubble for each GrivDetails entry in a grievance thread, using IncomingViewCell
 * or OutgoingViewCell. The choice depends on whether the entry's ford11 matches its uidn.
 */
using Xamarin.Forms;

namespace evdedex.Views
{
    /// <summary>
    /// This selector keeps the two templates in fields and picks between them.
    /// </summary>
    public class MyDataTemplateSelector : DataTemplateSelector
    {
        readonly DataTemplate incomingDataTemplate;
        readonly DataTemplate outgoingDataTemplate;

        public MyDataTemplateSelector()
        {
            // Both templates are built once in the constructor and shared by every row.
            incomingDataTemplate = new DataTemplate(typeof(IncomingViewCell));
            outgoingDataTemplate = new DataTemplate(typeof(OutgoingViewCell));
        }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            var messageVm = item as evdedex.Models.GrivDetails;
            if (messageVm == null)
            {
                // Any item that is not a GrivDetails gets no template.
                return null;
            }

            // What the complainant sent shows as incoming; replies and forwards as outgoing.
            return messageVm.ford11 == messageVm.uidn ? incomingDataTemplate : outgoingDataTemplate;
        }
    }
}
