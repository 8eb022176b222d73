// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.HigherMaxBet.HmbChainPriorityFeatureStatesRespinController is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.HigherMaxBet
{
    public partial class HmbChainPriorityFeatureStatesRespinController
    {
        public HmbChainPriorityFeatureStatesRespinController() { }
        protected virtual bool CheckConditions() => default;
        public HmbChainPriorityFeatureStatesRespinController(global::SF.Common.View.UIFactory uiFactory, global::BRITEVEX.AutofacExtensions.Factories.CommandFactory commandFactory, global::SF.Common.View.IOverlayFactory loadingOverlayFactory, global::BRITEVEX.RemoteResourcesExtensions.Assets.IRemoteAssetsHandler assetsHandler, global::BRITEVEX.Arena.Navigator navigator, global::BRITEVEX.Machines.Bind.IHmbTracker hmbTracker, global::BRITEVEX.Machines.Slots.Components.HigherMaxBet.HmbResourceComponent hmbResourceTracker) { }
    }
}
