/*
 * Detects the respin feature whenever the current response says a respin comes next or the last
 * respin has just been played.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

// ReSharper disable once CheckNamespace

namespace BRITEVEX.Machines.Games.Game518.Slot.CoinsGrab
{
    public class WitchinWinsRespinFeatureDetector : FeatureDetectorBase
    {
        protected override bool CustomDetect(IResponseFeatureContext featureContext)
        {
            return featureContext.CurrentResponse.Respin.NextSpinWillBeRespin
                || featureContext.CurrentResponse.Respin.WasLastRespin;
        }
    }
}
