using EventBus;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.TrophyMachine.Bootstrap.Command;

namespace BRITEVEX.TrophyMachine.Bootstrap.Command
{
    internal class TrophyMachineCommandsBinder : GenericCommandBinder
    {
        /// <summary>
        /// Topics are bound under the "BRITEVEX.TrophyMachine" prefix. Requests must use these exact
        /// names to reach the commands.
        /// </summary>
        public TrophyMachineCommandsBinder(IEventBusSubscriber subscriber) : base(subscriber, "BRITEVEX.TrophyMachine")
        {
            Bind("OpenTrophyMachine").To<OpenTrophyMachineEventBusCommand>().Build();
            Bind("GetTrophyMachineBalance").To<GetSpinBalanceEventBusCommand>().Build();
        }
    }
}
