// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine).
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.FeatureMachineCommon.Common.Service.Services
{
    public interface IMachineDynamicAssetsService
    {
        Task<Dictionary<string, T>> LoadDynamicAssets<T>(IEnumerable<string> assetNames, CancellationToken ct) where T : class;
    }
}
