/*
 * Wires the coin-grab feature together: the framework gets its id, data builder, detector,
 * resource monitor and action source through the overridden factory methods. The builder receives
 * the shared fast-cash icon-to-jackpot map. The delayed-jackpot flag given at construction goes
 * only to the action source.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Tools;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.Respin.Implementations;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Jackpot;
using BRITEVEX.Machines.Slots.Games.Common.Features.ResourceMonitors;

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature
{
    public class CoinsGrabFeatureSet : FeatureSetBase
    {
        /// <summary>
        /// False unless the constructor is given true; read only when the action source is created.
        /// </summary>
        private readonly bool _isJackpotDelayed;

        internal CoinsGrabFeatureSet(bool isJackpotDelayed = false)
        {
            _isJackpotDelayed = isJackpotDelayed;
        }

        public override string Id
        {
            get { return "CoinsGrabFeature"; }
        }

        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            return new CoinsGrabFeatureDataBuilder(CashSlotConstants.IconIndexFastCashJackpots);
        }

        protected override FeatureDetectorBase CreateFeatureDetector()
        {
            // The feature fires when either the base-game detector or the end-of-respin detector
            // reports it.
            return new CompositeFeatureDetector(new FeatureDetectorBase[]
                {
                    new CoinsGrabBaseGameFeatureDetector(),
                    new CoinsGrabEndRespinFeatureDetector(new FeatureRespinDetectorCommandFactory())
                },
                ConditionMode.AnyReturnsTrue);
        }

        protected override FeatureResourceMonitorBase CreateFeatureResourceMonitor()
        {
            // Tracks the coin-grab finish popup scene as the feature's resource.
            return new SimpleResourceMonitor("slot/popups/coinGrabFinish/scene.object");
        }

        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            return new CoinsGrabFeatureActionSource(_isJackpotDelayed);
        }
    }
}
