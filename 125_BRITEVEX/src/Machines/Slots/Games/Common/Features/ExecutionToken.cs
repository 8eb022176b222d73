/*
 * Holds a single settable readiness flag that satisfies the animation builder's execution token
 * contract.
 */
using BRITEVEX.AnimationBuilder.Contracts;


namespace BRITEVEX.Machines.Slots.Games.Common.Features
{
    public class ExecutionToken : IExecutionToken
    {
        public bool IsReady { get; set; }
    }
}
