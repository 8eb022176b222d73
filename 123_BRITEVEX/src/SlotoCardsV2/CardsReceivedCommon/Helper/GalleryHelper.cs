/*
 * Opens the card gallery from the new-cards-received flow: OpenGallery builds a GalleryContext
 * tagged with that open source, gets an IOpenGalleryCommand from the factory on each call and
 * awaits it.
 */
using System.Threading.Tasks;
using SF.Common.UI;
using BRITEVEX.SlotoCardsV2.API.Gallery;
using BRITEVEX.SlotoCardsV2.Album.Command;
using BRITEVEX.AutofacExtensions.Factories;

namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Helper
{
    public class GalleryHelper : IGalleryHelper
    {
        private readonly ICommandFactory _commandFactory;

        public GalleryHelper(ICommandFactory commandFactory)
        {
            _commandFactory = commandFactory;
        }

        public async Task OpenGallery(IViewContext viewContext)
        {
            var context = new GalleryContext(viewContext, -1, -1, GalleryOpenSource.NewCardsReceived, false);
            var command = _commandFactory.Get<IOpenGalleryCommand>();
            
            await command.Execute(context);
        }
    }
}
