/*
 * Super-stack feature set for this machine. It combines a combination-based detector, a data
 * builder, and the CashSquad action source that plays the stacks. The data builder is given the
 * icon ids, the path pattern, and the big icon's position and size from CashSquadConstants.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.SuperStack;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors;

namespace BRITEVEX.Machines.Games.Game480.Slot.SuperStack
{
	public class CashSquadSuperStackFeatureSet : Machines.Slots.Games.Common.Features.FeatureSets.SuperStackFeatureSet
	{
		public CashSquadSuperStackFeatureSet(int[] superStackIconIds, string superStackPathPattern) 
			: base(superStackIconIds, superStackPathPattern)
		{
		}

		/// <summary>
		/// Added (the machine's slot components pass the icons only): the machine's super-stack path pattern.
		/// </summary>
		public CashSquadSuperStackFeatureSet(int[] superStackIconIds)
			: this(superStackIconIds, CashSquadConstants.SuperStackPathPattern)
		{
		}

		protected override FeatureDetectorBase CreateFeatureDetector()
		{			
			// The detector is built from the icon ids held by the base, so it checks the same ids
			// that the data builder receives.
			return new SuperStackWithCombinationFeatureDetector(SuperStackIconIds);
		}

		protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
		{
			return new SuperStackWithPositionAndSizeFeatureDataBuilder
				(
					SuperStackIconIds,
					SuperStackPathPattern,
					CashSquadConstants.BigIconPositionInViewReel,
					CashSquadConstants.BigIconSize);
		}

		protected override FeatureActionSourceBase CreateFeatureActionSource()
		{
			return new CashSquadSuperStackFeatureActionSource();
		}
	}
}
