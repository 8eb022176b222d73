using System.Collections.Generic;
using EventBus;
using EventBus.Extensions.Commands;
using EventBus.Extensions.RemoteApi;

namespace BRITEVEX.ChoosePromo.API
{
    /// <summary>
    /// Sends "ChoosePromo"/"ChoosePromoShow" with a context; the answer is the boxed ChoosePromoResult.
    /// </summary>
    public class ChoosePromoShowCommandsProxy : EventBusCommandsProxy<object, ChoosePromoContext>
    {
        public ChoosePromoShowCommandsProxy(IEventBusService busService, IEnumerable<IEventBusCommandsBinder> bindings,
                                            IEventBusCommandsFactory factory, EventBusProxyStorage storage)
            : base(busService, bindings, factory, storage)
        {
        }
    }
}
