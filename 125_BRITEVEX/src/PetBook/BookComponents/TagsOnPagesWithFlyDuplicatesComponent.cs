/*
 * Tracks items bought in the in-game store while it is open. Once the store closes, it labels the
 * pet book pages with them and plays a fly animation on each page that received a duplicate. The
 * store-shown event starts a fresh record, each loot box purchase adds its items grouped by
 * collection set, and the store-closed event consumes the record. Collection updates set a flag
 * that skips the whole close handling while any collection set is completed.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.PetBook.Models;
using BRITEVEX.PetBook.Models.BookComponentConfigs;
using BRITEVEX.Shared.Coroutines;
using BRITEVEX.Shared.Slot.Run.Round;
using BRITEVEX.Shared.Subscription.Interface;
using BRITEVEX.Shared.Slot.Spin;
using BRITEVEX.Shared.Reels;
using BRITEVEX.Shared.Slot.Spin.Interface;
using SF.Common.Controllers.Infra;
using BRITEVEX.PetBook.Controllers;
using BRITEVEX.PetBook.View;
using Monosyne.Scene.V3;
using Monosyne.Widgets.CommonWidgets.Util;
using BRITEVEX.AutofacExtensions.Controllers;
using System.Linq;
using Monosyne.Ext;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.Collections.Api.Dto;
using BRITEVEX.PetBook.Contracts;
using EventBus;
using EventBus.Events.Data;
using EventBus.Serializable;
using Monosyne.Animations;
using BRITEVEX.Collections.Api;

namespace BRITEVEX.PetBook.BookComponents
{
    public class TagsOnPagesWithFlyDuplicatesComponent :
        BookComponentBase<TagsOnPagesWithFlyDuplicatesConfig>, IOptionalBookComponent
    {
        private readonly IPagesController _pagesController;
        private readonly IPetBookCollectionService _collectionService;
        private readonly IEventBusService _eventBusService;
        private readonly IPetBookPopupFactory _petBookPopupFactory;
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

        /// <summary>
        /// Maps a collection set name to the purchased items for that set, keeping one entry per
        /// item Id.
        /// </summary>
        private Dictionary<string, List<LootBoxItemDto>> _labelsData = new Dictionary<string, List<LootBoxItemDto>>();
        /// <summary>
        /// Recomputed on every collection update, so it reflects only the latest data.
        /// </summary>
        private bool _isAnyCollectionComplete = false;

        public TagsOnPagesWithFlyDuplicatesComponent(IPagesController pagesController, IEventBusService eventBusService,
            IPetBookPopupFactory petBookPopupFactory, IPetBookCollectionService collectionService)
        {
            _pagesController = pagesController;
            _eventBusService = eventBusService;
            _petBookPopupFactory = petBookPopupFactory;
            _collectionService = collectionService;
        }

        protected override void OnInitialize()
        {
            _subscriptions.Add(_eventBusService.SubscribeDeserializableData<UnitSerializable>(
                "BRITEVEX.InGameStore", "ShowInGameStoreDirectly",
                unit => { OnShowInGameStore(); }));

            _subscriptions.Add(_eventBusService.Subscribe<bool>("BRITEVEX.InGameStoreTopic",
                "BRITEVEX.InGameStoreClosed", OnStoreClosed));

            _subscriptions.Add(_eventBusService.SubscribeDeserializableData<LootBoxPurchasedDto>(
                "BRITEVEX.InGameStore", "LootBoxPurchasedItems",
                OnLootBoxPurchasedItems));

            _collectionService.OnDataUpdated += OnCollectionsDataUpdated;
        }

        private void OnShowInGameStore()
        {
            // A new dictionary is assigned rather than the old one cleared, so each store visit
            // starts with no recorded items.
            _labelsData = new Dictionary<string, List<LootBoxItemDto>>();
        }

        private void OnStoreClosed(bool successPurchase)
        {
            if (_isAnyCollectionComplete) return;

            // Started without awaiting, so the close handler returns while the animations run.
            ShowAnimationsAfterStoreClosed();
        }

        private async Task ShowAnimationsAfterStoreClosed()
        {
            var petBookPopup = _petBookPopupFactory.GetOpenedPetBookPopup();
            // Labels are applied before the popup check, so pages get them even when no pet book
            // popup is open.
            _pagesController.SetAdditionalLabels(_labelsData);
            if (petBookPopup == null) return;
            await StartFlyTwinkAnimations(_labelsData, petBookPopup);

            // The component may be disposed during the delay, so counters are animated only if
            // IsAlive still reports true.
            if (!this.IsAlive()) return;
            petBookPopup.AnimatePagesCounters();
        }

        private void OnLootBoxPurchasedItems(LootBoxPurchasedDto lootBoxPurchasedDto)
        {
            foreach (var lootBoxItem in lootBoxPurchasedDto.Contents)
            {
                if (!_labelsData.ContainsKey(lootBoxItem.CollectionSetName))
                {
                    _labelsData[lootBoxItem.CollectionSetName] = new List<LootBoxItemDto>();   
                }
                
                // A repeated Id replaces the earlier entry, and the newer one goes to the end:
                // buying items 1 and 2 in set S and then item 1 again leaves S as [2, 1].
                if (_labelsData[lootBoxItem.CollectionSetName].Any(o => o.Id == lootBoxItem.Id))
                {
                    var duplicatedItem = _labelsData[lootBoxItem.CollectionSetName].FirstOrDefault(o => o.Id == lootBoxItem.Id);
                    _labelsData[lootBoxItem.CollectionSetName].Remove(duplicatedItem);
                }
                
                _labelsData[lootBoxItem.CollectionSetName].Add(lootBoxItem);
            }
        }

        private async Task StartFlyTwinkAnimations(
            Dictionary<string, List<LootBoxItemDto>> labelsData,
            PetBookPopup petBookPopup)
        {
            foreach (var pageModel in _pagesController.GetPages())
            {
                // Pages are matched by PageItemsKey against the collection set name, and only sets
                // holding at least one duplicate item animate.
                if (!labelsData.ContainsKey(pageModel.PageItemsKey)) continue;
                if(!labelsData[pageModel.PageItemsKey].Any(o => o.IsDuplicate)) continue;

                // A page without a fly_finish node for its ArtId is skipped by the
                // null-conditional calls.
                var flyAnim = petBookPopup.BfSearch<ControlNode>($"fly_finish_{pageModel.ArtId}");
                flyAnim?.PostStateMachineEvent("default");
                flyAnim?.PostStateMachineEvent("fly_finish_anim");
            }
            // One delay follows all the posted animations, so they play together and the method
            // finishes after a single FlyDuration.
            await Task.Delay(Config.FlyDuration);
        }

        private void OnCollectionsDataUpdated(
            CollectionsSetDto[] segmentedCollectionsStates,
            bool immediately)
        {
            _isAnyCollectionComplete = false;
            foreach (var collectionSetDto in segmentedCollectionsStates)
            {
                // The first set with status COMPLETED is enough to set the flag.
                if (collectionSetDto.status == "COMPLETED")
                {
                    _isAnyCollectionComplete = true;
                    break;
                }
            }
        }

        protected override void OnDispose()
        {
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
            // The collection service event is detached separately because it is not among the
            // disposable subscriptions.
            _collectionService.OnDataUpdated -= OnCollectionsDataUpdated;
        }
    }
}
