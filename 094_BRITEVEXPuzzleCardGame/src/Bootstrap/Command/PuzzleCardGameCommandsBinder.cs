/*
 * Registers five bus command names with the subscriber, all under one shared prefix. Each
 * Bind(name).To<T>() chain maps one name to one event bus command class and is completed with
 * Build().
 */
namespace BRITEVEX.PuzzleCardGame.Bootstrap.Command
{
    using EventBus;
    using EventBusExtensions.Commands;

    /// <summary>
    /// Binds bus command names under the "BRITEVEX.PuzzleCardGame" prefix. These names are the
    /// contract callers send, so renaming one breaks them.
    /// </summary>
    public class PuzzleCardGameCommandsBinder : GenericCommandBinder
    {
        /// <summary>
        /// All binding happens in this constructor, and the class has no other members.
        /// </summary>
        public PuzzleCardGameCommandsBinder(IEventBusSubscriber subscriber) : base(subscriber, "BRITEVEX.PuzzleCardGame")
        {
            Bind("StartPuzzleCardGame")
                .To<StartPuzzleCardGameEventBusCommand>()
                .Build();

            Bind("ActivateAndStartPuzzleCardGame")
                .To<ActivateAndStartPuzzleCardGameEventBusCommand>()
                .Build();

            Bind("GetPuzzleCardGameIdsToRestore")
                .To<GetPuzzleCardGameIdsToRestoreEventBusCommand>()
                .Build();

            Bind("ActivateWithRestorePuzzleGame")
                .To<ActivateWithRestorePuzzleGameEventBusCommand>()
                .Build();

            Bind("TryRestorePuzzleCardGame")
                .To<TryRestorePuzzleCardGameEventBusCommand>()
                .Build();
        }
    }
}
