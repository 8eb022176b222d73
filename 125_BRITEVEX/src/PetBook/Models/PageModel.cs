/*
 * Tracks one book page: its item states, stored rewards, completion flag, and the free-spin,
 * duplicate-meter and complete counters, and pushes them to a PageView once InitArt creates it.
 * Server data arrives through UpdateItems and the Set methods; before InitArt, values are only
 * stored, and InitArt shows them later. SetFreeSpinsCount and SetDuplicateMeter can defer display
 * by raising changed flags, and UpdateCounters then draws or animates the stored values and clears
 * those flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Scene.V3;
using BRITEVEX.Collections.Api.Dto;
using BRITEVEX.PetBook.View;

namespace BRITEVEX.PetBook.Models
{
	public class PageModel
	{
		public readonly string ServerId;
		public readonly string ArtId;
		public readonly string FreeSpinKey;
		public readonly string DuplicateCountKey;
		public readonly string PageItemsKey;

		public PageView View;

		private int _freeSpinsCount;
		private bool _freeSpinsCountChanged;
		private bool _duplicatesMeterChanged;
		private bool _duplicatesMeterFinished;
		private int _completeCount;
		
		/// <summary>
		/// Keys are "0" to itemsCount-1. Every lookup by server id uses the indexer, so an id
		/// outside that range throws KeyNotFoundException.
		/// </summary>
		private readonly Dictionary<string, PageItemModel> _itemsMap = new Dictionary<string, PageItemModel>();

		public bool IsEnabled { get; private set; }

		public string PageGuid { get; private set; }
		public int DuplicatesMeterProgress { get; private set; }
		public int DuplicatesMeterSize { get; private set; }

		private List<RewardModel> _storedRewards = new List<RewardModel>();
		private readonly StoredRewardBuilder _storedRewardBuilder;
		
		public PageModel(
			string serverId,
			string artId,
			string freeSpinKey,
			string duplicateCountKey,
			string pageItemsKey,
			int itemsCount,
			bool isEnabled, 
			StoredRewardBuilder storedRewardBuilder)
		{
			ServerId = serverId;
			ArtId = artId;
			FreeSpinKey = freeSpinKey;
			DuplicateCountKey = duplicateCountKey;
			PageItemsKey = pageItemsKey;
			_storedRewardBuilder = storedRewardBuilder;
			IsEnabled = isEnabled;

			for (var i = 0; i < itemsCount; i++)
			{
				// Example: artId "3" and i 2 give art key "page_3_item_2" and server key "2".
				var itemArtKey = $"page_{artId}_item_{i}";
				var itemServerKey = i.ToString();
				_itemsMap.Add(itemServerKey, new PageItemModel(itemArtKey, itemServerKey));
			}
		}

		public void Enable() => IsEnabled = true;
		public void Disable() => IsEnabled = false;

		/// <summary>
		/// The DTO is treated as the full set of owned items: any item it omits is disabled. Stored
		/// rewards are rebuilt and replace the previous list, and a null list leaves none.
		/// </summary>
		public void UpdateItems(CollectionsSetDto collectionsSetDto, bool immediately)
		{
			var missedItems = _itemsMap.Keys.ToList();

			PageGuid = collectionsSetDto.sessionUid;
			
			foreach (var item in collectionsSetDto.collections)
			{
				var itemServerKey = item.id.ToString();
				// Only a count of exactly zero disables; any other count enables.
				var state = item.count == 0 ? PageItemState.Disabled : PageItemState.Enabled;
				// Must run before SetState, because it compares against the item's previous state.
				state = CalculateAdditionalLabelState(state, itemServerKey, immediately);
				_itemsMap[itemServerKey].SetState(state);
				missedItems.Remove(itemServerKey);
			}
			
			foreach (var itemServerKey in missedItems)
			{
				_itemsMap[itemServerKey].SetState(PageItemState.Disabled);
			}

			var storedRewards = new List<RewardModel>();
			if (collectionsSetDto.storedRewards != null)
			{
				foreach (var storedRewardDto in collectionsSetDto.storedRewards)
				{
					storedRewards.Add(_storedRewardBuilder.Build(storedRewardDto));
				}
			}

			_storedRewards = storedRewards;
			// Any status other than exactly "COMPLETED" clears IsCompleted.
			IsCompleted = collectionsSetDto.status == "COMPLETED";
		}

		/// <summary>
		/// Returns EnabledAndNew only when an item that is currently Disabled becomes Enabled and
		/// the update is not immediate. For example, Disabled to Enabled with immediately false
		/// gives EnabledAndNew, while Enabled to Enabled, or immediately true, keeps the main
		/// state.
		/// </summary>
		private PageItemState CalculateAdditionalLabelState(PageItemState mainState, string itemServerKey, bool immediately)
		{
			if (_itemsMap[itemServerKey].State != PageItemState.Disabled || mainState != PageItemState.Enabled || immediately)
				return mainState;

			return PageItemState.EnabledAndNew;
		}

		/// <summary>
		/// Item art is bound first; then the view is created and shown the values stored so far.
		/// The complete counter passes the stored count as both its next and previous value.
		/// </summary>
		public void InitArt(ControlNode popupControlNode)
		{
			foreach (var pageItemModel in _itemsMap.Keys)
			{
				_itemsMap[pageItemModel].InitArt(popupControlNode);
			}

			View = new PageView(popupControlNode, ArtId);
			View.UpdateFreeSpinsCounter(_freeSpinsCount);
			View.UpdateDuplicateMeter(DuplicatesMeterProgress, DuplicatesMeterSize);
			UpdateCompleteCounter(_completeCount);
		}

		public bool IsCompleted { get; private set; }

		/// <summary>
		/// Clears only the completion flag; items, counters and rewards stay as they are.
		/// </summary>
		public void Reset()
		{
			IsCompleted = false;
		}

		/// <summary>
		/// A non-int value logs an error and counts as 0. With applyLater, a changed value sets the
		/// deferred flag and redraws the view with the previous count, so the old number stays
		/// visible until UpdateCounters; without it, the new count shows at once.
		/// </summary>
		public void SetFreeSpinsCount(object rawData, bool applyLater)
		{
			var rawFreeSpins = 0;
			if (rawData is int)
				rawFreeSpins = (int) rawData;
			else
				Log.Error("Can not cast raw data to FreeSpins count.");

			if (applyLater && _freeSpinsCount != rawFreeSpins)
			{
				if (View != null)
					View.UpdateFreeSpinsCounter(_freeSpinsCount);
				_freeSpinsCountChanged = true;
			}

			_freeSpinsCount = rawFreeSpins;
			
			if (View != null && !applyLater)
				View.UpdateFreeSpinsCounter(_freeSpinsCount);
		}
		/// <summary>
		/// A value that is not a Dictionary&lt;string, object&gt;, or that lacks an int "size" or
		/// "progress", yields 0 for that field and logs an error. With applyLater, a change in
		/// either field marks the meter changed and may mark it finished. The stored values are
		/// replaced in every case.
		/// </summary>
		public void SetDuplicateMeter(object rawData, bool applyLater)
		{
			var rawMap = rawData as Dictionary<string, object>;
			var rawSize = CastRawData(rawMap, "size");
			var rawProgress = CastRawData(rawMap, "progress");

			if (applyLater)
			{
				if (DuplicatesMeterSize != rawSize || DuplicatesMeterProgress != rawProgress)
				{
					_duplicatesMeterChanged = true;
					CheckIfDuplicateMeterFinished(rawSize, rawProgress, DuplicatesMeterSize,DuplicatesMeterProgress);
				}
			}

			DuplicatesMeterSize = rawSize;
			DuplicatesMeterProgress = rawProgress;
			
			if (View != null && !applyLater)
				View.UpdateDuplicateMeter(DuplicatesMeterProgress, DuplicatesMeterSize);
		}

		private int CastRawData(Dictionary<string, object> rawData, string key)
		{
			var resultData= 0;
			if (rawData != null && rawData.ContainsKey(key) && rawData[key] is int)
				resultData = (int) rawData[key];
			else
				Log.Error($"Can not cast raw data to DuplicateMeter field {key}.");

			return resultData;
		}
		
		/// <summary>
		/// Runs only when something was deferred, and needs View to be set. The non-animated path
		/// clears all deferred flags.
		/// </summary>
		public async void UpdateCounters(bool animateCounters)
		{
			if (!_freeSpinsCountChanged && !_duplicatesMeterChanged)
				return;
			
			if (!animateCounters)
			{
				View.UpdateDuplicateMeter(DuplicatesMeterProgress, DuplicatesMeterSize);
				View.UpdateFreeSpinsCounter(_freeSpinsCount);
				_freeSpinsCountChanged = false;
				_duplicatesMeterChanged = false;
				_duplicatesMeterFinished = false;
				return;
			}

			// The combined animation runs only when the free-spin count changed or the meter
			// finished; a plain progress change animates just the bar. The values are read into
			// locals before the await.
			if (_freeSpinsCountChanged || _duplicatesMeterFinished)
			{
				var freeSpins = _freeSpinsCount;
				var meterSize = DuplicatesMeterSize;
				await View.AnimateFreeSpinsCounterAndDuplicatesMeter(freeSpins, meterSize);
			}
			await View.BuildProgressBarAnimation(DuplicatesMeterProgress);
			// The flags clear only after both animations finish, so a call made before then still
			// finds them set and animates again.
			_freeSpinsCountChanged = false;
			_duplicatesMeterChanged = false;
			_duplicatesMeterFinished = false;
		}

		/// <summary>
		/// The flag stays set until UpdateCounters clears it. It is raised when the size changes or
		/// progress drops, for example size 10 with progress 9 becoming progress 0.
		/// </summary>
		private void CheckIfDuplicateMeterFinished(int newSize, int newProgress, int oldSize, int oldProgress)
		{
			if (_duplicatesMeterFinished)
				return;
			  
			if (newSize != oldSize)
				_duplicatesMeterFinished = true;

			if (newProgress < oldProgress)
				_duplicatesMeterFinished = true;
		}

		/// <summary>
		/// The value is stored first, so the view compares equal next and previous counts.
		/// </summary>
		public void SetCompleteCount(int completeCount)
		{
			_completeCount = completeCount;
			UpdateCompleteCounter(completeCount);
		}
		
		/// <summary>
		/// Leaves the stored count as the previous value, so the view compares the new count
		/// against it.
		/// </summary>
		public void UpdateCompleteCount(int completeCount)
		{
			UpdateCompleteCounter(completeCount);
		}

		/// <summary>
		/// Without a view, the value is only stored for InitArt. Otherwise the state is derived
		/// from the new and previous counts before the stored count moves on.
		/// </summary>
		private void UpdateCompleteCounter(int nextCompleteCount)
		{
			if (View == null)
			{
				_completeCount = nextCompleteCount;
				return;
			}

			var state = View.GetCompleteCounterState(nextCompleteCount, _completeCount);
			_completeCount = nextCompleteCount;
			View.UpdateCompleteCounter(nextCompleteCount, state);
		}

		/// <summary>
		/// Returns a new list of the rewards whose type matches exactly; the internal list is not
		/// exposed.
		/// </summary>
		public List<RewardModel> GetStoredRewardsByType(string type)
		{
			return new List<RewardModel>(_storedRewards.Where(a => a.RewardType == type));
		}

		public List<PageItemModel> GetItems()
		{
			
			return new List<PageItemModel>(_itemsMap.Values);
		}

		/// <summary>
		/// Each flagged item is set to Enabled and then to its animation state. An item marked both
		/// duplicate and new ends in NewAnim. Every id must exist in the item map.
		/// </summary>
		public void SetAdditionalLabels(List<BRITEVEX.PetBook.Contracts.LootBoxItemDto> labelsData)
		{
			foreach(var labelData in labelsData)
			{
				if(labelData.IsDuplicate)
				{
					_itemsMap[labelData.Id.ToString()].SetState(PageItemState.Enabled);
					_itemsMap[labelData.Id.ToString()].SetState(PageItemState.DuplicateAnim);
				}
				if(labelData.IsNew)
				{
					_itemsMap[labelData.Id.ToString()].SetState(PageItemState.Enabled);
					_itemsMap[labelData.Id.ToString()].SetState(PageItemState.NewAnim);
				}
			}
		}

		private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("PageModel");
	}
}
