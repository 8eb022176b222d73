// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine).
using System;

namespace BRITEVEX.FeatureMachineCommon.ErrorHandling
{
    /// <summary>The failure an error presenter shows.</summary>
    public class MachineErrorPresenterParameters
    {
        public MachineErrorPresenterParameters(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; }
    }
}
