/*
 * Exposes the item data together with the completed pick results.
 */
namespace BRITEVEX.PuzzleCardGame.Game.Minigame.Interactor
{
    using global::BonusGame.Api.Model.Dto.V1;
    using System.Collections.Generic;
    using Common.Model;
    using SF.Common;

    public interface IPuzzleMinigameItemsInteractor
    {
        IEnumerable<PuzzleGameItem> ItemsData { get; }

        /// <summary>
        /// Observable here, while the picks interactor offers the same results as a plain
        /// IEnumerable.
        /// </summary>
        IReadOnlyObservableCollection<PuzzleGamePickResult> CompletedItems { get; }
    }
}
