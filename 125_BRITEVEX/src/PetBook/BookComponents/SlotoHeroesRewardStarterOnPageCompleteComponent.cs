/*
 * Runs the reward for a completed pet book page when the book's reward flow asks for it. It shows
 * the completed page in the pet book popup, opening the popup if needed, and waits for the player
 * to press play or close it. It then asks the SlotoHeroes feature to apply the reward for that
 * page and resets the page. It also listens for the pet book initialized event and publishes a
 * request, at most once, to restore a pending page-complete bonus; subscriptions made in
 * OnInitialize are released in OnDispose.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using EventBus;
using EventBus.Events.Data;
using EventBus.Extensions;
using Monosyne.Ext;
using BRITEVEX.AutofacExtensions.BaseControllers.Auto.Loadable;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Launcher;
using BRITEVEX.AutofacExtensions.UiLoading;
using BRITEVEX.PetBook.Controllers;
using BRITEVEX.PetBook.Models.BookComponentConfigs;
using BRITEVEX.PetBook.View;
using BRITEVEX.Shared.Coroutines;
using BRITEVEX.Shared.Logic.Reward;
using BRITEVEX.Shared.Slot.Reels;
using BRITEVEX.Shared.Slot.Run.Round;
using BRITEVEX.Shared.Subscription.Interface;
using BRITEVEX.Shared.Utils;
using SF.Common.Logging;
using Core;
using System;
using SF.Common.Controllers.Infra;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Nito.AsyncEx;
using SF.Common.View;
using BRITEVEX.PetBook.Contracts;
using BRITEVEX.PetBook.Models;
using XLog;

namespace BRITEVEX.PetBook.BookComponents
{

    public class SlotoHeroesRewardStarterOnPageCompleteComponent : BookComponentBase<SlotoHeroesRewardStarterOnPageCompleteConfig>, IRewardableBookComponent
    {
        private static readonly Logger Log =
            LogManager.Default.GetLogger(nameof(SlotoHeroesRewardStarterOnPageCompleteComponent));

        private readonly IPagesController _pagesController;
        private readonly IPetBookPopupFactory _petBookPopupFactory;
        private readonly IEventBusService _eventBusService;

        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();
        /// <summary>
        /// Set on the first initialized event, so the restore request is published at most once for
        /// this component's lifetime.
        /// </summary>
        private bool _isRestored = false;

        public SlotoHeroesRewardStarterOnPageCompleteComponent(IPagesController pagesController,
            IPetBookPopupFactory petBookPopupFactory, IEventBusService eventBusService)
        {
            _pagesController = pagesController;
            _petBookPopupFactory = petBookPopupFactory;
            _eventBusService = eventBusService;
        }

        protected override void OnInitialize()
        {
            _subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.PetBook", "BRITEVEX.PetBookInitialized",
                TryRestoreCompletedPageReward));
        }

        private void TryRestoreCompletedPageReward()
        {
            if (_isRestored)
            {
                return;
            }

            Log.Info(LogCategory.Feature, nameof(TryRestoreCompletedPageReward));
            _isRestored = true;
            // The payload is empty; the event itself is the request.
            _eventBusService.Publish("BRITEVEX.PetBook", "BRITEVEX.PetBookRestorePageCompleteBonus", string.Empty);
        }

        public Task<bool> TryApplyReward(bool isRestoring, CancellationToken cancellationToken)
        {
            var completedPagesGuids = _pagesController.GetCompletedPagesGuids();

            // With no completed pages, no task is started and null is returned instead of a task.
            if (completedPagesGuids.Count == 0)
            {
                return null;
            }

            return TryStartGenericBonus(completedPagesGuids, cancellationToken, isRestoring);
        }

        private async Task<bool> TryStartGenericBonus(List<string> completedPagesGuids, CancellationToken cancellationToken, bool isRestoring)
        {
            Log.Info(LogCategory.Feature, nameof(TryStartGenericBonus));
            
            // Only the first guid in the list is handled, because the loop breaks after one page.
            foreach (var pageGuid in completedPagesGuids)
            {
                var pageModel = _pagesController.GetPageByGuid(pageGuid);
                // A guid with no matching page ends the flow with false, and no reward is
                // collected.
                if (pageModel == null)
                {
                    Log.Error(LogCategory.Feature, "Can not find PetBook page by Guid:" + pageGuid);
                    return false;
                }
                var petBookPopup = _petBookPopupFactory.GetOpenedPetBookPopup();
                // An already open popup is reused and switched to the completed page; otherwise a
                // new popup is opened on that page.
                if (petBookPopup == null)
                {
                    petBookPopup = await CreatePetBook(false, pageModel);
                }
                else
                {
                    petBookPopup.OpenCompletedPage(pageModel);
                }
                petBookPopup.AnimatePagesCounters();

                await WaitOnPlayClicked(petBookPopup);
                // The page's PageItemsKey is sent as the reward key, and the page is reset only
                // after the reward request has been answered.
                await CollectExternalReward(pageModel.PageItemsKey);
                pageModel.Reset();
                break; // only one page is possible to complete after spin
            }

            // Reached only after the reward was collected, so the result reports success.
            return true;
        }

        private async Task WaitOnPlayClicked(PetBookPopup petBookPopup)
        {
            // TrySetResult is used because both the click and the close can fire; the first one
            // completes the task and the second is ignored.
            var taskCompletionSource = new TaskCompletionSource();
            var playButton = petBookPopup.Scene.BfSearch<ButtonNode>("play_now");

            void Action()
            {
                taskCompletionSource.TrySetResult();
            }

            playButton.Clicked += Action;
            // The click handler is detached on close, and closing the popup before play is
            // pressed also completes the awaited task.
            petBookPopup.Closed += result => { playButton.Clicked -= Action; taskCompletionSource.TrySetResult(); };

            await taskCompletionSource.Task;
        }

        private Task<PetBookPopup> CreatePetBook(bool openStore, PageModel pageModel)
        {
            // Completes when the factory hands back the popup through its callback; the
            // IsCompleted check keeps a repeated callback from calling SetResult a second time,
            // which would throw.
            var taskCompletionSource = new TaskCompletionSource<PetBookPopup>();

            _petBookPopupFactory.OpenPetBookInternal(openStore, pageModel, popup =>
            {
                if (!taskCompletionSource.Task.IsCompleted)
                    taskCompletionSource.SetResult(popup);
            });
                
            return taskCompletionSource.Task;
        }

        private async Task CollectExternalReward(string pageGuid)
        {
            // Awaiting the request's Task holds the flow until the SlotoHeroes handler replies.
            await _eventBusService.PublishRequest<UnitSerializable>("BRITEVEX.SlotoHeroes", "ApplySlotoHeroesReward", new EvteriaHeroesRewardDto()
            {
                RewardKey = pageGuid,
            }).Task;
        }

        protected override void OnDispose()
        {
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
        }
    }

}
