/*
 * Two delayed feature kinds with explicit values 0 and 1.
 */
namespace BRITEVEX.Machines.Games.Game480.Slot.MultiFeature
{
    public enum DelayedFeatureType
    {
        FreeSpins = 0,
        Respins = 1,
    }
}
