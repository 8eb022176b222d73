/*
 * Turns a gifted loot box into a book reward. When the book is open and a gift event has arrived
 * on the bus, it opens the gifted collection's page, keeps the popup's buttons disabled for a
 * configured delay and then requests the in-game store. Gift events set a pending flag and a
 * collection name. Collection updates record whether any set is completed, and a completed set
 * blocks the reward. Subscriptions are made in OnInitialize and released in OnDispose.
 */
namespace BRITEVEX.PetBook.BookComponents
{
    using BRITEVEX.Collections.Api.Dto;
    using SF.Common.Logging;
    using XLog;
    using EventBus;
    using EventBus.Events.Data;
    using Linq.Extras;
    using Monosyne.Ext;
    using BRITEVEX.AutofacExtensions.Controllers;
    using BRITEVEX.PetBook.Controllers;
    using BRITEVEX.PetBook.Contracts;
    using BRITEVEX.PetBook.Models;
    using BRITEVEX.PetBook.Models.BookComponentConfigs;
    using BRITEVEX.PetBook.View;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net.Sockets;
    using System.Threading;
    using System.Threading.Tasks;
    using SF.Common.Controllers.Infra;
    using JetBrains.Annotations;
    using BRITEVEX.PetBook.Common;

    public class SlotoHeroesBoxRewardComponent :
        BookComponentBase<SlotoHeroesBoxRewardConfig>,
        IRewardableBookComponent
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SlotoHeroesBoxRewardComponent));

        private readonly IEventBusService _eventBusService;
        private readonly IPetBookCollectionService _collectionService;
        private readonly IPetBookPopupFactory _petBookPopupFactory;
        private readonly IPagesController _pagesController;

        /// <summary>
        /// True when the latest OnDataUpdated batch contained any set with status COMPLETED.
        /// </summary>
        private bool _isAnyCollectionComplete;
        /// <summary>
        /// Pending gift flag; set by the bus event and cleared as soon as ApplyFreeLootBox starts.
        /// </summary>
        private bool _hasFreeLootBox;
        /// <summary>
        /// Collection named in the latest gift, used to find the page to open.
        /// </summary>
        private string _giftedLootBoxCollectionName;

        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

        public SlotoHeroesBoxRewardComponent(IEventBusService eventBusService
                                            , IPetBookCollectionService collectionService
                                            , IPetBookPopupFactory petBookPopupFactory
                                            , IPagesController pagesController
            )
        {
            _eventBusService = eventBusService;
            _collectionService = collectionService;
            _petBookPopupFactory = petBookPopupFactory;
            _pagesController = pagesController;
        }

        protected override void OnInitialize()
        {
            _subscriptions.Add(_eventBusService.SubscribeDeserializableData<EvteriaHeroesLootBoxGiftedDto>(
                "BRITEVEX.SlotoHeroes"
                , "LootBoxCreated"
                , OnLootBoxGifted));

            _collectionService.OnDataUpdated += OnCollectionsDataUpdated;
        }

        /// <summary>
        /// Returns null instead of a task when a completed collection exists or no gift is pending.
        /// </summary>
        public Task<bool> TryApplyReward(bool isRestoring, CancellationToken cancellationToken)
        {
            if (_isAnyCollectionComplete || !_hasFreeLootBox) {
                return null;
            }

            return ApplyFreeLootBox();
        }

        private async Task<bool> ApplyFreeLootBox()
        {
            // Cleared first, so a gift is consumed once even if no popup is open or the page
            // cannot be opened.
            _hasFreeLootBox = false;
            var petBookPopup = _petBookPopupFactory.GetOpenedPetBookPopup();
            if (petBookPopup == null) {
                return false;
            }
            // With no collection name the page is null, and the reward goes on from the current
            // page. A page that exists but cannot be opened ends the reward with false.
            var targetPage = GetPage(_giftedLootBoxCollectionName);
            if(targetPage != null && !petBookPopup.OpenPage(targetPage))
            {
                Log.Error(LogCategory.Feature, "Can not find target page");
                return false;
            }
            // The close, page and store buttons stay disabled for Config.DelayBeforeShopOpening
            // and are enabled again before the store is requested.
            petBookPopup.DisableCloseButton();
            petBookPopup.DisableButtons();
            petBookPopup.ForceDisableStoreButton();
            await Task.Delay(Config.DelayBeforeShopOpening);
            // Stops if the component was disposed during the delay.
            if (!this.IsAlive()) {
                return false;
            }

            petBookPopup.EnableCloseButton();
            petBookPopup.EnableButtons();
            petBookPopup.ForceEnableStoreButton();
            // The store is requested through the bus with an empty payload.
            _eventBusService.SerializeAndPublish(
                "BRITEVEX.InGameStore"
                , "ShowInGameStoreDirectly"
                , UnitSerializable.Nothing);
            return true;
        }

        private void OnCollectionsDataUpdated(CollectionsSetDto[] segmentedCollectionsStates, bool immediately)
        {
            // Reset on every update, so the flag reflects only the latest batch. Example: statuses
            // IN_PROGRESS then COMPLETED set it to true; a later batch with no COMPLETED set
            // clears it.
            _isAnyCollectionComplete = false;
            foreach (var collectionsSetDto in segmentedCollectionsStates) {
                if (collectionsSetDto.status == "COMPLETED") {
                    _isAnyCollectionComplete = true;
                    break;
                }
            }
        }

        private void OnLootBoxGifted(EvteriaHeroesLootBoxGiftedDto dto)
        {
            _hasFreeLootBox = true;
            // A later gift replaces the earlier collection name, since only one pending gift is
            // tracked.
            _giftedLootBoxCollectionName = dto.Collection;
        }

        private PageModel GetPage(string collectionName)
        {
            if (_giftedLootBoxCollectionName.IsNullOrEmpty())
            {
                return null;
            }

            // Returns the first page whose PageItemsKey equals the name, or null when none
            // matches.
            return _pagesController.GetPages().FirstOrDefault(pageModel => pageModel.PageItemsKey == collectionName);
        }

        protected override void OnDispose()
        {
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
            _collectionService.OnDataUpdated -= OnCollectionsDataUpdated;
        }
    }
}
