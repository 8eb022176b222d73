/*
 * Contract for a single minigame cell view. It is a data view for cell data, a scroll item and
 * disposable, and it raises OnDestroy and Clicked with itself as the argument. It exposes its
 * node, position and a settable draw order. Its async methods show a pick result, reset the state
 * with an upgraded flag, or run a transition, and each returns a Unit task.
 */
namespace BRITEVEX.PuzzleCardGame.Game.Minigame.View
{
    using ContentSystem.Scenes;
    using System;
    using System.Threading.Tasks;
    using Monosyne;
    using Monosyne.MVC;
    using Monosyne.Scene.V3;
    using SF.Common.UI.ModelView;

    public interface IPuzzleMinigameCellView : IDataView<PuzzleMinigameCellViewData>, IScrollItem, IDisposable, IDisposableOwner
    {
        /// <summary>
        /// The sender is passed as the argument, so one handler can serve many cells.
        /// </summary>
        event Action<IPuzzleMinigameCellView> OnDestroy;

        event Action<IPuzzleMinigameCellView> Clicked;

        PuzzleMinigameCellViewData ViewData { get; }

        Vector2D Position { get; }

        AbstractNode Node { get; }

        int DrawOrder { get; set; }

        Task<Unit> SetResult(PuzzleGamePickResultViewData pickResult);

        Task<Unit> ResetState(bool upgraded);

        Task<Unit> RunTransitionAnimation();
    }
}
