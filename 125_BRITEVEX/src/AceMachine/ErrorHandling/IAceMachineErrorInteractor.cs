/*
 * Declares one parameterless recovery call that returns nothing.
 */
namespace BRITEVEX.AceMachine.ErrorHandling
{
    internal interface IAceMachineErrorInteractor
    {
        void RunRecoveryLogic();
    }
}
