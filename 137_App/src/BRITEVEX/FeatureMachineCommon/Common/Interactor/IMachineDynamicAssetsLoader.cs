// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine).
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.FeatureMachineCommon.Common.Interactor
{
    public interface IMachineDynamicAssetsLoader
    {
        Task<Dictionary<string, Stream>> LoadDynamicAssets(IEnumerable<string> reelIconNames, CancellationToken stopToken);
    }
}
