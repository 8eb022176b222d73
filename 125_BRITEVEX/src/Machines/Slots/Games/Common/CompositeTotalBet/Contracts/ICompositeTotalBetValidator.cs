/*
 * Reports through IsValid whether the composite total bet is valid.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts
{
    public interface ICompositeTotalBetValidator
    {
        bool IsValid();
    }
}
