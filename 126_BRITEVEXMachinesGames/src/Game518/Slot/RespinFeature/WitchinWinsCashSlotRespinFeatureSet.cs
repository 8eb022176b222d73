/*
 * Reuses the Game480 respin feature set, aliased here as CrashRespinFeatureSet, and overrides its
 * two factory methods to supply the game 518 action source and data builder; the constructor flag
 * goes straight to the base.
 */
using CrashRespinFeatureSet = BRITEVEX.Machines.Games.Game480.Slot.RespinFeature.CashSquadRespinFeatureSet;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;

namespace BRITEVEX.Machines.Games.Game518.Slot.RespinFeature;

internal class WitchinWinsCashSlotRespinFeatureSet : CrashRespinFeatureSet
{
    public WitchinWinsCashSlotRespinFeatureSet(bool playRandomSoundIfWinNewStickyIcons)
        : base(playRandomSoundIfWinNewStickyIcons)
    {
    }
    
    protected override FeatureActionSourceBase CreateFeatureActionSource()
    {
        return new WitchinWinsCashSlotRespinFeatureActionSource();
    }

    protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
    {
        return new WitchinWinsCashSlotRespinFeatureDataBuilder();
    }
}
