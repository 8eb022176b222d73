/*
 * Turns a spin response into the model for respin background sound. The model combines whether a
 * respin sequence is starting, the previous spin's sound name to replace, the current sound name,
 * whether the respin finished, and whether this was a free spin.
 */
using System;
using System.Linq;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.RespinBackgroundSound;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Games.Game502.Slot.Sound
{
    class SweetToothRespinBackgroundSoundFeatureDataBuilder : CashSlotRespinBackgroundSoundFeatureDataBuilder
    {
        public SweetToothRespinBackgroundSoundFeatureDataBuilder(Func<SpinResponseEx, bool> soundChangeCondition) : base(soundChangeCondition)
        {
        }

        public override IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext)
        {
            var isRespinStart = GetIsFirstPlayFromResponse(featureContext);
            // On a start-game response, or when there is no previous response, string.Empty is
            // passed instead of a previous sound name.
            var previousSoundToReplace = featureContext.CurrentResponse.Spin.IsStartGame || featureContext.PreviousResponse == null ? string.Empty : GetSpinSoundName(featureContext.PreviousResponse);
            var newSound = GetSpinSoundName(featureContext.CurrentResponse);
            var isRespinFinished = featureContext.CurrentResponse.Respin.IsRespinFinished;
            return new CashSlotRespinBackgroundSoundFeatureModelDto(isRespinStart, previousSoundToReplace, newSound, isRespinFinished, featureContext.CurrentResponse.Spin.WasFreeSpin);
        }

        /// <summary>
        /// &amp;&amp; binds tighter than ||, so the first test is IsStartGame, or
        /// finished-and-next-is-respin, or any applied-respins info in the feature triggers.
        /// </summary>
        private bool GetIsFirstPlayFromResponse(IResponseFeatureContext featureContext)
        {
            if (featureContext.CurrentResponse.Spin.IsStartGame ||
                featureContext.CurrentResponse.Respin.IsRespinFinished &&
                featureContext.CurrentResponse.Respin.NextSpinWillBeRespin
                || featureContext.CurrentResponse.FeaturesTrigger.GetValues<NreAppliedRespinsInfo>(FeaturesType.Respin)
                                 .FirstOrDefault() != null)
            {
                return true;
            }

            // Otherwise a start is detected only by the exact counts 3 left, 0 passed and 3 total.
            // For example, 3/0/3 gives true and 2/1/3 gives false.
            return featureContext.CurrentResponse.Respin.RespinLeft == 3
                   && featureContext.CurrentResponse.Respin.RespinPassed == 0
                   && featureContext.CurrentResponse.Respin.TotalRespinAmount == 3;
        }
    }
}
