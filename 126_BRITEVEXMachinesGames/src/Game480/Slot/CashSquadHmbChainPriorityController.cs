/*
 * A high-max-bet chain priority controller that adds one gate in front of the base checks. Its
 * conditions hold only when the current spin response carries no free-spin, respin or bonus
 * pick-game feature, and the base checks also pass. Feature detection relies on CashSquadUtils.
 */
using ReelsEngine.BaseGame.ReelNetAPI;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.CommonViews.Items;
using BRITEVEX.Machines.Bind;
using BRITEVEX.Machines.Games.Game089;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.HigherMaxBet;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using Navigator = BRITEVEX.Arena.Navigator;

namespace BRITEVEX.Machines.Games.Game480.Slot
{
    public class CashSquadHmbChainPriorityController : HmbChainPriorityFeatureStatesRespinController
    {
        public CashSquadHmbChainPriorityController(UIFactory uiFactory, CommandFactory commandFactory, IOverlayFactory loadingOverlayFactory,
            IRemoteAssetsHandler assetsHandler, Navigator navigator, IHmbTracker hmbTracker,
            HmbResourceComponent hmbResourceTracker) : base(uiFactory, commandFactory, loadingOverlayFactory, assetsHandler, 
            navigator, hmbTracker, hmbResourceTracker)
        {
        }

        protected override bool CheckConditions()
        {
            // The multi-feature test runs first. Because && short-circuits, base.CheckConditions
            // is evaluated only when none of those features is present.
            return !IsMultiFeatureAvailable(GameEnvironment.GameStateMachine.MakeRequest.CurrentResponse) && base.CheckConditions();
        }

        private static bool IsMultiFeatureAvailable(SpinResponseEx currentResponse)
        {
            // This is non-null only for an applied delayed free-spin trigger of trigger type SPIN
            // and target USER.
            var hasFreeSpinsFeature = CashSquadUtils.GetAppliedFreeSpinData(currentResponse) != null;
            // A respin mode of 0 means no respins were found.
            var hasRespinsFeature = CashSquadUtils.GetRespinMode(currentResponse) > 0;
            var hasBonusPickGameFeature = currentResponse.IsBonus;
            return hasFreeSpinsFeature || hasRespinsFeature || hasBonusPickGameFeature;
        }
    }
}
