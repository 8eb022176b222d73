// Stand-in for the framework's contact support command (BRITEVEX.Shared.ContactSupport.ContactSupportCommand): the
// contact support popup (with the given texts, or its own) shown in a view context, by asking the service popups
// ("ServicePopups"/"ContactSupport").
using System.Threading.Tasks;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.EventBusExtensions.Params;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.Utils;

namespace BRITEVEX.Shared.ContactSupport
{
    public class ContactSupportCommand
    {
        private readonly GenericCommandProxy _commandProxy;

        public ContactSupportCommand(GenericCommandProxy commandProxy)
        {
            _commandProxy = commandProxy;
        }

        public Task Execute(IViewContext viewContext) =>
            _commandProxy.Execute("ServicePopups", "ContactSupport", new ContactSupportBusCommandParams(viewContext));

        public Task Execute(IControllerBase controller) => Execute(((ControllerBase)controller).ViewContext);

        public Task Execute(IControllerBase controller, PopupTextDescriptor texts, IViewContext viewContext = null) =>
            _commandProxy.Execute("ServicePopups", "ContactSupport", new ContactSupportBusCommandParams(viewContext ?? ((ControllerBase)controller).ViewContext, texts));
    }
}
