/*
 * Internal contract for staged loading of chase state, static assets, dynamic assets,
 * miscellaneous dynamic assets and tutorial data, each reporting success as a bool.
 */
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.XHunt.Loading.Interactor
{
internal interface IXHuntLoadingInteractor
{
Task<bool> LoadChaseState(CancellationToken stopToken);
Task<bool> LoadStaticAssets(CancellationToken stopToken);
Task<bool> LoadDynamicAssets(CancellationToken stopToken);
Task<bool> LoadMiscDynamicAssets(CancellationToken stopToken);
/// <summary>
/// Unlike the other loaders it takes no CancellationToken, so callers cannot cancel it.
/// </summary>
Task<bool> LoadTutorialData();
}
}
