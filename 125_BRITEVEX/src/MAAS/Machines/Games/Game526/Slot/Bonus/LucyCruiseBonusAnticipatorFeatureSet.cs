/*
 * Assembles the bonus anticipator feature under the id CustomAnticipatorFeatureId, the id the
 * bonus animation component uses to request its sets. It combines a data builder given the bonus
 * icon ids, a default detector, the bonus anticipator action source and a resource monitor for
 * slot/anticipators/scene.object. That is the same path the action source loads its scene from.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors;
using BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors;

namespace BRITEVEX.MAAS.Machines.Games.Game526.Slot.Bonus
{
	public class LucyCruiseBonusAnticipatorFeatureSet : FeatureSetBase
	{
		private readonly int[] _bonusIcons;

		public LucyCruiseBonusAnticipatorFeatureSet(int[] bonusIcons)
		{
			_bonusIcons = bonusIcons;
		}

		public override string Id => "CustomAnticipatorFeatureId";
	    

		protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
		{
			return new LucyCruiseBonusAnticipatorDataBuilder(_bonusIcons);
		}

		protected override FeatureDetectorBase CreateFeatureDetector() => new DefaultFeatureDetector();

		protected override FeatureActionSourceBase CreateFeatureActionSource()
		{
			return new LucyCruiseBonusAnticipatorFeatureActionSource();
		}

		protected override FeatureResourceMonitorBase CreateFeatureResourceMonitor() => new SimpleResourceMonitor(new[] { "slot/anticipators/scene.object" });
	}
}
