// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine).
using System.Threading;
using System.Threading.Tasks;
using Monosyne;

namespace BRITEVEX.FeatureMachineCommon.Loading.Interactor
{
    public interface IMachineLoadingInteractor
    {
        /// <summary>Loads the machine's scenes (the remote assets of the tag); throws when they cannot be had.</summary>
        Task<Unit> LoadStaticAssets(string assetsTag, CancellationToken stopToken);

        /// <summary>Loads the machine's state from the server and the icons its reels show.</summary>
        Task<Unit> LoadDynamicAssetsAndState(CancellationToken stopToken);
    }
}
