/*
 * Loads assets asynchronously and reports a bool; the stop token allows the load to be cancelled.
 */
namespace BRITEVEX.PuzzleCardGame.Game.Loading.Interactor
{
    using System.Threading;
    using System.Threading.Tasks;

    internal interface IPuzzleGameLoadingInteractor
    {
        Task<bool> LoadAssets(CancellationToken stopToken);
    }
}
