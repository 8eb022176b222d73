/*
 * Fills whole reels with one special icon during free spins whenever one of the configured engines
 * will be active. The reels to fill come from a mapping keyed by free spin mode id, and nothing is
 * filled when the next spin will be regular.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement
{
	public class MultiEngineWithWildReelsIconReplacer : IIconReplacer
	{
		private readonly int[] _engineIndexes;
		private readonly KeyValuePair<int, int[]>[] _reelsMapping;
		private readonly int _specialIconIndex;

		public MultiEngineWithWildReelsIconReplacer(int[] engineIndexes, KeyValuePair<int, int[]>[] reelsMapping, int specialIconIndex)
		{
			_engineIndexes = engineIndexes;
			_reelsMapping = reelsMapping;
			_specialIconIndex = specialIconIndex;
		}

		public bool TryReplaceIcons(IconReplaceContext iconReplaceContext)
		{
		    bool hasReplaces = false;
			foreach (var targetGameFieldIndex in _engineIndexes)
			{
				if (iconReplaceContext.EngineSwitcher.WillBeActiveGameField(targetGameFieldIndex, iconReplaceContext.SpinResponse))
				{
					CorrectInitialReelsByWildReelsFeature(iconReplaceContext.ViewReels, iconReplaceContext.SpinResponse);
				    // Reports a replacement for an active engine even when the mapping yields no
				    // reels; with several active engines the same reels are refilled with the same
				    // icon.
				    hasReplaces = true;
				}
			}
		    return hasReplaces;
		}

        private void CorrectInitialReelsByWildReelsFeature(List<List<int>> subViewReels, SpinResponseEx response)
		{
			foreach (int wildReel in GetSpecialReels(response))
			{
				for (int j = 0; j < subViewReels[wildReel].Count; j++)
				{
					subViewReels[wildReel][j] = _specialIconIndex;
				}
			}
		}

		private int[] GetSpecialReels(SpinResponseEx response)
		{
			if (response.Spin.NextSpinWillBeRegular)
			{
				return new int[0];
			}
			// The first mapping whose key equals the free spin mode wins; no match yields an empty
			// array.
			foreach (var mapping in _reelsMapping)
			{
				if (mapping.Key == response.FreeSpinModeId)
				{
					return mapping.Value;
				}
			}
			return new int[0];
		}
	}
}
