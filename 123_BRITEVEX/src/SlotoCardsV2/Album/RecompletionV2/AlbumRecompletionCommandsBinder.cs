using EventBus;
using BRITEVEX.EventBusExtensions.Commands;

namespace BRITEVEX.SlotoCardsV2.Album.RecompletionV2
{
    /// <summary>
    /// Binds "StartNewIteration" in the "BRITEVEX.SlotoCardsV2" namespace to its bus command.
    /// </summary>
    public class AlbumRecompletionCommandsBinder : GenericCommandBinder
    {
        public AlbumRecompletionCommandsBinder(IEventBusSubscriber subscriber) : base(subscriber, "BRITEVEX.SlotoCardsV2")
        {
            Bind("StartNewIteration").To<StartNewIterationEventBusCommand>().Build();
        }
    }
}
