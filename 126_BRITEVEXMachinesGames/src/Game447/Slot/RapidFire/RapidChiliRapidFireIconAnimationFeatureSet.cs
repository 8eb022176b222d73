/*
 * Wires together the rapid-fire feature's parts under one id. A detector spots the rapid icon, a
 * data builder groups those icons and computes the thresholds, and an action source animates them.
 * A resource monitor covers the resource path the action source loads from. Constructor values are
 * passed straight to the detector and the data builder.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors;


namespace BRITEVEX.Machines.Games.Game447.Slot.RapidFire
{
    public class RapidChiliRapidFireIconAnimationFeatureSet : FeatureSetBase
    {
        private readonly int    _rapidIconId;
        private readonly int[]  _gameFields;
        private readonly int    _amountReelsOnGameField;
        /// <summary>
        /// Passed to the data builder as its win-animation minimum, so it decides whether Play Set
        /// animates anything.
        /// </summary>
        private readonly int    _minRapidIconCounterForWonJackpot;
        private readonly int    _minRapidIconCounterForVibration;

        public RapidChiliRapidFireIconAnimationFeatureSet(int rapidIconId, int[] gameFields, int amountReelsOnGameField, int minRapidIconCounterForWonJackpot, int minRapidIconCounterForVibration)
        {
            _rapidIconId                            = rapidIconId;
            _gameFields                             = gameFields;
            _amountReelsOnGameField                 = amountReelsOnGameField;
            _minRapidIconCounterForWonJackpot       = minRapidIconCounterForWonJackpot;
            _minRapidIconCounterForVibration        = minRapidIconCounterForVibration;
        }

        public override string Id { get { return RapidChiliConstants.RapidFireFeatureId; } }


        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            return new RapidChiliRapidFireFeatureDataBuilder(_rapidIconId, _gameFields, _amountReelsOnGameField, _minRapidIconCounterForWonJackpot, _minRapidIconCounterForVibration);
        }

        protected override FeatureDetectorBase CreateFeatureDetector()
        {
            return new RapidChiliRapidFireFeatureDetector(_rapidIconId);
        }

        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            return new RapidChiliRapidFireFeatureActionSource();
        }

        protected override FeatureResourceMonitorBase CreateFeatureResourceMonitor()
        {
            // Uses the same RapidChiliConstants.RapidFireResourcePath that the action source
            // resolves with GetResourceReferenceByPath.
            return new SimpleResourceMonitor(RapidChiliConstants.RapidFireResourcePath);
        }
    }
}
