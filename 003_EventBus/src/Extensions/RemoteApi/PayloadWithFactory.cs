/*
 * Carries a command payload together with the factory that the receiving binder uses to build the
 * command for it.
 */
using EventBus.Extensions.Commands;

namespace EventBus.Extensions.RemoteApi
{
    public class PayloadWithFactory
    {
        public readonly object PayLoad;
        public readonly IEventBusCommandsFactory Factory;

        public PayloadWithFactory(object payLoad, IEventBusCommandsFactory factory)
        {
            PayLoad = payLoad;
            Factory = factory;
        }
    }
}
