/*
 * Builds a data-to-view binding that turns each PuzzleMinigameCellViewData item into a
 * PuzzleMinigameCell view created on demand. The skin passed to CreateBinding picks the scene
 * variant and configures every cell. The two optional callbacks let the caller observe when cells
 * are created and destroyed.
 */
using System;
using Monosyne.MVC;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.View;
using BRITEVEX.PuzzleCardGame.Game.Common.View;
using BRITEVEX.PuzzleCardGame.Game.Minigame.View;

namespace BRITEVEX.PuzzleCardGame.Game.Minigame.Presenter
{
    public class PuzzleCoinsBindingFactory: IPuzzleCoinsBindingFactory
    {
        private readonly UIFactory _uiFactory;

        public PuzzleCoinsBindingFactory(UIFactory uiFactory)
        {
            _uiFactory = uiFactory;
        }

        public DataViewBinding CreateBinding(IPuzzleGameSkin gameSkin, 
                                                        Action<IPuzzleMinigameCellView> onItemViewCreated = null, 
                                                        Action<IPuzzleMinigameCellView> onItemViewDestroying = null)
        {
            var binding = new DataViewBindingEx();
            binding.Bind<PuzzleMinigameCellViewData, PuzzleMinigameCell>();
            // The factory runs once per cell view, so CellSceneIndex is read when each cell is
            // created, not when the binding is built.
            binding.RegisterViewFactory<PuzzleMinigameCell>(() =>
                {
                    var cellSceneIndex = gameSkin.CellSceneIndex;
                    var cell = _uiFactory.Create<PuzzleMinigameCell, MultiSceneResourceAttribute>(true, cellSceneIndex);
                    cell.InitializeCellView(gameSkin);                    
                    // Runs after InitializeCellView, so the callback receives a cell already
                    // configured for the skin.
                    onItemViewCreated?.Invoke(cell);
                    if (onItemViewDestroying != null)
                    {
                        cell.OnDestroy += onItemViewDestroying;
                    }
                    return cell;
                });
            return binding;
        }
    }    
}
