/*
 * Passes true when the response says the next spin will be a respin. Respin is read with no null
 * check.
 */
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Slots.Games.Common.Commands.Condition
{
    public class NextSpinWillBeRespin : ICondition
    {
        public bool Execute(SpinResponseEx response)
        {
            return response.Respin.NextSpinWillBeRespin;
        }
    }
}
