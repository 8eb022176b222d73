/*
 * Builds the reels-jackpot feature from the feature-set hooks: a default detector, a data builder
 * wired with the game's prize-pool calculator and model-info factory plus the shared DTO factory,
 * and an action source that receives the animation duration. The jackpot ids and duration passed
 * to the constructor are stored and handed on unchanged; SlotComponents370 supplies
 * FancyCatsConstants.JackpotIds and 1800.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ReelsJackpot;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ReelsJackpot.DtoBuilder;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors;

namespace BRITEVEX.Machines.Slots.Games.Game370.Slot.FancyCatsReelsJackpot
{
    class FancyCatsJackpotFeatureSet : FeatureSetBase
    {
        private readonly int[] _jackpotIds;
        private readonly float _animationDuration;

        public FancyCatsJackpotFeatureSet(int[] jackpotIds, float animationDuration)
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
            return new ReelsJackpotDataBuilder(
                _jackpotIds,
                new FancyCatsReelsJackpotPrizePoolCalculator(),
                new ReelsJackpotModelDtoFactory(), 
                new FancyCatsReelsJackpotModelInfoFactory());
        }

        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            return new FancyCatsReelsJackpotActionSource(_animationDuration);
        }
    }
}
