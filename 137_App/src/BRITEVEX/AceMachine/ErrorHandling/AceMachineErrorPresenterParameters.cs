// The program's own ace machine code (125/AceMachine), written from its callers and its contracts in 125/AceMachine (after the trophy machine's, in 125/TrophyMachine).
using System;

namespace BRITEVEX.AceMachine.ErrorHandling
{
    /// <summary>The failure the error presenter shows.</summary>
    internal class AceMachineErrorPresenterParameters
    {
        public AceMachineErrorPresenterParameters(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; }
    }
}
