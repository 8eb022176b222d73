/*
 * Binding happens in the constructor, so the topics are subscribed as soon as the binder is
 * resolved. The module registers it as a single instance so these subscriptions are not
 * duplicated.
 */
using EventBus;
using BRITEVEX.EventBusExtensions.Commands;

using BRITEVEX.AlbumRecompletion.ConversionDuplicates.Command;
using BRITEVEX.AlbumRecompletion.RecompletionV2.Command;

using EventBusExtensionsCommandsBinder = BRITEVEX.EventBusExtensions.Commands.GenericCommandBinder;

namespace BRITEVEX.AlbumRecompletion.Bootstrap.Command
{
    /// <summary>
    /// Maps event bus topics under the "BRITEVEX.AlbumRecompletion" prefix to the commands that handle
    /// them.
    /// </summary>
    public class AlbumRecompletionCommandsBinder : EventBusExtensionsCommandsBinder
    {
        /// <summary>
        /// Topic names here are given without the prefix passed to the base constructor. The
        /// restart command and both conversion duplicates commands come from other namespaces.
        /// </summary>
        public AlbumRecompletionCommandsBinder(IEventBusSubscriber subscriber)
            : base(subscriber, "BRITEVEX.AlbumRecompletion")
        {
            Bind("OpenAlbumRecompletion").To<TryOpenAlbumRecompletionEventBusCommand>()
                .Build();

            Bind("StartNewAlbumRound").To<RestartAlbumEventBusCommand>()
                .Build();

            Bind("StartConversionDuplicates").To<StartConversionDuplicatesEventBusCommand>()
                .Build();            

            Bind("GetConversionDuplicatesInfo").To<GetConversionAvailabilityEventBusCommand>()
                .Build();
        }
    }
}
