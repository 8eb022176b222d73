/*
 * Declares one cancellable async load that takes reel icon names and returns streams keyed by
 * string, the same dictionary shape that IAceMachineStateManager.UpdateState and
 * IDynamicAssetsStorageMutator.UpdateStorage accept.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using ContentSystem.Helpers.Parsing.Common;
using ContentSystem.Helpers.Reading;
using BRITEVEX.AceMachine.Common.Service.Services;
using BRITEVEX.AceMachine.Common.Storage;

namespace BRITEVEX.AceMachine.Common.Interactor
{
    internal interface IAceMachineDynamicAssetsLoader
    {
        Task<Dictionary<string, Stream>> LoadDynamicAssets(IEnumerable<string> reelIconNames, CancellationToken stopToken);
    }
}
