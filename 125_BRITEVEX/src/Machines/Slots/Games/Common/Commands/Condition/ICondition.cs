/*
 * A check on a spin response whose Execute returns true or false.
 */
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;

namespace BRITEVEX.Machines.Slots.Games.Common.Commands.Condition
{
    public interface ICondition
    {
        bool Execute(SpinResponseEx response);
    }
}
