/*
 * Sets up the respin background sound feature for game 518: it passes null to the base constructor
 * and replaces the detector with a CompositeFeatureDetector that wraps a single
 * WitchinWinsRespinFeatureDetector.
 */
using BRITEVEX.Machines.Games.Game518.Slot.CoinsGrab;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.RespinBackgroundSound;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors;

namespace BRITEVEX.Machines.Games.Game518.Slot.Sound;

internal class WitchinWinsCashSlotRespinBackgroundSoundFeatureSet : CashSlotRespinBackgroundSoundFeatureSet
{
    public WitchinWinsCashSlotRespinBackgroundSoundFeatureSet()
        : base(null)
    {
    }

    protected override FeatureDetectorBase CreateFeatureDetector()
    {
        return new CompositeFeatureDetector(
            new WitchinWinsRespinFeatureDetector()
        );
    }
}
