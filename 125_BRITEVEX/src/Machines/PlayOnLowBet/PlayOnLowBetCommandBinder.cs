/*
 * Maps two command names in the PlayOnLowBet group to flow commands in the constructor:
 * RunOutOfCoins goes to RunOutOfCoinsFlowCommand and RunOutOfCoinsCompositeBet goes to
 * CompositeBetRunOutOfCoinsFlowCommand.
 */
using System.Linq.Expressions;
using EventBus;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Machines.PlayOnLowBet.Command;

namespace BRITEVEX.Machines.PlayOnLowBet
{
    public class PlayOnLowBetCommandBinder : GenericCommandBinder
    {
        public PlayOnLowBetCommandBinder(IEventBusSubscriber subscriber) : base(subscriber, "PlayOnLowBet")
        {
            Bind("RunOutOfCoins")
                .To<RunOutOfCoinsFlowCommand>()
                .Build();

            Bind("RunOutOfCoinsCompositeBet")
                .To<CompositeBetRunOutOfCoinsFlowCommand>()
                .Build();
        }
    }
}
