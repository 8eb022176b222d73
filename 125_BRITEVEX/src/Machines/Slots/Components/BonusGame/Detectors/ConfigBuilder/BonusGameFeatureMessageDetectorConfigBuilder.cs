/*
 * Configures the sorter of a feature-message bonus detector. The default setup installs the
 * pass-through sorter, and the sortByGameType key installs a sorter ordered by a list of game
 * types read from sorterData.
 */
using Monosyne.Ext;
using BRITEVEX.Machines.Slots.Components.BonusGame.Detectors.Sorter;
using System.Collections.Generic;
using BRITEVEX.Machines.SlotEngine.Builders;

using ArtEngine.Core;
using BRITEVEX.Machines.Slots.Components.BonusGame.Detectors.Sorter;
using BRITEVEX.Machines.SlotEngine.Builders;

namespace BRITEVEX.Machines.Slots.Components.BonusGame.Detectors.ConfigBuilder
{
	public class BonusGameFeatureMessageDetectorConfigBuilder : BaseConfigBuilder<BonusGameFeatureMessageDetectorComponent>
	{
		public BonusGameFeatureMessageDetectorConfigBuilder()
		{
			Builder["sortByGameType"] = SortByGameType;
		}

		protected override void DefaultConfigInit(Dictionary<string, object> data, BonusGameFeatureMessageDetectorComponent target)
		{
			target.Sorter = new BonusGameDefaultSorter();
		}

		private static void SortByGameType(Dictionary<string, object> data, BonusGameFeatureMessageDetectorComponent target)
		{
			// Reads sorterData directly, so a config with sortByGameType but without sorterData
			// throws KeyNotFoundException.
			var sortingList = ArtEngine.Core.ArtEngine.SlotEngineExt.GetStringArr(data["sorterData"]);
			target.Sorter = new BonusGameByTypeSorter(sortingList);
		}
	}
}
