// The program's own ace machine code (125/AceMachine), written from its callers and its contracts in 125/AceMachine.
using EventBus;
using BRITEVEX.EventBusExtensions.Commands;

namespace BRITEVEX.AceMachine.Bootstrap.Command
{
    /// <summary>Binds the topics its callers request under "BRITEVEX.AceMachine" (123/SlotoCardsV2's album and ace
    /// challenge screens).</summary>
    internal class AceMachineCommandsBinder : GenericCommandBinder
    {
        public AceMachineCommandsBinder(IEventBusSubscriber subscriber) : base(subscriber, "BRITEVEX.AceMachine")
        {
            Bind("OpenAceMachine").To<OpenAceMachineEventBusCommand>().Build();
            Bind("GetAceMachineBalance").To<GetAceMachineBalanceEventBusCommand>().Build();
        }
    }
}
