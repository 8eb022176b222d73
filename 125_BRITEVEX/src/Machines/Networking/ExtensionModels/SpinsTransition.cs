/*
 * Transitions between spin modes, each named as from-mode To to-mode; None is the default zero
 * value.
 */
namespace BRITEVEX.Machines.Networking.ExtensionModels
{
    public enum SpinsTransition
    {
        None,
        FreeSpinsToRegularSpins,
        FreeSpinsToGiftSpins,
        RegularSpinsToFreeSpins,
        GiftSpinsToFreeSpins,
        GiftSpinsToRegular,
    }
}
