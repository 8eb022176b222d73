/*
 * Dispatches SKU models to post-processors: each processor receives only the models whose SkuId
 * appears in its SupportedSku. The returned task completes when every started Process call has
 * finished.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.SkuHandler.API.Command;
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.SkuHandler.PostProcessor;

namespace BRITEVEX.SkuHandler.Command
{
    public class SkuHandlerPostProcessorCommand : ISkuHandlerPostProcessorCommand
    {
        private readonly ISkuHandlerPostProcessor[] _handlerPostProcessors;

        public SkuHandlerPostProcessorCommand(ISkuHandlerPostProcessor[] handlerPostProcessors)
        {
            _handlerPostProcessors = handlerPostProcessors;
        }

        public Task Execute<TModel>(TModel[] models) where TModel : SkuModel
        {
            var skuModels = models.Cast<SkuModel>().ToArray();
            var tasks = new List<Task>();
            foreach (var processor in _handlerPostProcessors)
            {
                // Example: given models with SkuIds 43 and 0 and a processor supporting only 43,
                // that processor receives one model.
                var filteredModels = skuModels
                    .Where(sku => processor.SupportedSku.Contains(sku.SkuId))
                    .ToArray();

                // Processors with no match are skipped; if none match, WhenAll gets an empty list
                // and completes at once.
                if (filteredModels.Length > 0)
                    tasks.Add(processor.Process(filteredModels));
            }

            return Task.WhenAll(tasks);
        }
    }
}
