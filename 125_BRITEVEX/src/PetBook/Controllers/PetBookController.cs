/*
 * Coordinates the pet book feature once it is built. It wires event bus topics for opening the
 * book, store closing, loot box opening, bonus restore and two data requests to handlers. Those
 * handlers drive the popup factory, the pages controller, and the chips and collection services.
 * Reward components are tried through ApplyAllRewards, which refreshes collections after each
 * granted reward and tries again until none applies. OnDispose undoes the subscriptions made in
 * OnInitialize, and popup button handlers live only from popup creation to popup close.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BRITEVEX.PetBook.BookComponents;
using BRITEVEX.PetBook.Models;
using BRITEVEX.PetBook.View;
using BRITEVEX.TextResources;
using EventBus;
using EventBus.Extensions;
using EventBus.Request.Subscribe;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using XLog;
using Monosyne.Ext;

namespace BRITEVEX.PetBook.Controllers
{
    public class PetBookController : ControllerBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("PetBookController");

        private readonly IEventBusService _eventBusService;
        private readonly IPagesController _pagesController;

        private readonly IPetBookChipsService _petBookChipsService;
        private readonly IPetBookCollectionService _petBookCollectionService;
        private readonly IPetBookPopupFactory _petBookPopupFactory;

        /// <summary>
        /// Checked in array order by ApplyAllRewards; the first component returning a non-null task
        /// wins that round.
        /// </summary>
        private readonly IRewardableBookComponent[] _rewardableBookComponents;
        private readonly IOptionalBookComponent[] _optionalBookComponents;

        /// <summary>
        /// Disposables returned by the bus subscriptions, all disposed together in OnDispose.
        /// </summary>
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

        public PetBookController(IEventBusService eventBusService,
            IPagesController pagesController,
            IPetBookPopupFactory petBookPopupFactory,
            IPetBookChipsService petBookChipsService,
            IPetBookCollectionService petBookCollectionService,
            IRewardableBookComponent[] rewardableBookComponents,
            IOptionalBookComponent[] optionalBookComponents
            )
        {
            _eventBusService = eventBusService;
            _pagesController = pagesController;

            _petBookChipsService = petBookChipsService;
            _petBookCollectionService = petBookCollectionService;
            _petBookPopupFactory = petBookPopupFactory;

            _rewardableBookComponents = rewardableBookComponents;
            _optionalBookComponents = optionalBookComponents;

            // The services and then every rewardable and optional component are passed to
            // AddController in the constructor.
            AddController(_pagesController);
            AddController(_petBookChipsService);
            AddController(_petBookCollectionService);
            AddController(_petBookPopupFactory);

            AddRewardableControllers(_rewardableBookComponents);
            AddOptionalControllers(_optionalBookComponents);
        }

        /// <summary>
        /// Each component is handed to AddController in array order; an empty array adds nothing.
        /// </summary>
        private void AddOptionalControllers(IOptionalBookComponent[] optionalBookComponents)
        {
            foreach(var optionalController in optionalBookComponents)
            {
                AddController(optionalController);
            }
        }

        private void AddRewardableControllers(IRewardableBookComponent[] rewardableBookComponents)
        {
            foreach(IRewardableBookComponent rewardableComponent in rewardableBookComponents)
            {
                AddController(rewardableComponent);
            }
        }

        #region ErrorHandling

        /// <summary>
        /// Passes false where ShowErrorPopupAndGoToLobby passes true; both show the same
        /// SomethingWentWrong text.
        /// </summary>
        private void ShowErrorPopup()
        {
            _petBookPopupFactory.ShowErrorPopup(false, AppResources.SomethingWentWrong);
        }

        private void ShowErrorPopupAndGoToLobby()
        {
            _petBookPopupFactory.ShowErrorPopup(true, AppResources.SomethingWentWrong);
        }

        #endregion

        #region Initialize
        
        /// <summary>
        /// Button handlers are attached to each popup instance, and OnPetBookPopupClose removes
        /// them so that a closed popup no longer calls back into this controller.
        /// </summary>
        private void OnPetBookPopupCreated(PetBookPopup petBookPopup)
        {
            petBookPopup.InfoButtonClicked += ShowInfoPages;
            petBookPopup.StoreButtonClicked += ShowStore;
        }

        private void OnPetBookPopupClose(PetBookPopup petBookPopup)
        {
            petBookPopup.InfoButtonClicked -= ShowInfoPages;
            petBookPopup.StoreButtonClicked -= ShowStore;
        }

        /// <summary>
        /// Publishes PetBookInitialized again whenever the factory reports its module resources
        /// loaded, besides the publish at the end of OnInitialize.
        /// </summary>
        private void OnLoadedModuleResources()
        {
            _eventBusService.PublishSimple("BRITEVEX.PetBook", "BRITEVEX.PetBookInitialized");
        }

        protected override void OnInitialize()
        {
            Log.Info(LogCategory.Feature, "OnInitialize");

            // Two topic names lead to the same OpenPetBook handler.
            _subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.PetBook", "BRITEVEX.OpenPetBook", OpenPetBook));
            _subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.PetBook", "OpenPetBook", OpenPetBook));
            _subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.PetBook", "BRITEVEX.OpenPetBookAndPetStore", OpenPetBookAndPetStore));

            _subscriptions.Add(_eventBusService.Subscribe<bool>("BRITEVEX.InGameStoreTopic", "BRITEVEX.InGameStoreClosed", OnStoreClosed));
            _subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.InGameStoreTopic", "LootBoxOpened", LootBoxOpened));

            _subscriptions.Add(_eventBusService.Subscribe<string>("BRITEVEX.PetBook", "BRITEVEX.PetBookRestorePageCompleteBonus", RestorePageCompleteBonus));

            // Both request handlers answer at once from the pages controller with already
            // completed tasks.
            _subscriptions.Add(_eventBusService.SubscribeRequest<EventBus.Events.Data.UnitSerializable, BRITEVEX.PetBook.Models.DuplicatesInfoDto>("BRITEVEX.PetBook", "GetDuplicates",
                     (t, cancellationToken) => GetDuplicatesInfo(t, cancellationToken)));
            _subscriptions.Add(_eventBusService.SubscribeRequest<EventBus.Events.Data.UnitSerializable, BRITEVEX.PetBook.API.Dto.AvailablePageServerIdsDto>("BRITEVEX.PetBook", "GetAvailablePageServerIds",
                (t, cancellationToken) => GetAvailablePageServerIds(t, cancellationToken)));

            _petBookPopupFactory.OnLoadedModuleResources += OnLoadedModuleResources;
            _petBookPopupFactory.OnPetBookPopupCreated += OnPetBookPopupCreated;
            _petBookPopupFactory.OnPetBookPopupClose += OnPetBookPopupClose;

            {
                // Collection failures show the error popup with the lobby flag set; chips failures
                // show it with the flag cleared.
                _petBookCollectionService.ErrorOnUpdateCollections += ShowErrorPopupAndGoToLobby;
                _petBookCollectionService.ErrorOnApplyCollectionItemAction += ShowErrorPopupAndGoToLobby;
                _petBookChipsService.ErrorOnUpdateChipsData += ShowErrorPopup;
            }

            // Readiness is announced last, after every handler is attached.
            _eventBusService.PublishSimple("BRITEVEX.PetBook", "BRITEVEX.PetBookInitialized");
        }

        protected override void OnStart()
        {
            Log.Info(LogCategory.Feature, "OnStart");
        }

        protected override void OnStop()
        {
            Log.Info(LogCategory.Feature, "OnStop");
        }

        protected override void OnDispose()
        {
            Log.Info(LogCategory.Feature, "OnDispose");

            // Removes exactly the handlers attached in OnInitialize. It then disposes and clears
            // the bus subscriptions, so a repeated dispose finds the list empty.
            _petBookPopupFactory.OnLoadedModuleResources -= OnLoadedModuleResources;
            _petBookPopupFactory.OnPetBookPopupCreated -= OnPetBookPopupCreated;
            _petBookPopupFactory.OnPetBookPopupClose -= OnPetBookPopupClose;

            {
                _petBookCollectionService.ErrorOnUpdateCollections -= ShowErrorPopupAndGoToLobby;
                _petBookCollectionService.ErrorOnApplyCollectionItemAction -= ShowErrorPopupAndGoToLobby;
                _petBookChipsService.ErrorOnUpdateChipsData -= ShowErrorPopup;
            }

            _subscriptions.DisposeAll();
            _subscriptions.Clear();
        }

        #endregion

        #region Rewards

        /// <summary>
        /// async void, so nothing can await it. It publishes Started, locks the bottom panel and
        /// cheat area, and forces a collection update. It unlocks the panels, stops if the update
        /// failed, and otherwise applies rewards in restore mode and publishes Finished.
        /// </summary>
        private async void RestorePageCompleteBonus(string str)
        {
            Log.Info(LogCategory.Feature, "RestorePageCompleteBonus");

            _eventBusService.PublishSimple("BRITEVEX.PetBook", "BRITEVEX.PetBookRestorePageCompleteBonusStarted");

            // The panels stay locked only during the collection update. They are unlocked before
            // the result is checked, so a failed update still unlocks them.
            _eventBusService.Publish("BRITEVEX.Machines:BottomPanel", "BottomPanelLockByManager", "PetBook");
            _eventBusService.Publish("BRITEVEX.Machines:BottomPanel", "CheatAreaLockByManager", "PetBook");

            // Starts as true, so without a collection service the update is skipped and rewards
            // are applied directly.
            var result = true;
            if (_petBookCollectionService != null)
            {
                result = await _petBookCollectionService.UpdateCollections(true);
            }

            _eventBusService.Publish("BRITEVEX.Machines:BottomPanel", "BottomPanelUnlockByManager", "PetBook");
            _eventBusService.Publish("BRITEVEX.Machines:BottomPanel", "CheatAreaUnLockByManager", "PetBook");

            // After a failed update, neither rewards nor the Finished event follow.
            if (!result)
            {
                return;
            }

            await ApplyAllRewards(true);
            _eventBusService.PublishSimple("BRITEVEX.PetBook", "BRITEVEX.PetBookRestorePageCompleteBonusFinished");
        }

        /// <summary>
        /// Each round asks components in order until one returns a task. It awaits that task and,
        /// if the reward was granted and the silent collection update succeeds, recurses for
        /// another round. Example: if A returns null and B returns a task giving true, B's reward
        /// applies, collections refresh and the next round starts again from A. The loop ends when
        /// every component returns null, a task gives false or the update fails.
        /// </summary>
        private async Task ApplyAllRewards(bool isRestoring = false)
        {
            Task<bool> rewardable = null;
            foreach(IRewardableBookComponent component in _rewardableBookComponents)
            {
                rewardable = component.TryApplyReward(isRestoring, StopToken);
                if(rewardable != null)
                {
                    break;
                }
            }

            // Without a collection service the loop stops after one reward, because no refresh
            // happens before a next round.
            if(rewardable != null && await rewardable)
            {
                if(_petBookCollectionService != null)
                {
                    if(await _petBookCollectionService.UpdateCollectionsSilent())
                    {
                        await ApplyAllRewards(isRestoring);
                    }
                }
            }
        }

        #endregion

        #region EventHandlers

        /// <summary>
        /// Refreshes chips data and collections; the collection update is not awaited, so the
        /// handler returns before it completes.
        /// </summary>
        private void LootBoxOpened()
        {
            Log.Info(LogCategory.Feature, "LootBoxOpened");

            _petBookChipsService?.UpdateDataFromChips(true);
            _petBookCollectionService?.UpdateCollectionsSilent();
        }

        private void OpenPetBookAndPetStore()
        {
            Log.Info(LogCategory.Feature, "OpenPetBookAndPetStore");

            // Opens the book with the first flag true and does not apply pending rewards first,
            // unlike OpenPetBook.
            _petBookPopupFactory.OpenPetBookInternal(true, null, null);
        }

        private void OpenPetBook()
        {
            Log.Info(LogCategory.Feature, "OpenPetBook");

            // The book opens only when ApplyAllRewards completes without suspending, for example
            // when every component returns null. If a reward is still being applied, the book is
            // not opened here.
            if (ApplyAllRewards(false).IsCompleted)
            {
                _petBookPopupFactory.OpenPetBookInternal(false, null, null);
            }
        }

        private void ShowInfoPages()
        {
            _petBookPopupFactory.ShowInfoPages();
        }

        /// <summary>
        /// Asks for the pet store over the bus and disables the open popup's store button;
        /// OnStoreClosed enables it again.
        /// </summary>
        private void ShowStore()
        {
            _eventBusService.PublishSimple("BRITEVEX.PetBook", "BRITEVEX.OpenPetStore");
            var petBook = _petBookPopupFactory.GetOpenedPetBookPopup();
            if(petBook != null)
            {
                petBook.DisableStoreButton();
            }
        }

        private void OnStoreClosed(bool successPurchase)
        {
            Log.Info(LogCategory.Feature, "OnStoreClosed");

            // Pages are refreshed only when rewards finished without suspending, while the store
            // button is re-enabled in either case.
            if (ApplyAllRewards(false).IsCompleted)
            {
                UpdatePagesData();
            }
            var petBook = _petBookPopupFactory.GetOpenedPetBookPopup();
            if(petBook != null)
            {
                petBook.EnableStoreButton();
            }
        }

        /// <summary>
        /// Does nothing when no popup is open.
        /// </summary>
        private void UpdatePagesData()
        {
            var petBook = _petBookPopupFactory.GetOpenedPetBookPopup();
            if(petBook != null)
            {
                _pagesController.UpdatePagesData(petBook);
            }
        }

        /// <summary>
        /// Wraps the pages controller's duplicates in a DuplicatesInfoDto and returns it as an
        /// already completed task.
        /// </summary>
        private Task<BRITEVEX.PetBook.Models.DuplicatesInfoDto> GetDuplicatesInfo(EventBus.Events.Data.UnitSerializable unit, System.Threading.CancellationTokenSource token)
        {
            var dto = new BRITEVEX.PetBook.Models.DuplicatesInfoDto();
            var duplicates = _pagesController.GetDuplicates();

            dto.Duplicates = duplicates;

            return Task.FromResult(dto);

        }

        /// <summary>
        /// Both id collections are copied into arrays at request time.
        /// </summary>
        private Task<BRITEVEX.PetBook.API.Dto.AvailablePageServerIdsDto> GetAvailablePageServerIds(EventBus.Events.Data.UnitSerializable unit, System.Threading.CancellationTokenSource token)
        {
            return Task.FromResult(new BRITEVEX.PetBook.API.Dto.AvailablePageServerIdsDto()
            {
                AvailablePageServerIds = _pagesController.GetEnabledPageServerIds().ToArray(),
                PageServerIds = _pagesController.GetServerIds().ToArray()
            });

        }

        #endregion
    }
}
