/*
 * Feature set registered under the id JackpotIndication, wiring the old data builder, the old
 * action source with its animation duration and indicator names, and the default detector.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors;
using System;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.JackpotIndication.Obsoleted
{
    [Obsolete("use JackpotIndicationFeatureSet instead")]
    public class JackpotIndicationFeatureSetOld : FeatureSetBase
    {
        protected readonly int[] JackpotIds;
        private readonly int _jackpotAnimationDuration;
        private readonly string[] _indicatorsName;

        public JackpotIndicationFeatureSetOld(
            int jackpotAnimationDuration,
            int[] jackpotIds,
            string[] indicatorsName)
        {
            JackpotIds = jackpotIds;
            _indicatorsName = indicatorsName;
            _jackpotAnimationDuration = jackpotAnimationDuration;
        }

        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            // The builder gets no start config here, so its multiplier cache is filled during its
            // own OnInitialize.
            return new JackpotIndicationDataBuilderOld(JackpotIds);
        }

        public override string Id => "JackpotIndication";

        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            return new JackpotIndicationActionSourceOld(_jackpotAnimationDuration, JackpotIds, _indicatorsName);
        }

        protected override FeatureDetectorBase CreateFeatureDetector()
        {
            return new DefaultFeatureDetector();
        }
    }
}
