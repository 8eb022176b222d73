/*
 * Post-processor for SKU "74" that publishes one SlotoCardsChoosePackage event on the
 * BRITEVEX.SlotoCards channel and completes synchronously.
 */
using EventBus;
using EventBus.Extensions;
using BRITEVEX.SkuHandler.API.Model;
using System.Threading.Tasks;
using Core.Utils;

namespace BRITEVEX.SkuHandler.PostProcessor
{
    public class SkuHandlerMiniGamePostProcessor : ISkuHandlerPostProcessor
    {
        private readonly IEventBusPublisher _eventBusPublisher;

        public SkuHandlerMiniGamePostProcessor(IEventBusPublisher eventBusPublisher)
        {
            _eventBusPublisher = eventBusPublisher;
        }

        public string[] SupportedSku => new[] { "74" };

        public Task Process(SkuModel[] models)
        {
            // The event is published once per call however many models arrive, even none, and the
            // models' data is never read.
            _eventBusPublisher.PublishSimple("BRITEVEX.SlotoCards", "SlotoCardsChoosePackage");
            
            return TaskUtils.CompletedTask;
        }
    }
}
