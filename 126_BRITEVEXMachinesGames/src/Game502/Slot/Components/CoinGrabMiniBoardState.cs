/*
 * Mini board states; Enabled is 0 and therefore the default value.
 */
namespace BRITEVEX.Machines.Games.Game502.Slot.Components
{
    public enum CoinGrabMiniBoardState
    {
        Enabled,
        Disabled,
        CoinGrab,
        NoChip
    }
}
