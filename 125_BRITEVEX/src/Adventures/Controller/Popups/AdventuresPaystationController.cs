/*
 * Shows a step's rewards in a paystation popup, putting the coins reward in its own slot and the
 * other rewards into numbered extra-prize containers. WithModel must be called before the
 * controller starts. Complete is called whether or not the popup could be created or shown.
 */
using Core.Controllers.Infra.Events;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.Adventures.API.Dto;
using BRITEVEX.Adventures.Events;
using BRITEVEX.Adventures.Model.FullInfo;
using BRITEVEX.Adventures.View.Popups;

namespace BRITEVEX.Adventures.Controller.Popups
{
    public class AdventuresPaystationController : UIControllerWithResultBase
    {
        private StepModel _model;

        public AdventuresPaystationController(UIFactory uiFactory, IOverlayFactory overlayFactory)
            : base(uiFactory, overlayFactory)
        {
        }

        public override bool HasFastInitialization => true;

        protected override void OnInitialize()
        {
        }

        protected override async void OnStart()
        {
            var popup = await UIFactory.CreateAndInitializeAsync<AdventuresPaystationPopup>(StopToken);
            if (IsControllerAlive && popup != null)
            {
                // index counts filled extra containers. E.g. with rewards coins, A, B and C, where
                // B is unsupported and there are two containers, A goes to 0, C to 1, and the
                // popup is told 2.
                var index = 0;
                foreach (var reward in _model.Rewards)
                {
                    if (reward.SkuId == AdventuresRewardSkuIdType.CoinsReward)
                    {
                        popup.SetupCoinsReward((CoinsRewardModel) reward);
                        continue;
                    }

                    var isSupportedReward = popup.IsRewardSupported(reward.SkuId);

                    // Supported rewards beyond the container count are dropped without notice.
                    if (isSupportedReward && index < popup.ExtraPrizeContainersAmount)
                        popup.SetupExtraReward(index++, reward);
                }

                popup.SwitchPrizesAmount(index);
                await ShowPopup(popup, null, AdventuresShowingBehavior<AbstractNode>.AdventuresFade);
                if (IsControllerAlive && _model.HasRewardClass(RewardClassSet.Booster))
                    DispatchBubblingEvent(new GetAdventuresBoostersRewardsEvent());
            }
            Complete(Unit.Nothing);
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
        }

        public void WithModel(StepModel model)
        {
            _model = model;
        }
    }
}
