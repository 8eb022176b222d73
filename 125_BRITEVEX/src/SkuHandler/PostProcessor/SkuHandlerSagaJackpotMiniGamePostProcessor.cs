/*
 * Post-processor for SKU "200060" that sends a PlayJackpotMiniGame request to BRITEVEX.SagaJackpot
 * for each model whose string additional data holds a jackpot wheel id.
 */
using EventBus;
using EventBus.Events.Data;
using EventBus.Extensions;
using Linq.Extras;
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.SkuHandler.Contracts;
using System.Threading.Tasks;

namespace BRITEVEX.SkuHandler.PostProcessor
{
    public class SkuHandlerSagaJackpotMiniGamePostProcessor : ISkuHandlerPostProcessor
    {
        private readonly IEventBusPublisher _eventBusPublisher;

        public SkuHandlerSagaJackpotMiniGamePostProcessor(IEventBusPublisher eventBusPublisher)
        {
            _eventBusPublisher = eventBusPublisher;
        }

        public string[] SupportedSku => new[] { "200060" }; // Saga Jackpot

        public async Task Process(SkuModel[] models)
        {
            // Requests are awaited one at a time, so they go out in model order and each waits for
            // the previous call to finish.
            foreach (var m in models)
            {
                var jwId = m.GetAdditionalData<string>();
                // Models with a null or empty id are skipped without any request or error.
                if (!jwId.IsNullOrEmpty())
                {
                    await _eventBusPublisher.PublishRequestWithoutResponseSafe(
                        "BRITEVEX.SagaJackpot",
                        "PlayJackpotMiniGame",
                        new SagaJackpotPlayMiniGameData { JackpotWheelId = jwId });
                }
            }
        }
    }
}
