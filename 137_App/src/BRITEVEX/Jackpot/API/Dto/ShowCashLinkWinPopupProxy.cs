// Written from the program's callers: BRITEVEX.Jackpot.API.Dto.ShowCashLinkWinPopupProxy is used here but not held by this program.
// Sends the jackpots' "ShowCashLinkWinPopup" command over the bus and gives its reply: the popup's result (the cash link
// win, when the popup completed).
using System.Collections.Generic;
using BRITEVEX.Jackpot.API.Model;
using Core;
using EventBus;
using EventBus.Extensions.Commands;
using EventBus.Extensions.RemoteApi;

namespace BRITEVEX.Jackpot.API.Dto
{
    public partial class ShowCashLinkWinPopupProxy : EventBusCommandsProxy<OperationResult<double>, ShowCashLinkWinPopupCommandParameters>
    {
        public ShowCashLinkWinPopupProxy(IEventBusService busService, IEnumerable<IEventBusCommandsBinder> bindings,
            IEventBusCommandsFactory factory, EventBusProxyStorage storage)
            : base(busService, bindings, factory, storage)
        {
        }
    }
}
