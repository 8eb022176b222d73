/*
 * Defines the Precog feature. Its id and resource path come from the shared configuration, and its
 * data is an empty object. Its actions come from a dedicated action source given the same
 * configuration.
 */
using BRITEVEX.Machines.Games.Game478.Slot.CoinsGrab;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors;
using BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors;

// ReSharper disable once CheckNamespace

namespace BRITEVEX.Machines.Games.Game518.Slot.Precog
{
    public class PrecogFeatureSet : FeatureSetBase
    {
        private ISlotComponents518Configuration _configuration;

        #region Unique Key
        
        public override string Id => _configuration.PrecogFeatureId;

        #endregion

        #region Constructors

        public PrecogFeatureSet(ISlotComponents518Configuration configuration)
        {
            _configuration = configuration;
        }

        #endregion

        #region Protected Methods

        protected override FeatureDetectorBase CreateFeatureDetector()
        {
            // In Or mode the feature is detected when either the deluxe coin-grab detector or the
            // custom big-win detector fires. BetMultiplier is copied when the detector is created,
            // so a value loaded later does not reach an existing detector.
            return new CompositeFeatureDetector(
                new FeatureDetectorBase[]
                {
                    new DeluxeCoinsGrabFeatureDetector(),
                    new IsCustomBigWinFeatureDetector(_configuration.BetMultiplier)
                },
                ConditionMode.Or
            );
        }

        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            return new PrecogFeatureActionSource(_configuration);
        }

        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            return new PrecogFeatureDataBuilder();
        }

        protected override FeatureResourceMonitorBase CreateFeatureResourceMonitor()
        {
            return new SimpleResourceMonitor(
                _configuration.PrecogResourcePath
            );
        }

        #endregion
    }
}
