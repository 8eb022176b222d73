/*
 * Wraps the loot box service on the event bus and derives the extra items shown next to an opened
 * box. GetLootBox asks for the boxes of the feature id set by WithData and returns the first one.
 * GetLootBoxGuid reuses a restored purchase when one is given, and OpenLootBox opens a box by its
 * guid. From the opened contents, GetPlusFreeSpinLootBoxItems picks duplicates that would complete
 * an album page. GetAdditionalLootBoxItems creates "missed" placeholder items when the gems offer
 * was cancelled. Pending requests are held in _subscriptions so disposal releases them, and all
 * random picks share one Random instance.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using EventBus;
using EventBus.Events.Data;
using EventBus.Extensions;
using Monosyne.Ext;
using PaymentPageTemplate.API.Model;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.UI;
using BRITEVEX.InGameStore.Api.EventBus.PetStore;
using BRITEVEX.InGameStore.Contracts;
using BRITEVEX.InGameStore.Model;
using BRITEVEX.InGameStore.Model.GemsOffer;
using BRITEVEX.InGameStore.View;
using BRITEVEX.Payments;
using BRITEVEX.Payments.API;
using XLog;

namespace BRITEVEX.InGameStore.Controller
{
    public class InGameLootBoxController : ControllerBase
    {
        private readonly IEventBusService _eventBusService;
        private readonly XLog.Logger Log = LogManager.Default.GetLogger(nameof(InGameLootBoxController));

        private string _featureId;
        /// <summary>
        /// One Random per controller, so repeated picks in quick succession do not reuse the same
        /// time-based seed.
        /// </summary>
        private readonly Random _random;

        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

        public InGameLootBoxController(IEventBusService eventBusService)
        {
            _eventBusService = eventBusService;
            _random = new Random();
        }

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
        }

        public void WithData(string featureId)
        {
            _featureId = featureId;
        }

        /// <summary>
        /// A restored purchase is reused without any request. Otherwise the guid comes from the
        /// first available box, and the result is null when no box could be fetched.
        /// </summary>
        public async Task<string> GetLootBoxGuid(LootBoxInfoDto restorePurchaseLootBox)
        {
            if (restorePurchaseLootBox != null)
            {
                return restorePurchaseLootBox.Guid;
            }

            var lootBoxData = await GetLootBox();
            if (lootBoxData == null)
            {
                return null;
            }

            return lootBoxData.Guid;
        }

        /// <summary>
        /// Returns null when the feature id is empty, when the request throws or is cancelled, when
        /// no response arrives, or when the box list is empty. Otherwise it returns the first box
        /// only.
        /// </summary>
        public async Task<LootBoxInfoDto> GetLootBox()
        {
            if (string.IsNullOrEmpty(_featureId))
            {
                Log.Error(LogCategory.Feature, "Incorrect LootBox featureId.", null);
                return null;
            }

            var requestArgs = new LootBoxesInfoRequestArgsDto
            {
                FeatureId = _featureId
            };

            var request = _eventBusService.PublishRequest<LootBoxesInfoDto>(
                "BRITEVEX.LootBox", "GetLootBoxesInfo", requestArgs);

            _subscriptions.Add(request);

            LootBoxesInfoDto lootBoxesInfoDto = null;

            try
            {
                lootBoxesInfoDto = await request.Task;
            }
            catch (Exception e)
            {
                Log.Error(LogCategory.Feature, "Exception on get LootBoxes list.", e);
            }

            // A cancelled request and a missing response end the same way, with an error log and
            // null.
            if (request.IsCanceled || lootBoxesInfoDto == null)
            {
                Log.Error(LogCategory.Feature, "Can not get LootBoxes list.", null);
                return null;
            }

            if (lootBoxesInfoDto.BoxesInfo.Length < 1)
            {
                return null;
            }

            return lootBoxesInfoDto.BoxesInfo[0];
        }

        /// <summary>
        /// Returns null without sending anything once the controller has been disposed. It also
        /// returns null if opening throws, after logging the exception.
        /// </summary>
        public async Task<LootBoxContentDto> OpenLootBox(string lootBoxGuid)
        {
            if (!IsControllerAlive)
            {
                return null;
            }

            var lootBoxInfoDto = new LootBoxInfoDto
            {
                Guid = lootBoxGuid
            };

            LootBoxContentDto lootBoxContentDto = null;

            var request = _eventBusService.PublishRequest<LootBoxContentDto>(
                "BRITEVEX.LootBox", "OpenLootBox", lootBoxInfoDto);

            _subscriptions.Add(request);

            try
            {
                lootBoxContentDto = await request.Task;
            }
            catch (Exception e)
            {
                Log.Error(LogCategory.Feature, "Exception on LootBox opening.", e);
            }
            finally
            {
                // Removes the handle whether the request succeeded or failed, so completed open
                // requests do not build up in the list.
                _subscriptions.Remove(request);
            }

            return lootBoxContentDto;
        }

        /// <summary>
        /// Groups the opened duplicates by page and offers one random duplicate for each page they
        /// could complete. A page qualifies when progress plus its duplicate count reaches the page
        /// size and it has at least one duplicate. For example, size 8, progress 6 and 2 duplicates
        /// gives 8 &gt;= 8, so one of the two is picked.
        /// </summary>
        public List<LootBoxItemDto> GetPlusFreeSpinLootBoxItems(DuplicatesInfoDto duplicatesInfoDto,
            LootBoxContentDto lootBoxContentDto, IPageablePopup pageablePopup)
        {
            var lootBoxDuplicatesByPageName = new Dictionary<string, List<LootBoxItemDto>>();

            //Get duplicates item info.
            foreach (var itemDto in lootBoxContentDto.Contents)
            {
                var pageName = pageablePopup.GetPageName(itemDto.CollectionSetName);
                // Every page in the contents gets an entry, even with no duplicates; those pages
                // are skipped later by the Count > 0 check.
                if (!lootBoxDuplicatesByPageName.ContainsKey(pageName))
                {
                    lootBoxDuplicatesByPageName.Add(pageName, new List<LootBoxItemDto>());
                }

                if (!itemDto.IsDuplicate)
                {
                    continue;
                }

                lootBoxDuplicatesByPageName[pageName].Add(itemDto);
            }

            var albumsContentInfo = new Dictionary<string, DuplicateInfoDto>();

            foreach (var duplicateInfoDto in duplicatesInfoDto.Duplicates)
            {
                // Dictionary.Add throws if two entries share a PageId.
                albumsContentInfo.Add(duplicateInfoDto.PageId, duplicateInfoDto);
            }

            var availableItems = new List<LootBoxItemDto>();
            foreach (var pageName in lootBoxDuplicatesByPageName.Keys)
            {
                var duplicates = lootBoxDuplicatesByPageName[pageName];
                // The indexer throws KeyNotFoundException if a page from the box contents has no
                // entry in duplicatesInfoDto.
                var duplicateInfo = albumsContentInfo[pageName];

                if (duplicateInfo.Progress + duplicates.Count >= duplicateInfo.Size &&
                    duplicates.Count > 0)
                {
                    var item = duplicates[_random.Next(duplicates.Count)];
                    availableItems.Add(item);
                }
            }

            return availableItems;
        }

        /// <summary>
        /// Only PlayerCanceledOffer yields extra items; every other status returns an empty list.
        /// </summary>
        public List<LootBoxItemDto> GetAdditionalLootBoxItems(GemsOfferStatus upgradeStatus,
            LootBoxContentDto lootBoxContentDto)
        {
            var additionalLootBoxesContent = new List<LootBoxItemDto>();
            if (upgradeStatus == GemsOfferStatus.PlayerCanceledOffer)
            {
                var missedLootBoxItems = GetMissedLootBoxItems(lootBoxContentDto);
                additionalLootBoxesContent.AddRange(missedLootBoxItems);
            }

            return additionalLootBoxesContent;
        }

        /// <summary>
        /// Marks the placeholder as both extra and missed, so it can be told apart from items that
        /// were actually received.
        /// </summary>
        private static LootBoxItemDto CreateMissedLootBoxItemDto(int id, string pageName)
        {
            return new LootBoxItemDto
            {
                Id = id,
                IsExtra = true,
                IsMissed = true,
                CollectionSetName = pageName
            };
        }

        /// <summary>
        /// Builds one random missed regular item and one random missed duplicate. Candidates are
        /// ids 0–5 and 6–7 on each candidate page, minus ids already in the box on that page. This
        /// needs at least one content item, because index 0 supplies the page-name prefix. It also
        /// needs each pool to be non-empty: Random.Next(0) returns 0, and indexing an empty list
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        private List<LootBoxItemDto> GetMissedLootBoxItems(LootBoxContentDto lootBoxContentDto)
        {
            var availablePagesIds = new[] {"4"};
            var allItemsIds = new List<int> {0, 1, 2, 3, 4, 5};
            var duplicatesIds = new List<int> {6, 7};

            var anyPageName = lootBoxContentDto.Contents[0].CollectionSetName;

            var availablePagesNames = GetAllAvailablePageNames(lootBoxContentDto, availablePagesIds, anyPageName);
            var itemsByIds = GetAvailableItemsIds(availablePagesNames, allItemsIds, lootBoxContentDto);
            var duplicatesByIds = GetAvailableItemsIds(availablePagesNames, duplicatesIds, lootBoxContentDto);

            var availableItemsDtos = CreateAvailableLootBoxItemsDtos(availablePagesNames, itemsByIds);
            var duplicatesDtos = CreateAvailableLootBoxItemsDtos(availablePagesNames, duplicatesByIds);

            var missedItem = availableItemsDtos[_random.Next(availableItemsDtos.Count)];
            var missedDuplicate = duplicatesDtos[_random.Next(duplicatesDtos.Count)];
            var missedLootBoxItems = new List<LootBoxItemDto>
            {
                {missedItem},
                {missedDuplicate}
            };

            return missedLootBoxItems;
        }

        /// <summary>
        /// Flattens the per-page id lists into placeholder DTOs in page order, then id order.
        /// </summary>
        private List<LootBoxItemDto> CreateAvailableLootBoxItemsDtos(List<string> availablePagesNames,
            Dictionary<string, List<int>> itemsIds)
        {
            var availableLootBoxItemsDtos = new List<LootBoxItemDto>();
            for (var iAvailableLootBoxPageName = 0;
                iAvailableLootBoxPageName < availablePagesNames.Count;
                iAvailableLootBoxPageName++)
            {
                var availableLootBoxPageName = availablePagesNames[iAvailableLootBoxPageName];

                for (var iItemId = 0;
                    iItemId < itemsIds[availableLootBoxPageName].Count;
                    iItemId++)
                {
                    var missedLootBoxItemDto =
                        CreateMissedLootBoxItemDto(itemsIds[availableLootBoxPageName][iItemId],
                            availableLootBoxPageName);

                    availableLootBoxItemsDtos.Add(missedLootBoxItemDto);
                }
            }

            return availableLootBoxItemsDtos;
        }

        /// <summary>
        /// Each page gets its own copy of the id list, so a removal on one page does not affect the
        /// others. The indexer on content pages is safe because GetAllAvailablePageNames includes
        /// every content page.
        /// </summary>
        private Dictionary<string, List<int>> GetAvailableItemsIds(List<string> availablePagesNames,
            List<int> allItemsIds, LootBoxContentDto lootBoxContentDto)
        {
            var itemsIdsByPageName = new Dictionary<string, List<int>>();

            for (var iPage = 0; iPage < availablePagesNames.Count; iPage++)
            {
                var pageName = availablePagesNames[iPage];
                itemsIdsByPageName.Add(pageName, new List<int>(allItemsIds));
            }

            for (var iItem = 0; iItem < lootBoxContentDto.Contents.Length; iItem++)
            {
                var itemDto = lootBoxContentDto.Contents[iItem];
                if (itemsIdsByPageName[itemDto.CollectionSetName].Contains(itemDto.Id))
                {
                    itemsIdsByPageName[itemDto.CollectionSetName].Remove(itemDto.Id);
                }
            }

            return itemsIdsByPageName;
        }

        /// <summary>
        /// The prefix is everything up to and including the last underscore. For example, "set_2"
        /// gives "set_", which adds "set_4" and then "set_2" from the contents. If the only page is
        /// "set_4", then "set_1" is added so there are at least two pages. A name without an
        /// underscore gives an empty prefix, producing "4" and "1".
        /// </summary>
        private List<string> GetAllAvailablePageNames(LootBoxContentDto lootBoxContentDto, string[] availablePagesIds,
            string anyPageName)
        {
            var availablePageNames = new List<string>();
            var indexOfUnderscore = anyPageName.LastIndexOf('_');
            var pageNamePrefix = anyPageName.Substring(0, indexOfUnderscore + 1);
            for (var iPageId = 0; iPageId < availablePagesIds.Length; iPageId++)
            {
                availablePageNames.Add(pageNamePrefix + availablePagesIds[iPageId]);
            }

            for (var iItem = 0; iItem < lootBoxContentDto.Contents.Length; iItem++)
            {
                var itemDto = lootBoxContentDto.Contents[iItem];
                if (!availablePageNames.Contains(itemDto.CollectionSetName))
                {
                    availablePageNames.Add(itemDto.CollectionSetName);
                }
            }

            if (availablePageNames.Count < 2)
            {
                availablePageNames.Add(pageNamePrefix + "1");
            }

            return availablePageNames;
        }
    }
}
