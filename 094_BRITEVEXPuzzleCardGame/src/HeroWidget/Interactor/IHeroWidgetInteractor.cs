/*
 * Widget-facing contract with readiness and availability flags and a ready time. It also declares
 * an asynchronous per-hero initialize that returns a bool, an asynchronous play that takes a view
 * context, and a per-hero feature check.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using SF.Common.UI;

namespace BRITEVEX.PuzzleCardGame.HeroWidget.Interactor
{
    public interface IHeroWidgetInteractor
    {
        bool IsGameReady { get; }
        bool IsGameAvailable { get; }
        DateTime GameReadyTime { get; }
        Task<bool> InitializePuzzleGame(int heroId, CancellationToken cancellationToken);
        Task<Unit> PlayPuzzleGame(int heroId, IViewContext viewContext, CancellationToken cancellationToken);
        bool IsFeatureEnabled(int heroId);
    }
}
