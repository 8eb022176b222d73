// Stand-in for the framework's modules orchestrator contract (BRITEVEX.Orchestrator.Registration.IModulesOrchestrator).
using Autofac;
using BRITEVEX.Segmentation.API;
using SF.Common.Controllers.Infra;
using SF.Common.UI;

namespace BRITEVEX.Orchestrator.Registration
{
    public interface IModulesOrchestrator
    {
        /// <summary>Starts each module not started yet in the session, and each feature module whose segments and feature keys are all on.</summary>
        void StartFeatureDependentModules(IFeatureProvider featureProvider);

        /// <summary>The signed-in session's scope, where feature modules make their controllers.</summary>
        IComponentContext ComponentContext { get; }

        /// <summary>The scope of the machine being played, where machine features make their controllers.</summary>
        IComponentContext MachinesComponentContext { get; }

        /// <summary>The view context that feature root controllers are built with.</summary>
        IViewContext RootViewContext { get; }

        /// <summary>Adds a feature's root controller under the orchestrator's root, which initializes and starts it.</summary>
        void AddController(ControllerBase controller);

        /// <summary>Stops and disposes a feature's root controller.</summary>
        void RemoveController(ControllerBase controller);
    }
}
