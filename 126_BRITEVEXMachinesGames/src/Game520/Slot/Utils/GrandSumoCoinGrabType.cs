/*
 * Lists three grab kinds, and since None is 2, the default value is MultiCoinGrab.
 */
namespace BRITEVEX.Machines.Games.Game520.Slot.Utils {
    public enum GrandSumoCoinGrabType {
        MultiCoinGrab
        , SuperMultiCoinGrab
        , None
    }
}
