// Stand-in for the framework's modules orchestrator contract (BRITEVEX.Orchestrator.Registration.IModulesOrchestrator).
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.Orchestrator.Registration
{
    public interface IModulesOrchestrator
    {
        /// <summary>Starts each feature module not started yet whose segments and feature keys are all on.</summary>
        void StartFeatureDependentModules(IFeatureProvider featureProvider);
    }
}
