using BRITEVEX.EventBusExtensions.Commands;
using EventBus;

namespace BRITEVEX.SlotoCardsV2.Album.Root.Bootstrap
{
    /// <summary>
    /// Maps the "OpenGallery" bus command in the "BRITEVEX.SlotoCardsV2" namespace to
    /// OpenGalleryEventBusCommand.
    /// </summary>
    public class GalleryCommandsBinder : GenericCommandBinder
    {
        public GalleryCommandsBinder(IEventBusSubscriber subscriber) : base(subscriber, "BRITEVEX.SlotoCardsV2")
        {
            Bind("OpenGallery").To<OpenGalleryEventBusCommand>().Build();
        }
    }
}
