/*
 * Loads assets asynchronously and reports a bool. Unlike the loading interactor, it takes no
 * token.
 */
namespace BRITEVEX.PuzzleCardGame.Game.Loading.Interactor
{
    using System.Threading.Tasks;

    internal interface IPuzzleGameAssetsLoader
    {
        Task<bool> LoadAssets();
    }
}
