/*
 * Configures the respin background-sound feature. The base constructor receives null, while the
 * optional sound-change condition is kept and handed to the SweetTooth data builder. Detection
 * combines the next-spin-is-respin detector with an end-respin detector, so the feature fires on
 * either one.
 */
using System;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.RespinBackgroundSound;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.Respin.Implementations;
using BRITEVEX.Machines.Games.Game502.Slot.CoinsGrab;

namespace BRITEVEX.Machines.Games.Game502.Slot.Sound
{
    class SweetToothCashSlotRespinBackgroundSoundFeatureSet : CashSlotRespinBackgroundSoundFeatureSet
    {
        private readonly Func<SpinResponseEx, bool> _soundChangeCondition;

        /// <summary>
        /// The condition defaults to null and reaches the data builder unchanged.
        /// </summary>
        public SweetToothCashSlotRespinBackgroundSoundFeatureSet(Func<SpinResponseEx, bool> soundChangeCondition = null):base(null)
        {
            _soundChangeCondition = soundChangeCondition;
        }

        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            return new SweetToothRespinBackgroundSoundFeatureDataBuilder(_soundChangeCondition);
        }

        protected override FeatureDetectorBase CreateFeatureDetector()
        {
            // With ConditionMode.Any, the composite fires when either the next spin is a respin or
            // the end-respin detector matches.
            var detectors = new FeatureDetectorBase[] { new SweetToothBackgroundSoundDetector(), new SweetToothEndRespinFeatureDetector(new FeatureRespinDetectorCommandFactory()) };
            return new CompositeFeatureDetector(detectors, ConditionMode.Any);
        }
    }
}
