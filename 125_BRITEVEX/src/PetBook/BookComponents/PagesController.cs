/*
 * Owns the list of page models and keeps them in step with two data sources. SetConfig builds the
 * pages from config, registers each page's items key with the collection service and its free-spin
 * and duplicate keys with the chips service, then subscribes to both; until it runs the page list
 * is empty. Collection updates fill items, enable or disable pages and then raise
 * PagesDataUpdated, while chips updates set free-spin counts and duplicate meters without raising
 * it. The other public methods are queries or setters that find pages by items key, guid or server
 * id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Chips.Api.Model;
using SF.Common.Logging;
using BRITEVEX.Collections.Api.Dto;
using XLog;
using SF.Common.Controllers.Infra;
using BRITEVEX.PetBook.API.Dto;
using BRITEVEX.PetBook.Contracts;
using BRITEVEX.PetBook.Controllers;
using BRITEVEX.PetBook.Models;
using BRITEVEX.PetBook.Models.BookComponentConfigs;
using BRITEVEX.PetBook.View;

namespace BRITEVEX.PetBook.BookComponents
{
	public class PagesController : BookComponentBase<PagesConfig>, IPagesController
	{
		private static readonly Logger Log = LogManager.Default.GetLogger(nameof(PagesController));

		private readonly IPetBookCollectionService _collectionService;
		private readonly IPetBookChipsService _chipsService;

		private int _currentPageIndex;
		private List<PageModel> _pages = new List<PageModel>();
		/// <summary>
		/// Starts as true and is overwritten from config in CreatePageModels; it gates
		/// UpdatePagesData.
		/// </summary>
		private bool _isNeedToUpdatePagesOnStoreClose = true;
		
		public PagesController(IPetBookCollectionService collectionService, IPetBookChipsService chipsService)
		{
			_collectionService = collectionService;
			_chipsService = chipsService;
		}

		public override void SetConfig(PagesConfig config)
		{
			base.SetConfig(config);
			// The pages must be built first, because GetCollectionKeys and GetChipsKeys read
			// _pages.
			_pages = CreatePageModels(config);

			var collectionKeys = GetCollectionKeys();
			
			// A missing service only logs a warning; the pages stay usable but get no data from
			// that source.
			if (_collectionService != null)
			{
				foreach (var collectionKey in collectionKeys)
				{
					_collectionService.AddCollectionKey(collectionKey);
				}
				_collectionService.OnDataUpdated += CollectionsDataUpdated;
			}
			else
			{
				Log.Warn(LogCategory.Feature, "Need IPetBookCollectionService");
			}

			var chipsKeys = GetChipsKeys();

			if (_chipsService != null)
			{
				_chipsService.PrepareChipsKeys(chipsKeys.ToArray());
				_chipsService.OnGetChipsRawData += ChipsDataUpdated;
			}
			else
			{
				Log.Warn(LogCategory.Feature, "Need IPetBookChipsService");
			}
		}

		protected override void OnDispose()
		{
			_pages.Clear();
			if (_collectionService != null)
			{
				_collectionService.OnDataUpdated -= CollectionsDataUpdated;
			}

			if (_chipsService != null)
			{
				_chipsService.OnGetChipsRawData -= ChipsDataUpdated;
			}
		}

		private void CollectionsDataUpdated(CollectionsSetDto[] segmentedCollectionsStates, bool immediately)
		{
			Log.Info(LogCategory.Feature, "Update Collections data.");

			if (segmentedCollectionsStates == null)
			{
				Log.Warn(LogCategory.Feature, "Incorrect collections data.");
				return;
			}

			// Dictionary.Add throws on a repeated key, so every page needs a distinct
			// PageItemsKey.
			var pageModelDict = new Dictionary<string, PageModel>();
			foreach (var pageModel in _pages)
			{
				pageModelDict.Add(pageModel.PageItemsKey, pageModel);
			}

			// Every page starts on this list, each matching set removes its page, and whatever is
			// left is disabled. Example: for pages A, B and C and sets A and X, A is updated and
			// enabled, X is logged and skipped, and B and C are disabled.
			var notUpdatePages = pageModelDict.Keys.ToList();

			foreach (var setData in segmentedCollectionsStates)
			{
				var key = setData.name;
				if (!pageModelDict.ContainsKey(key))
				{
					Log.Info(LogCategory.Feature, "Can not find page " + key + ".");
					continue;
				}

				var pageModel = pageModelDict[key];
				
				pageModel.UpdateItems(setData, immediately);
				pageModel.Enable();
				
				notUpdatePages.Remove(key);
			}

			foreach (var key in notUpdatePages)
			{
				if (pageModelDict.ContainsKey(key))
				{
					pageModelDict[key].Disable();
				}
			}

			PagesDataUpdated?.Invoke();
		}

		private void ChipsDataUpdated(ChipsRawDataDto chipsRawDataDto, bool applyLater)
		{
			Log.Info(LogCategory.Feature, "Update Chips data.");

			// Only keys present in the data are applied, so a page whose free-spin or duplicate
			// key is absent keeps its previous value; PetBookChipsService raises this event only
			// when Data is non-null.
			foreach (var page in _pages)
			{
				if (chipsRawDataDto.Data.ContainsKey(page.FreeSpinKey))
				{
					page.SetFreeSpinsCount(chipsRawDataDto.Data[page.FreeSpinKey], applyLater);
				}

				if (chipsRawDataDto.Data.ContainsKey(page.DuplicateCountKey))
				{
					page.SetDuplicateMeter(chipsRawDataDto.Data[page.DuplicateCountKey], applyLater);
				}
			}
		}
		
		/// <summary>
		/// Animates the counters only when a popup is open and the config allows updates on store
		/// close.
		/// </summary>
		public void UpdatePagesData(PetBookPopup openedPetBookPopup)
		{
			if (openedPetBookPopup != null && _isNeedToUpdatePagesOnStoreClose)
			{
				openedPetBookPopup.AnimatePagesCounters();
			}
		}

		private List<PageModel> CreatePageModels(PagesConfig config)
		{
			Log.Info(LogCategory.Feature, "Create Pages.");

			var result = new List<PageModel>();
			// A single StoredRewardBuilder is shared by all pages built here.
			var storedRewardBuilder = new StoredRewardBuilder();

			// One page per index up to MaxPageCount, so ServerPageIds needs at least that many
			// entries. The guid is the index as text, each key is its format string applied to the
			// server id, and only the first MinPageCount pages start enabled. Example: with
			// MaxPageCount 3 and MinPageCount 1, the guids are "0", "1" and "2", and only "0" is
			// enabled.
			for (var i = 0; i < config.MaxPageCount; i++)
			{
				var serverId = config.ServerPageIds[i];
				var pageGuid = i.ToString();
				var freeSpinKey = string.Format(config.FreeSpinCountKeyFormat, serverId);
				var duplicateKey = string.Format(config.DuplicateCountKeyFormat, serverId);
				var pageItemsKey = string.Format(config.PageItemsKeyFormat, serverId);
				var isEnabled = i < config.MinPageCount;
				var itemsPerPageCount = config.ItemsPerPageCount;
				var pageModel = new PageModel(serverId, pageGuid, freeSpinKey, duplicateKey, pageItemsKey,
					itemsPerPageCount, isEnabled, storedRewardBuilder);

				result.Add(pageModel);
			}
			
			_isNeedToUpdatePagesOnStoreClose = config.IsNeedToUpdatePagesOnStoreClose;

			return result;
		}

		public event Action PagesDataUpdated;

		public List<PageModel> GetPages()
		{
			// Returns a new list, so callers cannot add or remove pages, but they get the same
			// page model objects.
			return new List<PageModel>(_pages);
		}

		/// <summary>
		/// Entries whose PageId matches no page are skipped.
		/// </summary>
		public void SetPageCompleteCount(PageCompleteCountDto[] pageCompleteCount)
		{
			foreach (var completeCount in pageCompleteCount)
			{
				var pageModel = GetPageByCompleteCountDto(completeCount);

				if (pageModel != null)
				{
					pageModel.SetCompleteCount(completeCount.Count);
				}
			}
		}

		public void AddNewCompleteCount(PageCompleteCountDto completeCountDto)
		{
			var pageModel = GetPageByCompleteCountDto(completeCountDto);
			if (pageModel != null)
			{
				pageModel.UpdateCompleteCount(completeCountDto.Count);
			}
		}

		/// <summary>
		/// Matches PageId against PageItemsKey, not against the server id, and takes the first
		/// match.
		/// </summary>
		private PageModel GetPageByCompleteCountDto(PageCompleteCountDto completeCountDto)
		{
			return _pages.FirstOrDefault(a => a.PageItemsKey == completeCountDto.PageId);
		}

		public List<string> GetCollectionKeys()
		{
			var result = new List<string>();
			foreach (var page in _pages)
			{
				result.Add(page.PageItemsKey);
			}

			return result;
		}

		public int GetMinPagesCount()
		{
			return Config.MinPageCount;
		}

		public int GetEnabledPagesCount()
		{
			var count = 0;
			foreach (var page in _pages)
			{
				if (page.IsEnabled)
				{
					count++;
				}
			}

			return count;
		}

		public int CurrentPageIndex
		{
			get { return _currentPageIndex; }
			set { _currentPageIndex = value; }
		}

		public List<string> GetEnabledPageServerIds()
		{
			var guidList = new List<string>();
			foreach (var page in _pages)
			{
				if (page.IsEnabled)
				{
					guidList.Add(page.ServerId);
				}
			}

			return guidList;
		}

		/// <summary>
		/// Returns the index-string guids of completed pages in page order;
		/// BonusStarterOnPageCompleteController looks them up again through GetPageByGuid.
		/// </summary>
		public List<string> GetCompletedPagesGuids()
		{
			var guidList = new List<string>();
			foreach (var page in _pages)
			{
				if (page.IsCompleted)
				{
					guidList.Add(page.PageGuid);
				}
			}

			return guidList;
		}

		/// <summary>
		/// Null or empty keys are left out, so a page can contribute zero, one or two chips keys.
		/// </summary>
		public List<string> GetChipsKeys()
		{
			var keys = new List<string>();
			foreach (var page in _pages)
			{
				if (!string.IsNullOrEmpty(page.FreeSpinKey))
				{
					keys.Add(page.FreeSpinKey);
				}

				if (!string.IsNullOrEmpty(page.DuplicateCountKey))
				{
					keys.Add(page.DuplicateCountKey);
				}
			}

			return keys;
		}

		public List<string> GetServerIds()
		{
			return _pages.Select(a => a.ServerId).ToList();
		}

		public PageModel GetPageByGuid(string guid)
		{
			foreach (var pageModel in _pages)
			{
				if (pageModel.PageGuid == guid)
				{
					return pageModel;
				}
			}

			return null;
		}

		public List<DuplicateInfoDto> GetDuplicates()
		{
			var duplicates = new List<DuplicateInfoDto>();
			foreach (var pageModel in _pages)
			{
				var duplicate = new DuplicateInfoDto
				{
					PageId = pageModel.ServerId,
					Progress = pageModel.DuplicatesMeterProgress,
					Size = pageModel.DuplicatesMeterSize
				};

				duplicates.Add(duplicate);
			}

			return duplicates;
		}

		/// <summary>
		/// A page with no entry under its items key keeps its current labels.
		/// </summary>
		public void SetAdditionalLabels(Dictionary<string, List<LootBoxItemDto>> labelsData)
		{
			foreach (var pageModel in _pages)
			{
				if (labelsData.ContainsKey(pageModel.PageItemsKey))
				{
					pageModel.SetAdditionalLabels(labelsData[pageModel.PageItemsKey]);
				}
			}
		}
	}
}
