/*
 * Restores original icons for a dynamic icon replacement feature found among the response's
 * feature triggers. Each listed win position is mapped to its icon info, and its fromIcon is
 * written back only when that icon belongs to the game field judged active by comparing the
 * context reels with the response reels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;

namespace BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement
{
	public class DynamicIconReplacer : IIconReplacer
	{
		public bool TryReplaceIcons(IconReplaceContext iconReplaceContext)
		{
			var trigger = iconReplaceContext.SpinResponse.FeaturesTrigger.FirstOrDefault(f => 
				f.TriggerType == "DYNAMIC_ICON_REPLACEMENT" &&
				f.TargetType == "VIEW_REELS" && f.WinType == FeaturesType.DynamicIconReplacement);
			if (trigger == null) {
				return false;
			}
			
			var activeEngine = GetActiveEngine(iconReplaceContext.ViewReels, iconReplaceContext.SpinResponse);
			foreach (var winInfo in trigger.Values as NreUpgradeWinInfo[]) {
				var iconInfo = iconReplaceContext.SpinResponse.Icons.ByPositions(winInfo.position).First();
				if (iconInfo.GameFieldIndex == activeEngine) {
					iconReplaceContext.ViewReels[iconInfo.ReelIndex][iconInfo.LineIndex] = winInfo.fromIcon;
				}
			}

			// Returns true once the trigger is found, whether or not any cell was written.
			return true;
		}

		/// <summary>
		/// Yields 1 as soon as some context reel holds an icon missing from the response reel with
		/// the same index, otherwise 0.
		/// </summary>
		private int GetActiveEngine(List<List<int>> viewReels, SpinResponseEx spinResponse){
			for (int i = 0; i < viewReels.Count; i++) {
				if (viewReels[i].All(spinResponse.ViewReels[i].Contains) == false) {
					return 1;
				}
			}
			return 0;
		}
	}
}
