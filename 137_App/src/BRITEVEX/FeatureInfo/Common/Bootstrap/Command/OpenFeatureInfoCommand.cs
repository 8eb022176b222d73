/*
 * Builds the context's presentation, records it as the open feature in the shared storage and
 * awaits it; the storage is cleared whether the presentation ends normally or throws.
 */
using System.Threading.Tasks;
using BRITEVEX.FeatureInfo.API.Context;

namespace BRITEVEX.FeatureInfo.Common.Bootstrap.Command
{
    /// <summary>Opens the feature info screen of the context; ends when the screen does.</summary>
    public class OpenFeatureInfoCommand : IOpenFeatureInfoCommand
    {
        private readonly IFeatureInfoBuilder _builder;
        private readonly IFeatureInfoFeatureStorage _storage;

        public OpenFeatureInfoCommand(IFeatureInfoBuilder builder, IFeatureInfoFeatureStorage storage)
        {
            _builder = builder;
            _storage = storage;
        }

        public async Task Execute(IFeatureInfoContext context)
        {
            var feature = _builder.Build(context);
            _storage.Feature = feature;
            try
            {
                await feature.Observe();
            }
            finally
            {
                // Cleared only if it still holds this presentation, so a later open that replaced
                // it is not wiped.
                if (_storage.Feature == feature)
                    _storage.Feature = null;
            }
        }
    }
}
