// Written from the program's callers: BRITEVEX.Machines.Slots.Components.HigherMaxBet.HmbChainPriorityFreefallController is used here but not held by this program.
// The higher max bet's end-of-spin link for the free-fall machines (they put it in place of the plain one): the same link.
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Machines.Bind;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using SF.Common.View;
using Navigator = BRITEVEX.Arena.Navigator;

namespace BRITEVEX.Machines.Slots.Components.HigherMaxBet
{
    public partial class HmbChainPriorityFreefallController : HmbChainPriorityController
    {
        public HmbChainPriorityFreefallController(UIFactory uiFactory, CommandFactory commandFactory, IOverlayFactory loadingOverlayFactory,
            IRemoteAssetsHandler assetsHandler, Navigator navigator, IHmbTracker hmbTracker, HmbResourceComponent hmbResourceTracker)
            : base(uiFactory, commandFactory, loadingOverlayFactory, assetsHandler, navigator, hmbTracker, hmbResourceTracker)
        {
        }
    }
}
