/*
 * Carries the inputs of the out-of-coins flow: the controller whose stop token the flow checks, a
 * lifetime scope, the minimum bet compared against the real balance, and a decrease-bet flag.
 */
using Autofac;
using SF.Common.Controllers.Infra;

namespace BRITEVEX.Machines.PlayOnLowBet.Params
{
    public class OutOfCoinsFlowParams
    {
        public readonly IControllerBase ParentController;
        public readonly ILifetimeScope Scope;
        
        public readonly double MinBet;
        public readonly bool IsDecreaseBet;

        public OutOfCoinsFlowParams(IControllerBase parentController, double minBet, bool isDecreaseBet, ILifetimeScope scope)
        {
            ParentController = parentController;
            MinBet = minBet;
            IsDecreaseBet = isDecreaseBet;
            Scope = scope;
        }
    }
}
