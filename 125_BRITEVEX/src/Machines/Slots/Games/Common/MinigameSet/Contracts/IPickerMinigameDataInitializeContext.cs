/*
 * Composite total bet and configured feature triggers given to picker minigame data builders at
 * initialization.
 */
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;

namespace BRITEVEX.Machines.Slots.Games.Common.MinigameSet.Contracts
{
    public interface IPickerMinigameDataInitializeContext
    {
        ICompositeTotalBet CompositeTotalBet { get; }
        NreFeaturesTrigger[] ConfigTriggers { get; }
    }
}
