/*
 * ProcessCommand forwards the IGalleryContext it receives from the EventBusCommand base unchanged
 * to IOpenGalleryCommand.Execute and returns that task, so the bus command completes or fails
 * along with the gallery command.
 */
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Album.Command;
using EventBus;
using EventBus.Extensions.Commands;
using BRITEVEX.SlotoCardsV2.API.Gallery;

namespace BRITEVEX.SlotoCardsV2.Album.Root.Bootstrap
{
    public class OpenGalleryEventBusCommand : EventBusCommand<IGalleryContext>
    {
        private readonly IOpenGalleryCommand _openGalleryCommand;

        /// <summary>
        /// The response topic and bus service only pass through to the base class; this class keeps
        /// just the gallery command.
        /// </summary>
        public OpenGalleryEventBusCommand(ResponseWithTopic responseWithTopic, IEventBusService busService, IOpenGalleryCommand openGalleryCommand) : base(
            responseWithTopic,
            busService)
        {
            _openGalleryCommand = openGalleryCommand;
        }

        protected override Task ProcessCommand(IGalleryContext context) { return _openGalleryCommand.Execute(context); }
    }
}
