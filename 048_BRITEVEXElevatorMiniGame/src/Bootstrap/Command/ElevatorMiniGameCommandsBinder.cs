using EventBus;
using BRITEVEX.EventBusExtensions.Commands;

namespace BRITEVEX.ElevatorMiniGame.Bootstrap.Command
{
    /// <summary>
    /// Maps the "ShowElevatorMiniGame" topic in the "BRITEVEX.ElevatorMiniGame" namespace to the
    /// play command.
    /// </summary>
    internal class ElevatorMiniGameCommandsBinder : GenericCommandBinder
    {
        public ElevatorMiniGameCommandsBinder(IEventBusSubscriber subscriber)
            : base(subscriber, "BRITEVEX.ElevatorMiniGame")
        {
            Bind("ShowElevatorMiniGame").To<PlayElevatorMiniGameEventBusCommand>().Build();
        }
    }
}
