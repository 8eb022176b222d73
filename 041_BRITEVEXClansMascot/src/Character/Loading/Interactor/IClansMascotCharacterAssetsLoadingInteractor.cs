/*
 * Loads the mascot character's assets, can be cancelled, and reports success as a bool.
 */
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.ClansMascot.Character.Loading.Interactor
{
    internal interface IClansMascotCharacterAssetsLoadingInteractor
    {
        Task<bool> LoadClansMascotCharacterAssets(CancellationToken stopToken);
    }
}
