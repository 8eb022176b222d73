/*
 * Declares the parameter type and the proxy for an event-bus command whose result is a
 * CashbackStatusItemModel and whose input carries one CashbackType.
 */
using EventBus.Extensions.Commands;
using EventBus.Extensions.RemoteApi;
using BRITEVEX.Cashback.API.Model;

namespace BRITEVEX.Cashback.API.Command
{
    public class GetCashbackModelCommandParameters
    {
        public CashbackType Type;
    }

	public class GetCashbackModelCommandProxy : EventBusCommandsProxy<CashbackStatusItemModel, GetCashbackModelCommandParameters>
    {
        /// <summary>
        /// The constructor passes all four dependencies straight to the EventBusCommandsProxy base
        /// and adds no behaviour of its own.
        /// </summary>
        public GetCashbackModelCommandProxy(EventBus.IEventBusService busService, System.Collections.Generic.IEnumerable<EventBus.Extensions.Commands.IEventBusCommandsBinder> bindings, 
                                            EventBus.Extensions.Commands.IEventBusCommandsFactory factory, EventBusProxyStorage storage) 
            : base(busService, bindings, factory, storage){}
    }
}
