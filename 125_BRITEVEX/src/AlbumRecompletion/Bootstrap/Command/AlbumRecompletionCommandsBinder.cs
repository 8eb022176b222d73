using EventBus;
using SM.EventBusExtensions.Commands;

using BRITEVEX.AlbumRecompletion.ConversionDuplicates.Command;
using BRITEVEX.AlbumRecompletion.RecompletionV2.Command;

using EventBusExtensionsCommandsBinder = SM.EventBusExtensions.Commands.GenericCommandBinder;

namespace BRITEVEX.AlbumRecompletion.Bootstrap.Command
{
    /// <summary>
    /// Maps event bus topics under the "SM.AlbumRecompletion" prefix to the commands that handle
    /// them.
    /// </summary>
    public class AlbumRecompletionCommandsBinder : EventBusExtensionsCommandsBinder
    {
        public AlbumRecompletionCommandsBinder(IEventBusSubscriber subscriber)
            : base(subscriber, "SM.AlbumRecompletion")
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
