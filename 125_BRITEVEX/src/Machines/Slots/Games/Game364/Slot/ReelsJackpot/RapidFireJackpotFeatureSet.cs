/*
 * Assembles the "Reels Jackpot" feature from the three parts the FeatureSetBase hooks request: a
 * default detector, a jackpot data builder, and an action source timed by the duration given to
 * the constructor. The data builder pairs the constructor's jackpot ids with a
 * floor-with-multiplier prize-pool calculator, the game's DTO factory and an info factory over the
 * invisible ids. SlotComponents364 passes every jackpot id and 1800.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ReelsJackpot;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ReelsJackpot.DtoBuilder;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors;

namespace BRITEVEX.Machines.Slots.Games.Game364.Slot.ReelsJackpot
{
	public class RapidFireJackpotFeatureSet : FeatureSetBase
	{
		private readonly int[] _jackpotIds;
		private readonly float _animationDuration;

		public RapidFireJackpotFeatureSet(int[] jackpotIds, float animationDuration)
		{
			_jackpotIds = jackpotIds;
			_animationDuration = animationDuration;
		}


		public override string Id => "Reels Jackpot";

		protected override FeatureDetectorBase CreateFeatureDetector()
		{
			return new DefaultFeatureDetector();
		}

		protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
		{
			// The invisible ids come from RapidFireConstants rather than the constructor, so they
			// are the same for every instance.
			return new ReelsJackpotDataBuilder(_jackpotIds, new MathFloorWithMultiplierReelsJackpotPrizePoolCalculator(),
				new RapidFireReelsJackpotModelDtoFactory(), new MultiplierReelsJackpotModelInfoFactory(RapidFireConstants.InvisibleJackpotIds));
		}

		protected override FeatureActionSourceBase CreateFeatureActionSource()
		{
			return new ReelsJackpotActionSource(_animationDuration);
		}
	}
}
