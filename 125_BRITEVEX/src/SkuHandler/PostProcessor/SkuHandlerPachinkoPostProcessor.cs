/*
 * Post-processor for SKU "146" that publishes an OpenPachinko event carrying the board id of each
 * model on the BRITEVEX.Pachinko channel, then completes synchronously.
 */
using EventBus;
using EventBus.Serializable;
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.SkuHandler.API.Model.Data;
using BRITEVEX.SkuHandler.Contracts;
using System.Threading.Tasks;
using Core.Utils;
using SF.Common.Utils;

namespace BRITEVEX.SkuHandler.PostProcessor
{
    public class SkuHandlerPachinkoPostProcessor : ISkuHandlerPostProcessor
    {
        private readonly IEventBusPublisher _eventBusPublisher;

        public SkuHandlerPachinkoPostProcessor(IEventBusPublisher eventBusPublisher)
        {
            _eventBusPublisher = eventBusPublisher;
        }

        public string[] SupportedSku => new[] { "146" };

        public Task Process(SkuModel[] models)
        {
            // One event goes out per model in array order; an empty array publishes nothing.
            models.Each(skuModel =>
            {
                // The injected publisher must also implement IEventBusSerializablePublisher, or
                // the cast below throws InvalidCastException at the first model.
                var modelData = skuModel.GetData<SkuDataPachinkoModel>();

                ((IEventBusSerializablePublisher)_eventBusPublisher).SerializeAndPublish("BRITEVEX.Pachinko", "OpenPachinko", new OpenPachinkoParameters
                {
                    BoardId = modelData.BoardId
                });
            });

            return TaskUtils.CompletedTask;
        }
    }
}
