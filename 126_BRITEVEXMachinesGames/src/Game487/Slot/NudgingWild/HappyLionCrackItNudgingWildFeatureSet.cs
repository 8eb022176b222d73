/*
 * Assembles this game's nudging wild feature from a detector, a data builder, a resource monitor
 * and an action source. The detector and the data builder use the per-reel icon list passed to the
 * constructor, and the other parts use fixed values. The monitor and the action source name the
 * same scene object path, so both refer to the same resource.
 */
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders;
using Monosyne.Ext;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.NudgingWild;
using BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors;

namespace BRITEVEX.Machines.Games.Game487.Slot.NudgingWild
{
	/// <summary>
	/// Набор фич для фичи расширения вильда
	/// </summary>
	public class HappyLionCrackItNudgingWildFeatureSet : FeatureSetBase
	{
		protected readonly ReelIconInfo[] IconIndexes;

		public HappyLionCrackItNudgingWildFeatureSet(ReelIconInfo[] iconIndexes)
		{
			IconIndexes = iconIndexes;
		}

		public override string Id => "NudgingWildFeature";

		protected override FeatureDetectorBase CreateFeatureDetector()
		{
			// Combines three checks: the configured icon indices on their reels, a NUDGING_WILD
			// win type, and a not-start-slot condition.
			return new CompositeFeatureDetector(
                 new ReelsIconIndexFeatureDetector(IconIndexes.ToUniqueIconIndices()),
				 new FeatureTriggerByWinTypeDetector(FeaturesType.NUDGING_WILD),
				 new NotStartSlotFeatureDetector()
			);
		}

		protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
		{
			// Passes 3 as the wild icon id. The data builder compares ICON_REPLACEMENT entries
			// against this id and also tests combinations for icon 3.
			return new HappyLionCrakItNudgingWildFeatureDataBuilder(3, IconIndexes, new NudgingViewReelWithIconReplacementProvider(0));
		}

		protected override FeatureResourceMonitorBase CreateFeatureResourceMonitor()
		{
			return new SimpleResourceMonitor(new[] { "slot/popups/nudging/scene.object" });
		}

		protected override FeatureActionSourceBase CreateFeatureActionSource()
		{
			// Reuses the monitored scene path. "nudging_item_2" is passed as the item pattern to
			// the base class.
			return new HappyLionCrackItNudgingWildFeatureActionSource("slot/popups/nudging/scene.object", "nudging_item_2");
		}
	}
}
