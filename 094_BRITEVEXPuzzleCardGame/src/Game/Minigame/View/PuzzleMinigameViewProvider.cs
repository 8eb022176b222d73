/*
 * Hands out the minigame view for the configured skin by asking the base provider for the view at
 * the skin's game scene index.
 */
using Autofac;
using BRITEVEX.Viper.Extensions;
using XLog;
using BRITEVEX.PuzzleCardGame.Game.Common.View;

namespace BRITEVEX.PuzzleCardGame.Game.Minigame.View
{
    public class PuzzleMinigameViewProvider : ViewProvider<IPuzzleMinigameView, PuzzleMinigameView>, IPuzzleMinigameViewProvider
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(PuzzleMinigameViewProvider)); 

        private readonly IPuzzleGameSkin _gameSkin;

        public PuzzleMinigameViewProvider(IComponentContext context, IPuzzleGameSkin gameSkin) : base(context)
        {
            _gameSkin = gameSkin;
        }
        
        public IPuzzleMinigameView GetCurrentView()
        {
            try
            {
                // Only OutOfMemoryException is caught. It is logged with the skin type and null is
                // returned, so callers must handle a null view; any other exception propagates.
                return GetView(null, _gameSkin.GameSceneIndex);
            }
            catch (System.OutOfMemoryException e)
            {
                Log.Error("Out of memory while creating IPuzzleMinigameView with skin " + _gameSkin.SkinType, e);
                return null;
            }
        }
    }
}
