/*
 * Shared holder for the current presentation root and the task of the pending activate-and-start
 * run; both start null.
 */
namespace BRITEVEX.PuzzleCardGame.Game.Root.Storage
{
    using System.Threading.Tasks;
    using Monosyne;
    using Viper;

    internal class PuzzleCardGameFeatureStorage : IPuzzleCardGameFeatureStorage
    {
        #region Implementation of IPuzzleCardGameFeatureStorage

        public Task<Unit> FeatureTask { get; set; }
        public PresentationRoot Feature { get; set; }

        #endregion
    }
}
