/*
 * Maps the event bus command name HeroGameRestore, under the BRITEVEX.PuzzleCardGame scope passed
 * to the base binder, to HeroGameRestoreEventBusCommand.
 */
using EventBus.Extensions.Commands;
using EventBus;
using BRITEVEX.EventBusExtensions.Commands;

namespace BRITEVEX.PuzzleCardGame.HeroGame.Bootstrap.Command
{
    public class HeroGameCommandsBinder : GenericCommandBinder
    {
        public HeroGameCommandsBinder(IEventBusSubscriber subscriber) : base(subscriber, "BRITEVEX.PuzzleCardGame")
        {
            Bind("HeroGameRestore").To<HeroGameRestoreEventBusCommand>().Build();
        }
    }
}
