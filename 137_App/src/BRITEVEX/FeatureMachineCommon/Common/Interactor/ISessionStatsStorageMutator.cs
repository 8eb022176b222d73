// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine).
using BRITEVEX.FeatureMachineCommon.Common.Model.Models;

namespace BRITEVEX.FeatureMachineCommon.Common.Interactor
{
    public interface ISessionStatsStorageMutator
    {
        void AddSpinResult(SpinResultModel spinResult);
    }
}
