using EventBus;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.SlotoCards.Command;

namespace BRITEVEX.SlotoCards.Bootstrap
{
    /// <summary>
    /// The legacy album's bus commands that SlotoCardsV2's album archive asks ("BRITEVEX.SlotoCards").
    /// </summary>
    public class SlotoCardsCommandsBinder : GenericCommandBinder
    {
        public SlotoCardsCommandsBinder(IEventBusSubscriber subscriber) : base(subscriber, "BRITEVEX.SlotoCards")
        {
            Bind("HasArchivedAlbums").To<HasArchivedAlbumsEventBusCommand>().Build();
            Bind("PreloadArchivedAlbums").To<PreloadArchivedAlbumsEventBusCommand>().Build();
        }
    }
}
