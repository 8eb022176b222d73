/*
 * Jackpot indication feature set that differs from its base only by building the
 * feature-bet-excluding data builder.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.JackpotIndication.Obsoleted;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.JackpotIndication.FeatureBetExcluder
{
    public class JackpotIndicationWithoutFeatureBetFeatureSet : JackpotIndicationFeatureSetOld
    {
        public JackpotIndicationWithoutFeatureBetFeatureSet(
            int jackpotAnimationDuration,
            int[] jackpotIds,
            string[] indicatorsName) : base(jackpotAnimationDuration, jackpotIds, indicatorsName)
        {
        }

        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            // No start config is passed, so the cached multipliers are filled later, in the
            // builder's OnInitialize.
            return new JackpotIndicationWithoutFeatureBetDataBuilder(JackpotIds);
        }
    }
}
