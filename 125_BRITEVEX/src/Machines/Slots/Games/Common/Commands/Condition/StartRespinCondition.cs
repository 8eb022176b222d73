/*
 * True only on a spin that is not itself a respin but that leads into one. This is the first step
 * into a respin sequence.
 */
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;

namespace BRITEVEX.Machines.Slots.Games.Common.Commands.Condition
{
    public class StartRespinCondition : ICondition
    {
        public bool Execute(SpinResponseEx response)
        {
            return !response.Respin.WasRespin && response.Respin.NextSpinWillBeRespin;
        }
    }
}
