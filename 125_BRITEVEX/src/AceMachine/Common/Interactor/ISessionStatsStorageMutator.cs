/*
 * Declares one call that adds a spin result model to the session stats.
 */
using BRITEVEX.FeatureMachineCommon.Common.Model.Models;

namespace BRITEVEX.AceMachine.Common.Interactor
{
    internal interface ISessionStatsStorageMutator
    {
        void AddSpinResult(SpinResultModel spinResult); 
    }
}
