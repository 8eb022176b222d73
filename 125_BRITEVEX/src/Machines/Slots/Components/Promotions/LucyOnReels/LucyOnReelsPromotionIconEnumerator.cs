/*
 * Decorates another icon enumerator, and every call passes straight through except GetNext. While
 * the slot is in free spins, GetNext replaces any promo icon the wrapped enumerator returns with a
 * substitute drawn from the start-game reels. The substitute search skips both the promo icons and
 * the big-icon indexes gathered from the slot's long icons and symbols at construction. The
 * placement-system and entity-cache properties forward to the wrapped enumerator when it supports
 * them, so the hooks it exposes still work through this wrapper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ReelsEngine;
using ReelsEngine.Systems;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Info;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Slots.Components.Promotions.LucyOnReels
{
	public class LucyOnReelsPromotionIconEnumerator : IIconEnumerator, ISymbolPlacementSystemAware, IEntityCacheSystemAware
	{
		private const int IconOffset = 7;

		private readonly IIconEnumerator _currentEnumerator;
		private readonly int[] _promoIcons;
		private readonly SlotStateProvider _slotState;
		private readonly StartGameResponseEx _startGameResponse;
		private readonly List<int> _bigIconsIndexes;

		public LucyOnReelsPromotionIconEnumerator(IIconEnumerator currentEnumerator, SlotStateProvider slotState, StartGameResponseEx startGameResponse, SlotParams slotParams, params int[] promoIcons)
		{
			_currentEnumerator = currentEnumerator;
			_promoIcons = promoIcons;
			_slotState = slotState;
			_startGameResponse = startGameResponse;
			_bigIconsIndexes = new List<int>();
			// Long icons and symbols are merged into one list. Duplicates do no harm because the
			// list is only used with Contains.
			_bigIconsIndexes.AddRange(slotParams.LongIcons.Select(i => i.Icon));
			_bigIconsIndexes.AddRange(slotParams.Symbols.Select(i => i.Index));
		}

		public IEnumerable<IEnumerable<int>> GetSpinedReels()
		{
			return _currentEnumerator.GetSpinedReels();
		}

		public int GetWinTapeIconLineId(int reelId, uint enumId)
		{
			return _currentEnumerator.GetWinTapeIconLineId(reelId, enumId);
		}

		public void SetInitialReels(List<List<int>> initialReels)
		{
			_currentEnumerator.SetInitialReels(initialReels);
		}

		public void SetSpinedReels(List<List<int>> spinedReels)
		{
			_currentEnumerator.SetSpinedReels(spinedReels);
		}

		public int GetNext(int reelIndex, uint entityEnumerationIndex)
		{
			var nextIcon = _currentEnumerator.GetNext(reelIndex, entityEnumerationIndex);

			if (Array.IndexOf(_promoIcons, nextIcon) >= 0 && _slotState.IsFreespins)
			{
				return GetCorrectionIcon(reelIndex, entityEnumerationIndex);
			}
			else
			{
				return nextIcon;
			}
		}

		public int GetInitial(int reelIndex, uint entityEnumerationIndex)
		{
			return _currentEnumerator.GetInitial(reelIndex, entityEnumerationIndex);
		}

		public void SetWinTapes(int reel, IEnumerable<int> tapes)
		{
			_currentEnumerator.SetWinTapes(reel, tapes);
		}

		public void SetWinIndex(int reel, int line, int winIndex)
		{
			_currentEnumerator.SetWinIndex(reel, line, winIndex);
		}

		public void SetMappedWinIndex(int reel, int line, uint enumerationId)
		{
			_currentEnumerator.SetMappedWinIndex(reel, line, enumerationId);
		}

		/// <summary>
		/// Free-spins reels are used when the response has any, otherwise the base spun reels. Each
		/// try steps the index forward by IconOffset and wraps it with modulo, until the icon for
		/// this reel is neither a promo icon nor a big icon. For example, with 20 entries and index
		/// 15, the tries read entries 2, then 9, then 16.
		/// </summary>
		private int GetCorrectionIcon(int reelIndex, uint entityEnumerationIndex)
		{
			var reels = _startGameResponse.FreeSpinsReels?.Count > 0 ? _startGameResponse.FreeSpinsReels : _startGameResponse.SpinedReels;
			int icon;
			do
			{
				entityEnumerationIndex += IconOffset;
				icon = reels[(int)(entityEnumerationIndex % reels.Count)][reelIndex];
			} 
			while (Array.IndexOf(_promoIcons, icon) >= 0 || _bigIconsIndexes.Contains(icon));

			return icon;
		}

		public SymbolPlacementSystem SymbolPlacementSystem
		{
			get
			{
				return (_currentEnumerator as ISymbolPlacementSystemAware)?.SymbolPlacementSystem;
			}

			// The setter does nothing when the wrapped enumerator does not support the system, and
			// the getter then returns null.
			set
			{
				if (!(_currentEnumerator is ISymbolPlacementSystemAware aware)) return;
				aware.SymbolPlacementSystem = value;
			}
		}

		public EntityCacheMappingSystem EntityCacheMappingSystem
		{
			get
			{
				return (_currentEnumerator as IEntityCacheSystemAware)?.EntityCacheMappingSystem;
			}

			set
			{
			    if (!(_currentEnumerator is IEntityCacheSystemAware aware)) return;
			    aware.EntityCacheMappingSystem = value;
			}
		}
	}
}
