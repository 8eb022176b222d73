/*
 * Runs one clan challenge arena screen from opening to close and reports a ChallengeArenaResult.
 * OnStart first resolves the user's active clan. It then creates the arena view while fetching the
 * full challenge model, prepares the mid-reward and final-reward icons, and wires a presenter
 * whose events drive reward collection, CTA clicks and timer refreshes. The clan model, challenge
 * model and presenter are mutable fields shared by those handlers, so the clan must be resolved
 * before any challenge or reward call. After most awaits the code checks IsControllerAlive and
 * stops, disposing views it created. Failures show an Oops popup and end with
 * ChallengeArenaResult.Empty.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Core;
using EventStreaming;
using Linq.Extras;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.Assets.Model;
using SF.Common.Controllers.Infra;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;
using Events = BRITEVEX.Analytics.EventStreaming.Events;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.Clans.API.Interfaces.Service;
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Clans.Arena.Challenges.Arena.Command;
using BRITEVEX.Clans.Arena.Challenges.Arena.Config;
using BRITEVEX.Clans.Arena.Challenges.Arena.Presenter;
using BRITEVEX.Clans.Arena.Challenges.Arena.View;
using BRITEVEX.Clans.Arena.Commands;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.InApp.API.Model;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.ClansChallenges.API.Public.Model;
using BRITEVEX.ClansChallenges.API.Public.Service;
using BRITEVEX.SkuHandler.API.Factory;
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.SkuHandler.API.Model.Data;

namespace BRITEVEX.Clans.Arena.Challenges.Arena.Controller
{
    public class ClanChallengesArenaController : UIControllerWithResultBase<ChallengeArenaResult>
    {
        /// <summary>
        /// Number of final-reward icon holders. GetFinalSkuIcons shows at most this many SKUs and
        /// logs a warning when the final bundle has more; for example, 8 eligible SKUs means only
        /// the first 6 are shown.
        /// </summary>
        private const int SkuHoldersAmount = 6;

        /// <summary>
        /// Both start as empty sentinels and are replaced by PrepareClanModel and
        /// UpdateFullChallengeInfo. The event handlers read these fields, so they always see the
        /// latest fetched state.
        /// </summary>
        private ClanModel _clanModel = ClanModel.Empty;
        private ChallengeFullModel _challengeFullModel = ChallengeFullModel.GetEmpty();
        
        private readonly string _challengeId;
        private readonly IClansService _clansService;
        private readonly IPresenterFactory _presenterFactory;
        private readonly IClanChallengesService _challengeService;
        private readonly IClanChallengesRewardService _rewardService;
        private readonly IBalance _balance;
        private readonly IClanChallengesCtaCommand _challengesCtaCommand;
        private readonly IShowOopsPopupCommand _showOopsPopupCommand;
        private readonly ISkuIconFactory _skuIconFactory;
        private readonly IScrollSkuIconFactory _scrollSkuIconFactory;
        private readonly SlotomaniaAnalytics _analytics;
        private readonly ImpressionEventStreamModel _impressionEventStreamModel;
        /// <summary>
        /// Created in PrepareViewToShow and cleared in RemoveArenaPresenter, so it is null before
        /// the view is ready and after it closes. CollectMidReward and OnCollectAllRewards check it
        /// for null.
        /// </summary>
        private ClanChallengesArenaPresenter _arenaPresenter;

        private XLog.Logger Log => XLog.LogManager.Default.GetLogger(nameof(ClanChallengesArenaController));
        
        public ClanChallengesArenaController
        (
            Parameters parameters,
            IUIFactory uiFactory,
            IOverlayFactory overlayFactory,
            IClansService clansService,
            IPresenterFactory presenterFactory,
            IClanChallengesService challengeService,
            IClanChallengesRewardService rewardService,
            IBalance balance,
            IClanChallengesCtaCommand challengesCtaCommand,
            IShowOopsPopupCommand showOopsPopupCommand,
            ISkuIconFactory skuIconFactory,
            IScrollSkuIconFactory scrollSkuIconFactory,
            SlotomaniaAnalytics analytics
        ) : base(uiFactory, overlayFactory)
        {
            _clansService = clansService;
            _presenterFactory = presenterFactory;
            _challengeService = challengeService;
            _rewardService = rewardService;
            _balance = balance;
            _challengesCtaCommand = challengesCtaCommand;
            _showOopsPopupCommand = showOopsPopupCommand;
            _skuIconFactory = skuIconFactory;
            _scrollSkuIconFactory = scrollSkuIconFactory;
            _analytics = analytics;
            _impressionEventStreamModel = parameters.ImpressionEventStreamModel;
            _challengeId = parameters.ChallengeId;
        }

        /// <summary>
        /// Caller-supplied inputs: the impression data used in the opened analytics event and the
        /// id of the challenge to show.
        /// </summary>
        public class Parameters
        {
            public readonly ImpressionEventStreamModel ImpressionEventStreamModel;
            public readonly string ChallengeId;
            public Parameters(ImpressionEventStreamModel impressionEventStreamModel, string challengeId)
            {
                ImpressionEventStreamModel = impressionEventStreamModel;
                ChallengeId = challengeId;
            }
        }

        protected override void OnInitialize()
        {
        }

        /// <summary>
        /// The flow runs in order: clan lookup, view preparation, impression event, modal show,
        /// then teardown and Complete. Each IsControllerAlive check returns without calling
        /// Complete once the controller is no longer alive.
        /// </summary>
        protected override async void OnStart()
        {
            bool success = await PrepareClanModel();
            if (!IsControllerAlive)
            {
                return;
            }

            if (!success)
            {
                Complete(ChallengeArenaResult.Empty);
                return;
            }

            var arenaView = await PrepareArenaView();
            if (!IsControllerAlive)
            {
                return;
            }

            if (arenaView == null)
            {
                Complete(ChallengeArenaResult.Empty);
                return;
            }
            
            // The opened event is logged only after both the clan and the view are ready, so it
            // carries a resolved clan id.
            _analytics.LogEvent(CreateImpressionAnalyticEvent());

            // Waits until the view closes or StopToken cancels. A non-completed result is mapped
            // to NoNeedToClose below.
            Core.OperationResult<ChallengeArenaCloseAction> operationResult = await ViewContext.Show<ChallengeArenaCloseAction, AbstractNode>(arenaView, StopToken);
            
            if (!IsControllerAlive)
            {
                return;
            }

            // The view is disposed and the presenter handlers are unsubscribed before completing,
            // so presenter events no longer reach this controller.
            arenaView.Dispose();
            RemoveArenaPresenter();
            
            // The challenge model is the latest one fetched, which OnTimerFinished may have
            // refreshed while the arena was open.
            ChallengeArenaResult result = new ChallengeArenaResult(
                _challengeFullModel,
                operationResult.IsCompleted ? operationResult.Result : ChallengeArenaCloseAction.NoNeedToClose
            );
            _analytics.LogEvent(Events.ES.ClanChallengesArenaClosedEvent(_challengeId, _clanModel.Id));
            Complete(result);
        }

        /// <summary>
        /// Returns true only with a non-empty clan. For an empty clan the Oops popup is awaited
        /// first, and OnStart then completes with an empty result.
        /// </summary>
        private async Task<bool> PrepareClanModel()
        {
            _clanModel = await GetUserClan();
            if (!IsControllerAlive)
            {
                return false;
            }

            if (Equals(_clanModel, ClanModel.Empty))
            {
                /* in case of bad result from clans service show Oops error popup */
                await _showOopsPopupCommand.Execute(ViewContext, StopToken);
                return false;
            }

            return true;
        }

        /// <summary>
        /// The overlay stays up while the view and challenge data load. The using block disposes
        /// the overlay handle before any Oops popup is shown. Returns null when stopped or when
        /// loading failed.
        /// </summary>
        private async Task<ClanChallengesArenaView> PrepareArenaView()
        {
            ClanChallengesArenaView arenaView;
            using (OverlayFactory.Show(ViewContext))
            {
                arenaView = await PrepareViewToShow();
            }
            
            if (!IsControllerAlive)
            {
                return null;
            }

            if (arenaView == null)
            {
                /* in case of bad result from BE show Oops error popup */
               await _showOopsPopupCommand.Execute(ViewContext, StopToken);
               return null;
            }

            return arenaView;
        }

        /// <summary>
        /// Called only after PrepareViewToShow has created the presenter. It removes the same four
        /// handlers added there, then drops the reference.
        /// </summary>
        private void RemoveArenaPresenter()
        {
            _arenaPresenter.TimerFinished -= OnTimerFinished;
            _arenaPresenter.OnCollectMidReward -= OnCollectMidRewardHandler;
            _arenaPresenter.OnCollectAllRewards -= OnCollectAllRewards;
            _arenaPresenter.OnCtaClicked -= HandleClickToAction;
            _arenaPresenter = null;
        }
        
        /// <summary>
        /// Builds the opened event from the challenge id, the clan id, and the impression source
        /// and widget position passed in Parameters.
        /// </summary>
        private EventStreamEvent CreateImpressionAnalyticEvent()
        {
            return Events.ES.ClanChallengesArenaOpenedEvent(
                _challengeId,
                _clanModel.Id,
                _impressionEventStreamModel.ChallengeArenaImpressionSource.ToString(),
                _impressionEventStreamModel.WidgetPosition
            );
        }

        /// <summary>
        /// Creates the view and fetches the challenge concurrently. UpdateFullChallengeInfo needs
        /// _clanModel, which is why this runs only after PrepareClanModel has succeeded.
        /// </summary>
        private async Task<ClanChallengesArenaView> PrepareViewToShow()
        {
            Task<ClanChallengesArenaView> arenaViewTask =
                UIFactory.CreateAndInitializeAsync<ClanChallengesArenaView>(StopToken);
            Task updateFullChallengeInfoTask = UpdateFullChallengeInfo();
            await Task.WhenAll(arenaViewTask, updateFullChallengeInfoTask); /* Load big bg. and fullchallengemodel at the same time, not in order. */
            ClanChallengesArenaView arenaView = arenaViewTask.Result;
            
            // A missing, empty or not-yet-started challenge yields null, and the view already
            // created is disposed rather than left open.
            if (!IsControllerAlive || 
                arenaView == null || 
                _challengeFullModel == null || 
                _challengeFullModel.IsEmpty || 
                _challengeFullModel.IsNotStartedYet)
            {
                arenaView?.Dispose();
                return null;
            }

            // Icons must exist before the presenter is created, because they are passed in its
            // params.
            ClanChallengesArenaPresenterParams presenterParams = await PrepareRewardsIcon(arenaView);
            if (presenterParams == null || !IsControllerAlive)
            {
                arenaView?.Dispose();
                return null;
            }

            _arenaPresenter =
                _presenterFactory
                    .CreateWithParam<ClanChallengesArenaPresenter, IClanChallengesArenaView,
                        ClanChallengesArenaPresenterParams>(arenaView, presenterParams);

            // These handlers are removed in RemoveArenaPresenter, so any handler added here must
            // also be removed there.
            _arenaPresenter.TimerFinished += OnTimerFinished;
            _arenaPresenter.OnCollectMidReward += OnCollectMidRewardHandler;
            _arenaPresenter.OnCollectAllRewards += OnCollectAllRewards;
            _arenaPresenter.OnCtaClicked += HandleClickToAction;

            return arenaView;
        }


        /// <summary>
        /// Sets up the scroll icon factory with the mid-reward SKUs, then loads the mid-reward icon
        /// presenters and the final SKU icons. The mid-reward task starts before the final icons
        /// are awaited, so both load concurrently. A failed Setup is only logged and preparation
        /// continues. When stopped, returns null after disposing the icons it created.
        /// </summary>
        private async Task<ClanChallengesArenaPresenterParams> PrepareRewardsIcon(ClanChallengesArenaView arenaView)
        {
            var clanFinalDynamicSkus = _challengeFullModel.GetMidRewards().Select(rewardModel => rewardModel.GetSkuModelForIcon()).ToArray();
            
            var success = await _scrollSkuIconFactory.Setup(clanFinalDynamicSkus, ClanChallengesConfig.ClanChallengesDynamicSkusAssetId, StopToken);
            if (!IsControllerAlive)
            {
                return null;
            }

            if (!success)
            {
                Log.Error("ScrollSkuIconFactory.Setup return false. Custom icons were unavailable.");
            }

            // Runs whatever Setup returned; only the log above records a failure.
            _scrollSkuIconFactory.CreateWithOwner(arenaView);


            Task<ClanChallengesMidRewardIconPresenter[]> midRewardViewsTask = PrepareMidRewardLogoViews();

            AbstractNode[] skuIcons = 
                await GetFinalSkuIcons(_challengeFullModel);

            ClanChallengesMidRewardIconPresenter[] midRewardIconPresenters =
                await midRewardViewsTask;
            
            // Both arrays are complete at this point, so disposing them on stop releases the icons
            // created for this arena.
            if (!IsControllerAlive)
            {
                skuIcons.Each(icon => icon.Dispose());
                midRewardIconPresenters.Each(views => (views.View as IDisposable)?.Dispose());
                return null;
            }

            return new ClanChallengesArenaPresenterParams(
                _challengeFullModel,
                _clanModel.Logo,
                midRewardIconPresenters,
                skuIcons,
                StopToken
            );
        }

        /// <summary>
        /// Skips SKU id "0", the same id that UpdateUserBalanceAfterCollection adds to the balance,
        /// so it never gets an icon holder.
        /// </summary>
        private async Task<AbstractNode[]> GetFinalSkuIcons(ChallengeFullModel challengeFullModel)
        {
            var skuImages =
                challengeFullModel.GetFinalReward().BundleModel.AllSkuUnits.Where(skuUnit => skuUnit.SkuId != "0")
                    .ToArray();
            
            if (skuImages.Length > SkuHoldersAmount)
            {
                Log.Warn($"Can not show all final SKUs, not enough SkuHolders. Received skuImages count = {skuImages.Length}. But holders amount = {SkuHoldersAmount}");
            }
            
            // For example, 4 SKUs fill 4 holders, while 9 SKUs log the warning and keep the first
            // 6 in bundle order. A null result from the factory becomes an empty array.
            int slotsToFill = Math.Min(skuImages.Length, SkuHoldersAmount);
            var imagesToShow = skuImages.ToList().GetRange(0, slotsToFill).ToArray();
            return await _skuIconFactory.CreateManyAsync(imagesToShow, ClanChallengesConfig.ClanChallengesDynamicSkusAssetId, StopToken) ?? Array.Empty<AbstractNode>();
        }
        
        /// <summary>
        /// Reads the CTA action type and data from the current challenge assets, logs the click,
        /// then runs the CTA command with them.
        /// </summary>
        private void HandleClickToAction()
        {
            MessageAction challengeCtaActionType = _challengeFullModel.Assets.CtaAssetsModel.ChallengeCtaActionType;
            string challengeCtaActionData = _challengeFullModel.Assets.CtaAssetsModel.ChallengeCtaActionData;
            
            _analytics.LogEvent(Events.ES.ClanChallengesArenaCtaButtonClickedEvent(_challengeId, _clanModel.Id));
            _challengesCtaCommand.Execute(challengeCtaActionType, challengeCtaActionData);
        }
        
        /// <summary>
        /// Collects each ready mid reward in progress order first, then the final reward. The
        /// presenter switches to its final-collected state only when the final collect returns a
        /// non-empty bundle and the controller is still alive.
        /// </summary>
        private async void OnCollectAllRewards()
        {
            await CollectMidOneByOne();
            if (!IsControllerAlive)
            {
                return;
            }
            
            BundleModel finalRewardResult = await CollectReward(_challengeFullModel.GetFinalReward());
            if (!IsControllerAlive || finalRewardResult == BundleModel.Empty)
            {
                return;
            }

            _arenaPresenter?.InitFinalRewardJustCollected();
        }

        /// <summary>
        /// Looks for the SKU unit with id "0" in FilteredSkuUnits. When its data is an amount, it
        /// adds that amount to the real balance silently, then calls UpdateBalance; for example, a
        /// balance of 1000 plus an amount of 250 becomes 1250. A bundle without such a unit leaves
        /// the balance unchanged.
        /// </summary>
        private void UpdateUserBalanceAfterCollection(BundleModel collectedReward)
        {
            if (collectedReward.FilteredSkuUnits
                .FirstOrDefault(skuUnit => skuUnit.SkuId == "0")?.Data is not SkuDataAmountModel collectedCoinsData)
            {
                return;
            }

            _balance.SetRealBalanceSilent(_balance.RealBalance + collectedCoinsData.Amount);
            _balance.UpdateBalance();
        }

        /// <summary>
        /// Collects rewards one at a time in ascending ProgressPosition. Each collection, including
        /// any popup and presenter update, is awaited before the next begins. Each reward's state
        /// is checked against the current Progress.
        /// </summary>
        private async Task CollectMidOneByOne()
        {
            ChallengeRewardModel[] midRewardsToCollect = 
                _challengeFullModel.GetMidRewards()
                .OrderBy(reward => reward.ProgressPosition)
                .ToArray();

            if (midRewardsToCollect.IsNullOrEmpty())
            {
                return;
            }

            foreach (ChallengeRewardModel midReward in midRewardsToCollect)
            {
                if (midReward.GetState(_challengeFullModel.Progress) == ChallengeRewardState.ReadyToCollect)
                {
                    await CollectMidReward(midReward);
                    if (!IsControllerAlive)
                    {
                        return; /* abort if stopped */
                    }
                }
            }
        }
        
        /// <summary>
        /// Presenter event for collecting a single mid reward; it is async void, so the presenter
        /// does not wait for the collection to finish.
        /// </summary>
        private async void OnCollectMidRewardHandler(ChallengeRewardModel rewardToCollect)
        {
            await CollectMidReward(rewardToCollect);
        }

        /// <summary>
        /// The presenter is updated only for a non-empty result. It receives the first filtered SKU
        /// unit, which is null when there are none.
        /// </summary>
        private async Task CollectMidReward(ChallengeRewardModel rewardToCollect)
        {
            BundleModel collectionResult = await CollectReward(rewardToCollect);

            if (IsControllerAlive && collectionResult != BundleModel.Empty && _arenaPresenter != null)
            {
                var collectedReward = collectionResult.FilteredSkuUnits?.FirstOrDefault();

                await _arenaPresenter.InitMidRewardJustCollected(rewardToCollect, collectedReward, StopToken);
            }
        }

        /// <summary>
        /// Calls the reward service with the clan, challenge and reward ids. An empty bundle shows
        /// an Oops popup and leaves the balance untouched; otherwise the balance is updated.
        /// RewardCollected then receives the result, except when the controller stopped, where
        /// Empty is returned without marking the reward.
        /// </summary>
        private async Task<BundleModel> CollectReward(ChallengeRewardModel rewardToCollect)
        {
            BundleModel collectionResult = await _rewardService.Collect(_clanModel.Id, _challengeId, rewardToCollect.RewardId);
            if (!IsControllerAlive)
            {
                return BundleModel.Empty; /* abort if stopped */
            }

            if (collectionResult == BundleModel.Empty)
            {
                /* In case of Bad api response - show error popup to user */
                await this.CreateAndShowPopup(OverlayFactory, CreateOopsPopup, ViewContext, SF.Common.UI.ViewContext.ShowingBehaviors<AbstractNode>.SnapshotBackShowingBehavior(), StopToken);
                if (!IsControllerAlive)
                {
                    return BundleModel.Empty; /* abort if stopped */
                }
            }
            else
            {
                UpdateUserBalanceAfterCollection(collectionResult);
            }

            rewardToCollect.RewardCollected(collectionResult);
            
            return collectionResult;
        }

        /// <summary>
        /// When the presenter's timer ends, refetches the full challenge and passes the new model
        /// to the presenter so the open arena shows the updated state.
        /// </summary>
        private async void OnTimerFinished()
        {
            await UpdateFullChallengeInfo();
            if (!IsControllerAlive)
            {
                return; /* abort if stopped */
            }

            _arenaPresenter.UpdateState(_challengeFullModel);
        }

        /// <summary>
        /// Replaces the shared challenge model with the fetched one. PrepareViewToShow treats a
        /// null or empty result as failure.
        /// </summary>
        private async Task UpdateFullChallengeInfo()
        {
            _challengeFullModel = await _challengeService.GetFullChallenge(_clanModel.Id, _challengeId);
        }
        
        /// <summary>
        /// Returns no icons once the final reward has been collected. Otherwise it starts one icon
        /// presenter per mid reward concurrently, waits for all of them, and keeps the non-null
        /// ones in mid-reward order. If the controller stops meanwhile, it disposes the created
        /// views and returns an empty array.
        /// </summary>
        private async Task<ClanChallengesMidRewardIconPresenter[]> PrepareMidRewardLogoViews()
        {
            if (_challengeFullModel.IsFinalRewardCollected)
            {
                return Array.Empty<ClanChallengesMidRewardIconPresenter>();
            }

            var midRewards = _challengeFullModel.GetMidRewards();
            var midRewardsCount = midRewards.Length;
            var midRewardIcons = new System.Collections.Generic.List<ClanChallengesMidRewardIconPresenter>(midRewards.Length);
            if (midRewardsCount > 0)
            {
                var viewCreationTasks = new System.Collections.Generic.List<Task<ClanChallengesMidRewardIconPresenter>>(midRewardsCount);
                for (int i = 0; i < midRewardsCount; i++)
                {
                    viewCreationTasks.Add(MidRewardIconPresenter(midRewards[i]));
                }

                await Task.WhenAll(viewCreationTasks);                
                if (!IsControllerAlive)
                {
                    viewCreationTasks.Where(creationTask => creationTask.Result != null).Each(creationTask => (creationTask.Result.View as IDisposable)?.Dispose());
                    return Array.Empty<ClanChallengesMidRewardIconPresenter>();
                }

                viewCreationTasks.Where(creationTask => creationTask.Result != null).Each(creationTask => midRewardIcons.Add(creationTask.Result));
            }
            
            return midRewardIcons.ToArray();
        }

        /// <summary>
        /// Returns the presenter uninitialized when stopped, so the caller can still dispose its
        /// view.
        /// </summary>
        private async Task<ClanChallengesMidRewardIconPresenter> MidRewardIconPresenter(ChallengeRewardModel rewardModel)
        {
            ClanChallengesMidRewardIconPresenter presenter = await _presenterFactory.CreateWithViewAsync<ClanChallengesMidRewardIconPresenter, ClanChallengesMidRewardIconView>(StopToken);
            if (!IsControllerAlive)
            {
                return presenter;
            }

            await presenter.InitMiddleRewardIcon(rewardModel);
            return presenter;
        }

        /// <summary>
        /// Makes two service calls: first the user's clan statuses, then the cached model for the
        /// active clan's id. Each failure case is logged and mapped to ClanModel.Empty, which
        /// PrepareClanModel treats as failure. The failure cases are empty or error statuses, not
        /// being in a clan, an empty active clan, and an empty, error or not-found clan model.
        /// </summary>
        private async Task<ClanModel> GetUserClan()
        {
            UserClanStatusesModel clanStatusesModel = await _clansService.GetUserClanStatuses();
            if (!IsControllerAlive)
            {
                return ClanModel.Empty; /* abort if stopped */
            }
            
            if (Equals(clanStatusesModel, UserClanStatusesModel.Empty) || Equals(clanStatusesModel, UserClanStatusesModel.WithError))
            {
                Log.Error($"Can not get Clan ID. clanStatusesModel == UserClanStatusesModel.Empty || clanStatusesModel == UserClanStatusesModel.WithError");
                return ClanModel.Empty;
            }

            if (!clanStatusesModel.IsInClan())
            {
                Log.Error($"Can not get Clan ID. !clanStatusesModel.IsInClan()");
                return ClanModel.Empty;
            }

            ClanStatusModel userClan = clanStatusesModel.GetActiveUserClan();
            
            if (Equals(userClan, ClanStatusModel.Empty))
            {
                Log.Error($"Can not get Clan ID. userClan == ClanStatusModel.Empty");
                return ClanModel.Empty;
            }

            ClanModel clanModel = await _clansService.GetCachedClanModel(userClan.ClanId);
            if (!IsControllerAlive)
            {
                return ClanModel.Empty; /* abort if stopped */
            }

            if (Equals(clanModel, ClanModel.Empty)
                || Equals(clanModel, ClanModel.WithError)
                || Equals(clanModel, ClanModel.ClanNotFound))
            {
                Log.Error($"Can not get Clan ID. clanModel == ClanModel.Empty || clanModel == ClanModel.WithError || clanModel == ClanModel.ClanNotFound");
                return ClanModel.Empty;
            }
            
            return clanModel;
        }
        
        /// <summary>
        /// Builds the generic error popup in its something-went-wrong state. CollectReward shows it
        /// with the snapshot-back showing behavior.
        /// </summary>
        private GenericErrorPopup CreateOopsPopup() => (GenericErrorPopup) UIFactory.CreateAndInitialize<GenericErrorPopup>().SomethingWentWrong();

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
        }
    }
}
