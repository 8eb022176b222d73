/*
 * Two bool checks on a current and previous response pair, one for entering a bonus and one for a
 * recovery entry.
 */
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Slots.Components.Composite
{
    public interface IStartBonusGameHandler
    {
        bool HandleBonusEntered(SpinResponseEx current, SpinResponseEx previous);
        bool HandleBonusRecoveryEntered(SpinResponseEx current, SpinResponseEx previous);
    }
}
