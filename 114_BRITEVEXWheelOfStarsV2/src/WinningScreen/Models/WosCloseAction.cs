/*
 * Lists three close outcomes; None comes first, so it is the default value of this enum.
 */
namespace BRITEVEX.WheelOfStarsV2.WinningScreen.Models
{
    internal enum WOSCloseAction
    {
        None,
        Close,
        OpenMachine
    }
}
