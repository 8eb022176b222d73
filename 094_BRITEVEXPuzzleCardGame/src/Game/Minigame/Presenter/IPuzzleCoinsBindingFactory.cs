/*
 * Creates a data view binding for a skin, with two optional callbacks for when a cell view is
 * created and when it is being destroyed.
 */
namespace BRITEVEX.PuzzleCardGame.Game.Minigame.Presenter
{
    using System;
    using View;
    using Monosyne.MVC;
    using Common.View;

    public interface IPuzzleCoinsBindingFactory
    {
        /// <summary>
        /// Both callbacks default to null, so a caller may pass neither, one or both.
        /// </summary>
        DataViewBinding CreateBinding(IPuzzleGameSkin gameSkin, Action<IPuzzleMinigameCellView> onItemViewCreated = null, Action<IPuzzleMinigameCellView> onItemViewDestroying = null);
    }
}
