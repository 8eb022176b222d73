/*
 * Refreshes selected segments and features by fetching them from the server and merging the result
 * into the stored profile. It then saves the merged profile and starts the modules that depend on
 * features.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Segmentation.API.Commands;
using BRITEVEX.Segmentation.Service;

namespace BRITEVEX.Segmentation.Commands
{
    public class UpdateSpecificFeaturesCommand : IUpdateSpecificFeaturesCommand
    {
        private readonly IFeaturesService _featuresService;
        private readonly ICommandFactory _commandFactory;
        private readonly IModulesOrchestrator _modulesOrchestrator;
        private readonly FeaturesStorage _featureStorage;

        public UpdateSpecificFeaturesCommand(
            IFeaturesService featuresService,
            ICommandFactory commandFactory,
            IModulesOrchestrator modulesOrchestrator,
            FeaturesStorage featureStorage
            )
        {
            _featuresService = featuresService;
            _commandFactory = commandFactory;
            _modulesOrchestrator = modulesOrchestrator;
            _featureStorage = featureStorage;
        }

        public async Task Execute(IEnumerable<GameFeature> segmentsId, IEnumerable<string> featuresId)
        {
            var updatedProfile = await _featuresService.GetFeatures(segmentsId, featuresId);
            // The fetched profile answers only the ids requested here, so it is merged into the
            // current profile before saving.
            var newCombinedProfile = _featureStorage.CurrentProfile.Merge(updatedProfile);
            _commandFactory.Get<SaveGameFeaturesCommand>().Execute(newCombinedProfile);
            // Modules start only after the save, so they are handed storage that already holds the
            // merged profile.
            _modulesOrchestrator.StartFeatureDependentModules(_featureStorage);
        }
    }
}
