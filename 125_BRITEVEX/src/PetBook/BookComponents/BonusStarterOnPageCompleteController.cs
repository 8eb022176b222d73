/*
 * Starts a bonus free-spin game for each completed PetBook page as a reward step. TryApplyReward
 * gets the completed page guids from the pages controller. For each page it locks the bottom panel
 * and cheat area, shows the page in the open PetBook popup or opens a new popup, animates the
 * counters and unlocks, then requests StartBonusFreeSpin and waits for the reply. A page whose
 * game finishes correctly is reset before the next one, while a failure, cancellation or exception
 * ends the run early without the PetBookBonusesFinished event that a full pass publishes.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using EventBus.Request.Publish;
using Monosyne.Ext;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;
using BRITEVEX.PetBook;
using BRITEVEX.PetBook.API.Dto;
using BRITEVEX.PetBook.Controllers;
using BRITEVEX.PetBook.Models.BookComponentConfigs;
using BRITEVEX.PetBook.View;
using BRITEVEX.TextResources;
using XLog;

namespace BRITEVEX.PetBook.BookComponents
{
    public class BonusStarterOnPageCompleteController : BookComponentBase<BonusStarterOnPageCompleteConfig>,
        IRewardableBookComponent
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(BonusStarterOnPageCompleteController));

        private readonly IPagesController _pagesController;
        private readonly IEventBusService _eventBusService;
        private readonly IPetBookPopupFactory _petBookPopupFactory;
        private readonly SlotomaniaAnalytics _slotomaniaAnalytics;
        /// <summary>
        /// Each free-spin request is added here, so OnDispose disposes any request that is still
        /// pending along with the rest.
        /// </summary>
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

        public BonusStarterOnPageCompleteController(IPagesController pagesController, IEventBusService eventBusService,
            IPetBookPopupFactory petBookPopupFactory, SlotomaniaAnalytics slotomaniaAnalytics)
        {
            _pagesController = pagesController;
            _eventBusService = eventBusService;
            _petBookPopupFactory = petBookPopupFactory;
            _slotomaniaAnalytics = slotomaniaAnalytics;
        }

        protected override void OnDispose()
        {
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
        }

        /// <summary>
        /// isRestoring is passed on as sendErrorsAnalytics, so a failed game is reported to
        /// analytics only during a restoring call.
        /// </summary>
        public Task<bool> TryApplyReward(bool isRestoring, CancellationToken cancellationToken)
        {
            var completedPagesGuids = _pagesController.GetCompletedPagesGuids();
            return completedPagesGuids.Count == 0 ? null : TryStartBonusGame(completedPagesGuids, cancellationToken, isRestoring);
        }

        private async Task<bool> TryStartBonusGame(List<string> completedPagesGuids, CancellationToken cancellationToken, bool sendErrorsAnalytics = false)
        {
            Log.Info(LogCategory.Feature, nameof(TryStartBonusGame));

            // Started is published once before the loop, even if none of the guids resolves to a
            // page.
            _eventBusService.PublishSimple("BRITEVEX.PetBook", "BRITEVEX.PetBookBonusesStarted");

            foreach (var guid in completedPagesGuids)
            {
                // The lock covers only the popup step for this page; the missing-page branch and
                // the normal path both publish the matching unlock before the free-spin request is
                // made.
                _eventBusService.Publish("BRITEVEX.Machines:BottomPanel", "BottomPanelLockByManager", "PetBook");
                _eventBusService.Publish("BRITEVEX.Machines:BottomPanel", "CheatAreaLockByManager", "PetBook");

                var pageModel = _pagesController.GetPageByGuid(guid);
                // A missing page is logged and skipped, after unlocking the bottom panel and
                // cheat area again.
                if (pageModel == null)
                {
                    Log.Error(LogCategory.Feature, "Can not find PetBook page by Guid:" + guid);
                    _eventBusService.Publish("BRITEVEX.Machines:BottomPanel", "BottomPanelUnlockByManager", "PetBook");
                    _eventBusService.Publish("BRITEVEX.Machines:BottomPanel", "CheatAreaUnLockByManager", "PetBook");
                    continue;
                }

                // An open popup is reused by turning it to this page; otherwise a new popup is
                // opened on this page, and the loop waits until the factory hands that popup back.
                var openedPetBookPopup = _petBookPopupFactory.GetOpenedPetBookPopup();
                if (openedPetBookPopup == null)
                {
                    openedPetBookPopup = await CreatePetBook(false, pageModel);
                }
                else
                {
                    openedPetBookPopup.OpenCompletedPage(pageModel);
                }

                openedPetBookPopup.AnimatePagesCounters();

                _eventBusService.Publish("BRITEVEX.Machines:BottomPanel", "BottomPanelUnlockByManager", "PetBook");
                _eventBusService.Publish("BRITEVEX.Machines:BottomPanel", "CheatAreaUnLockByManager", "PetBook");

                // The guid is the page's index string from the pages controller, the type comes
                // from config, and SkinId and LaunchMode are fixed at 0.
                var bonusGameData = new BonusGameDataDto
                {
                    Guid = guid,
                    Type = Config.BonusGameType,
                    SkinId = 0,
                    LaunchMode = 0
                };
                // Both are declared outside the try so that the request and its result stay in
                // scope for the checks that follow.
                IRequest<Models.BonusFreeSpinStatus> toFreeSpinsRequest;
                Models.BonusFreeSpinStatus result;
                try
                {
                    toFreeSpinsRequest = _eventBusService.PublishRequest<Models.BonusFreeSpinStatus>(
                        "Sm.BonusFreeSpin", "StartBonusFreeSpin", bonusGameData);
                    _subscriptions.Add(toFreeSpinsRequest);

                    result = await toFreeSpinsRequest.Task;
                }
                catch (Exception e)
                {
                    Log.Error(LogCategory.Feature,
                        "Can not start Bonus free spin.", e);
                    return false;
                }

                // Cancellation is checked only after the request has completed, so a cancelled run
                // leaves this page unreset.
                if (cancellationToken.IsCancellationRequested || toFreeSpinsRequest.IsCanceled)
                {
                    return false;
                }

                // A game that did not finish correctly shows the generic error popup and ends the
                // whole run, so later completed pages are not started.
                if (!result.FinishCorrectly)
                {
                    if (sendErrorsAnalytics)
                    {
                        _slotomaniaAnalytics.LogEvent(ES.HappypawsSuperFsBonusErrorEvent(
                            guid, result.ErrorMessage));
                    }
                    Log.Error(LogCategory.Feature, "Can not start BonusGame:" + result.ErrorMessage);
                    await _petBookPopupFactory.ShowErrorPopup(true, AppResources.SomethingWentWrong);
                    return false;
                }

                // Reset runs only after the game has finished correctly.
                pageModel.Reset();
            }

            _eventBusService.PublishSimple("BRITEVEX.PetBook", "BRITEVEX.PetBookBonusesFinished");

            return false;
        }

        /// <summary>
        /// Wraps the factory's callback in a task; the IsCompleted check turns later callbacks into
        /// no-ops, so the task takes the first popup delivered.
        /// </summary>
        private Task<PetBookPopup> CreatePetBook(bool openStore, Models.PageModel pageModel)
        {
            var newPetBookTaskCompletionSource = new TaskCompletionSource<PetBookPopup>();
            _petBookPopupFactory.OpenPetBookInternal(openStore, pageModel, popup =>
            {
                if (!newPetBookTaskCompletionSource.Task.IsCompleted)
                {
                    newPetBookTaskCompletionSource.SetResult(popup);
                }
            });

            return newPetBookTaskCompletionSource.Task;
        }
    }
}
