/*
 * Supplies the out-of-picks view through Autofac. The view is built from the scene variant chosen
 * by the current game skin.
 */
using Autofac;
using SF.Common.UI;
using BRITEVEX.PuzzleCardGame.Game.Common.View;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.PuzzleCardGame.Game.OutOfPicks.View
{
    public partial interface IPuzzleGameOutOfPicksViewProvider : IViewProvider<IPuzzleGameOutOfPicksView>
    {
    }

    public class PuzzleGameOutOfPicksViewProvider : ViewProvider<IPuzzleGameOutOfPicksView, PuzzleGameOutOfPicksView>, IPuzzleGameOutOfPicksViewProvider
    {
        private readonly IPuzzleGameSkin _gameSkin;

        public PuzzleGameOutOfPicksViewProvider(IComponentContext context, IPuzzleGameSkin gameSkin)
            : base(context)
        {
            _gameSkin = gameSkin;
        }

        /// <summary>
        /// Passes null and the skin's OutOfPicksSceneIndex to GetView. The index picks one of the
        /// two scene assets that the view declares.
        /// </summary>
        public IPuzzleGameOutOfPicksView GetCurrentView() => GetView(null, _gameSkin.OutOfPicksSceneIndex);
    }

}
