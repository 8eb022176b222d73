// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.ActionPlanBuilders.HmbChainPriorityProgressiveMinigameController is used here but not held by this program.
// Machine 289 puts it in the higher max bet chain controller's place, so it is of that kind.
using System.Threading.Tasks;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Machines.Bind;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Composite;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using SF.Common.View;
using Navigator = BRITEVEX.Arena.Navigator;

using BRITEVEX.Machines.Slots.Components.HigherMaxBet;
namespace BRITEVEX.Machines.Slots.Components.ActionPlanBuilders
{
    public partial class HmbChainPriorityProgressiveMinigameController : global::BRITEVEX.Machines.Slots.Components.HigherMaxBet.HmbChainPriorityController
    {
        public HmbChainPriorityProgressiveMinigameController(UIFactory uiFactory, CommandFactory commandFactory, IOverlayFactory loadingOverlayFactory, IRemoteAssetsHandler assetsHandler, Navigator navigator, IHmbTracker hmbTracker, HmbResourceComponent hmbResourceTracker)
            : base(uiFactory, commandFactory, loadingOverlayFactory, assetsHandler, navigator, hmbTracker, hmbResourceTracker) { }
    }
}
