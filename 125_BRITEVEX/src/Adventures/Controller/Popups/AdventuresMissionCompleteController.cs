/*
 * Shows the mission-complete popup once a mission step is done. WithInfo must supply the mission
 * and step models before the controller starts, since OnStart reads both. OnStart runs a fixed
 * sequence: any choose-your-promo reward flow, the popup's asset download, popup creation, logo
 * customization, filling and showing the popup, a booster rewards event, a pause, and finally
 * Complete. After each await it checks IsControllerAlive, and when the controller has been stopped
 * it returns without calling Complete.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Core.Controllers.Infra.Events;
using Core.UI;
using EventBus;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Adventures.API.Dto;
using BRITEVEX.Adventures.Events;
using BRITEVEX.ChoosePromo.API;
using BRITEVEX.Adventures.Model.FullInfo;
using BRITEVEX.Adventures.View.Popups;
using BRITEVEX.CoinsFlyAnimation.Api.Settings;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using XLog;

namespace BRITEVEX.Adventures.Controller.Popups
{
    public class AdventuresMissionCompleteController : UIControllerWithResultBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("AdventuresMissionCompleteController");

        /// <summary>
        /// Pause after the popup closes and before completing, timed on the view's frame pulse.
        /// </summary>
        private const int DelayAfterCloseMs = 2500;

        private readonly ChoosePromoShowCommandsProxy _choosePromoCommandsProxy;
        private readonly IEventBusPublisher _eventBusPublisher;
        private readonly ICommandFactory _commandFactory;
        private readonly IRemoteAssetsHandler _assetsHandler;
        private StepModel _currentStepModel;
        private MissionFullInfoModel _fullInfoModel;

        public AdventuresMissionCompleteController(
            IUIFactory uiFactory,
            IOverlayFactory overlayFactory,
            ChoosePromoShowCommandsProxy choosePromoCommandsProxy,
            IEventBusPublisher eventBusPublisher,
            ICommandFactory commandFactory,
            IRemoteAssetsHandler assetsHandler)
            : base(uiFactory, overlayFactory)
        {
            _choosePromoCommandsProxy = choosePromoCommandsProxy;
            _eventBusPublisher = eventBusPublisher;
            _commandFactory = commandFactory;
            _assetsHandler = assetsHandler;
        }

        public override bool HasFastInitialization
        {
            get { return true; }
        }

        protected override void OnInitialize()
        {
        }

        protected override async void OnStart()
        {
            // The promo flow is awaited first, so the popup appears only after that flow has
            // finished.
            await HandleChooseYourPromoReward();

            if (!IsControllerAlive)
                return;

            // Coins are left out here because the popup receives the coin amount separately from
            // the mission info.
            var extraRewards =
                _currentStepModel.Rewards.Where(x => x.SkuId != AdventuresRewardSkuIdType.CoinsReward).ToArray();

            const string tag = "adventures_popups_quest_completed";
            if (!await _assetsHandler.RequestAndWait(tag, StopToken))
            {
                Log.Error("Failed to download resources associated with tag '" + tag + "'.");
                // When the download fails the controller completes without showing the popup.
                Complete(Unit.Nothing);
                return;
            }

            var popup = await UIFactory.CreateAndInitializeAsync<AdventuresMissionCompletePopup>();

            if (!IsControllerAlive)
                return;

            // as required by ART team we only allow customizing the logo
            var assetKey = AdventuresAssetKeyBuilder.GetChapterAssetKey(_fullInfoModel.MissionUid, _fullInfoModel.ChapterId);
            // The asset key is built from the mission uid and chapter id, so the logo applied to
            // the popup follows the chapter.
            var customized = await _commandFactory.Get<IDynamicAssetsCustomizationCommand>()
                .CustomizeAsMedia(
                    assetKey,
                    AdventuresDynamicAssetsComposer.LogoOnlyAssetsList,
                    popup,
                    DynamicAssetsCustomizationStrategy.All,
                    StopToken);

            // If customization fails the popup is not shown, and the controller completes without it.
            if (!IsControllerAlive)
                return;
            if (!customized)
            {
                Complete(Unit.Nothing);
                return;
            }

            popup.SetData(_fullInfoModel.HasNextChapter, _fullInfoModel.CoinsReward, extraRewards);
            // The coin animation event carries settings built from the popup's coin icon node.
            popup.CoinsAnimAction += () => _eventBusPublisher.Publish("BRITEVEX.Arena:Coins",
                "StartCoinsAnimation",
                CoinsFlyAnimationSettingsFactory.DefaultFromNode(popup.CoinIcon));

            await ShowPopup(popup, null, AdventuresShowingBehavior<AbstractNode>.AdventuresFade);

            // The booster event bubbles up only when the step's rewards include the booster reward
            // class.
            if (IsControllerAlive && _currentStepModel.HasRewardClass(RewardClassSet.Booster))
                DispatchBubblingEvent(new GetAdventuresBoostersRewardsEvent());

            // The pause is skipped when the controller is no longer alive, but Complete below
            // still runs.
            if (IsControllerAlive)
                await GameTimer.Wait(DelayAfterCloseMs, ((IViewContext<ContainerNode>) ViewContext).View.GetFramePulse());

            Complete(Unit.Nothing);
        }

        private async Task HandleChooseYourPromoReward()
        {
            // Only the first choose-your-promo reward is handled, and its model is cast to
            // ChooseYourPromoRewardModel to read the poll id.
            var chooseYourPromoReward = _currentStepModel.Rewards.FirstOrDefault(r =>
                r.SkuId == AdventuresRewardSkuIdType.ChooseYourPromo);

            // Without such a reward the method returns at once and OnStart goes straight on.
            if (chooseYourPromoReward != null)
            {
                string pollId = ((ChooseYourPromoRewardModel) chooseYourPromoReward).PollId;
                // The step id becomes the source id, tying the promo choice to this step.
                ChoosePromoParams chooseParams = new ChoosePromoParams
                {
                    PollId = pollId,
                    SourceId = _currentStepModel.Id,
                    SourceType = ChoosePromoSourceType.Adventures
                };

                ChoosePromoContext context =
                    new ChoosePromoContext(ViewContext, Canvas, chooseParams, StopToken, true);

                await _choosePromoCommandsProxy.Execute("ChoosePromo", "ChoosePromoShow", context);
            }
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
        }

        /// <summary>
        /// Must be called before the controller starts, since OnStart reads both fields without
        /// checking them.
        /// </summary>
        public void WithInfo(MissionFullInfoModel fullInfoModel, StepModel currentStepModel)
        {
            _fullInfoModel = fullInfoModel;
            _currentStepModel = currentStepModel;
        }
    }
}
