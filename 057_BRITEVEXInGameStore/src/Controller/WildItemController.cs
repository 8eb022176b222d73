/*
 * Makes the extra loot box items that follow a gems offer, chosen by its outcome. A canceled offer
 * yields one missed item for a collection set picked at random from the box contents. A successful
 * or failed offer asks the "BRITEVEX.PetBook" topic for wild item rewards and yields one extra
 * item for the first reward. Any other status yields an empty list. A pending bus request sits in
 * _subscriptions while awaited so that disposing the controller also disposes it, and
 * SetStorePopup separately wires an apply button to close the popup once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Utils;
using EventBus;
using EventBus.Events.Data;
using EventBus.Extensions;
using EventBus.Subscriptions;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using BRITEVEX.InGameStore.Contracts;
using BRITEVEX.InGameStore.Model.GemsOffer;
using BRITEVEX.InGameStore.View;
using XLog;

namespace BRITEVEX.InGameStore.Controller {
    public class WildItemController : ControllerBase {
        private readonly XLog.Logger Log = LogManager.Default.GetLogger(nameof(WildItemController));

        private readonly IEventBusService _eventBusService;
        /// <summary>
        /// One instance serves every call, so repeated picks come from one random sequence.
        /// </summary>
        private readonly Random _random;
        /// <summary>
        /// Holds only bus requests that are still pending; each is removed once its await ends.
        /// </summary>
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

        public WildItemController(IEventBusService eventBusService) {
            _eventBusService = eventBusService;
            _random = new Random();
        }

        protected override void OnInitialize() {
        }

        protected override void OnStart() {
        }

        protected override void OnStop() {
        }

        protected override void OnDispose() {
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
        }

        /// <summary>
        /// Both branches return lists built by this class with Id -1 and IsExtra set; callers get
        /// at most one item.
        /// </summary>
        public async Task<List<LootBoxItemDto>> GetWildPuzzles(LootBoxContentDto lootBoxContentDto, GemsOfferStatus upgradeStatus) {
            if (upgradeStatus == GemsOfferStatus.PlayerCanceledOffer) {
                return await CreateMissedLootBoxItemDto(lootBoxContentDto);
            }

            if (upgradeStatus is GemsOfferStatus.Successful or GemsOfferStatus.Failed) {
                return await GetWildPuzzlesFromPetBook();
            }
            
            return new List<LootBoxItemDto>();
        }
        
        /// <summary>
        /// Any exception, including a null Rewards list or a failed request, is logged, and the
        /// list built so far is returned. An empty reward list gives an empty result, and only the
        /// first reward is used.
        /// </summary>
        private async Task<List<LootBoxItemDto>> GetWildPuzzlesFromPetBook()
        {
            List<LootBoxItemDto> lootBoxItemDtos = new List<LootBoxItemDto>();
            try
            {
                var request = _eventBusService.PublishRequest<WildItemRewardsDto>("BRITEVEX.PetBook", "GetWildItemRewards");
                _subscriptions.Add(request);

                WildItemRewardsDto wildItemRewardsDto;
                try
                {
                    wildItemRewardsDto = await request.Task;
                }
                finally
                {
                    // Removed in finally so the list does not grow with finished requests, whether
                    // the await succeeded or threw.
                    _subscriptions.Remove(request);
                }
                // The result is read only when the request reports completion; otherwise the empty
                // list is returned.
                if (request.IsCompleted) {
                    var reward = wildItemRewardsDto.Rewards.FirstOrDefault();
                    if (reward != null)
                    {
                        lootBoxItemDtos.Add(CreateExtraLootBoxItemDto(-1, reward.CollectionSetName));
                    }
                }
            }
            catch (Exception e)
            {
                Log.Error(LogCategory.Feature, "Can not get wild puzzles", e);
            }
            
            return await Task.FromResult(lootBoxItemDtos);
        }

        private async Task<List<LootBoxItemDto>> CreateMissedLootBoxItemDto(LootBoxContentDto lootBoxContentDto) {
            // Contents must not be null; a null array throws here and is not caught. An empty
            // array gives an empty list.
            if (lootBoxContentDto.Contents.Length == 0) {
                Log.Error(LogCategory.Feature, "Can not create missed LootBox Item.");
                return await Task.FromResult(new List<LootBoxItemDto>());
            }

            // Set names are kept once each in first-seen order, so every set is equally likely
            // however many items it has. For example, contents A, B, A give [A, B] and Next(2)
            // picks index 0 or 1.
            List<string> matched = new List<string>();
            foreach (var content in lootBoxContentDto.Contents) {
                if (!matched.Contains(content.CollectionSetName)) {
                    matched.Add(content.CollectionSetName);
                }
            }

            var collectionSetName = matched[_random.Next(matched.Count)];
            // Calls the static (int, string) overload, not this method again.
            var itemDto = CreateMissedLootBoxItemDto(-1, collectionSetName);

            return await Task.FromResult(new List<LootBoxItemDto> { itemDto });
        }
        
        private static LootBoxItemDto CreateExtraLootBoxItemDto(int id, string pageName) {
            return CreateLootBoxItemDto(id, pageName, false);
        }

        private static LootBoxItemDto CreateMissedLootBoxItemDto(int id, string pageName) {
            return CreateLootBoxItemDto(id, pageName, true);
        }

        /// <summary>
        /// Both the extra and the missed flavour set IsExtra; only IsMissed tells them apart.
        /// </summary>
        private static LootBoxItemDto CreateLootBoxItemDto(int id, string pageName, bool isMissed) {
            return new LootBoxItemDto {
                Id = id,
                IsExtra = true,
                IsMissed = isMissed,
                CollectionSetName = pageName
            };
        }

        /// <summary>
        /// Does nothing when the scene has no "btn_apply" button.
        /// </summary>
        public void SetStorePopup(StorePopupBase storePopupBase) {
            var buttonApply = storePopupBase.Scene.FindById<ButtonNode>("btn_apply");
            if (buttonApply != null)
            {
                // Declared as null first so the lambda can refer to itself and unhook itself. A
                // second click then does nothing, and the button no longer holds the delegate.
                Action onApplyClicked = null;
                onApplyClicked = () =>
                {
                    buttonApply.Clicked -= onApplyClicked;
                    storePopupBase.DoClose(Unit.Nothing);
                };
                buttonApply.Clicked += onApplyClicked;
            }
        }
    }
}
