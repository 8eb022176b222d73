// Written from the program's callers: BRITEVEX.Machines.Slots.Components.HigherMaxBet.HmbChainPriorityFeatureStatesRespinController is used here but not held by this program.
// The higher max bet's end-of-spin link for machines with respins kept in feature states: the same link; those machines
// add their own conditions (CheckConditions).
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Machines.Bind;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using SF.Common.View;
using Navigator = BRITEVEX.Arena.Navigator;

namespace BRITEVEX.Machines.Slots.Components.HigherMaxBet
{
    public partial class HmbChainPriorityFeatureStatesRespinController : HmbChainPriorityController
    {
        public HmbChainPriorityFeatureStatesRespinController(UIFactory uiFactory, CommandFactory commandFactory, IOverlayFactory loadingOverlayFactory,
            IRemoteAssetsHandler assetsHandler, Navigator navigator, IHmbTracker hmbTracker, HmbResourceComponent hmbResourceTracker)
            : base(uiFactory, commandFactory, loadingOverlayFactory, assetsHandler, navigator, hmbTracker, hmbResourceTracker)
        {
        }
    }
}
