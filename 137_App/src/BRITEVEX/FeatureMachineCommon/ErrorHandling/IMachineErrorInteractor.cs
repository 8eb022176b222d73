// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine).

namespace BRITEVEX.FeatureMachineCommon.ErrorHandling
{
    public interface IMachineErrorInteractor
    {
        /// <summary>Brings the machine's state back in line with the server's after a failure.</summary>
        void RunRecoveryLogic();
    }
}
