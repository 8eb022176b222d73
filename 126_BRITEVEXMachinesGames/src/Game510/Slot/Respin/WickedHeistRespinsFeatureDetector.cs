/*
 * Reports the respin feature as active when either the current or the previous response has a
 * "RESPIN" feature state whose "CURRENT" value is above zero. Checking the previous response means
 * the feature is still detected on the response that follows one with an active respin.
 */
namespace BRITEVEX.Machines.Games.Game510.Slot.Respin
{
    using System;
    using System.Linq;
    using BRITEVEX.GameNRE.Model;
    using BRITEVEX.Machines.Networking.Model;
    using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.Respin;
    using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.Respin.Contracts;
    using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

    internal class WickedHeistRespinsFeatureDetector : RespinFeatureDetector
    {
        /// <summary>
        /// Keeps its own reference to the factory, which is also passed to the base constructor.
        /// </summary>
        protected readonly IRespinDetectorCommandFactory RespinDetectorCommandFactory;

        public WickedHeistRespinsFeatureDetector(IRespinDetectorCommandFactory respinDetectorCommandFactory)
            : base(respinDetectorCommandFactory)
        {
            RespinDetectorCommandFactory = respinDetectorCommandFactory;
        }

        protected override bool CustomDetect(IResponseFeatureContext featureContext)
        {
            return IsRespin(featureContext.CurrentResponse) || IsRespin(featureContext.PreviousResponse);
        }

        private bool IsRespin(SpinResponseEx spinResponse)
        {
            // The previous response can be null, for example on the first spin, and then counts as
            // not a respin.
            if (spinResponse == null)
            {
                return false;
            }

            // Only the first state of type "RESPIN" is used; any later ones are ignored.
            NreFeatureState respinFeatureState =
                spinResponse.FeatureStates.FirstOrDefault(s => s.FeatureType == "RESPIN");

            // The value is converted with Convert.ToInt32, so zero or a negative count means no
            // active respin.
            return respinFeatureState != null && respinFeatureState.GetFeatureStateValue(
                "CURRENT",
                Convert.ToInt32) > 0;
        }
    }
}
