/*
 * Registers the reels-jackpot feature under the id Reels Jackpot. It pairs the detector whose
 * custom check always answers false with a stub data builder.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders;

namespace BRITEVEX.Machines.Games.Game480.Slot.ReelsJackpotFeature
{
	public class CashSquadReelsJackpotFeatureSet : FeatureSetBase
	{
		public override string Id
		{
			get { return "Reels Jackpot"; }
		}

		protected override FeatureDetectorBase CreateFeatureDetector()
		{
			return new CashSquadReelsJackpotFeatureDetector();
		}

		protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
		{
			return new StubFeatureDataBuilder();
		}
	}
}
