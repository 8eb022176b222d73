// Stand-in for the framework's "contact support" request (BRITEVEX.EventBusExtensions.Params.ContactSupportBusCommandParams):
// the view context the support popup shows on and its texts.
using SF.Common.UI;
using SF.Common.Utils;

namespace BRITEVEX.EventBusExtensions.Params
{
    public class ContactSupportBusCommandParams
    {
        public ContactSupportBusCommandParams(IViewContext viewContext, PopupTextDescriptor textDescriptor = null)
        {
            ViewContext = viewContext;
            Texts = textDescriptor;
        }

        public IViewContext ViewContext { get; }

        public PopupTextDescriptor Texts { get; }
    }
}
