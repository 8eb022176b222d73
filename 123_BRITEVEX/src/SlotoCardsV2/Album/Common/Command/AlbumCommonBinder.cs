using EventBus;
using BRITEVEX.EventBusExtensions.Commands;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Command
{
    public class AlbumCommonBinder : GenericCommandBinder
    {
        /// <summary>
        /// Event names are bound under the "BRITEVEX.SlotoCardsV2" prefix; renaming one breaks the
        /// callers that publish it.
        /// </summary>
        public AlbumCommonBinder(IEventBusSubscriber subscriber) : base(subscriber, "BRITEVEX.SlotoCardsV2")
        {
            Bind("GetExpireTime").To<GetExpireTimeEventBusCommand>().Build();
            Bind("GetAlbumsStatuses").To<GetCurrentAndPendingAlbumsEventBusCommand>().Build();
            Bind("GetAlbumsByCollectionCommand").To<GetAlbumsByCollectionCommand>().Build();
            Bind("GetSetConfigsEvent").To<GetSetsConfigEventBusCommand>().Build();
        }
    }
}
