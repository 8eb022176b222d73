/*
 * Declares a generic, cancellable async load of named assets, which returns them keyed by string
 * as a reference type T.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.AceMachine.Common.Service.Services
{
    internal interface IAceMachineDynamicAssetsService
    {
        Task<Dictionary<string, T>> LoadDynamicAssets<T>(IEnumerable<string> assetNames, CancellationToken ct)
            where T : class;
    }
}
