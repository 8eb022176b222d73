/*
 * Holds the mutable state of one minigame session: counters for picks and purchases left, the pick
 * results gathered so far, the items not yet completed, and the game data. The counters and item
 * lists are exposed as read-only reactive properties or an observable collection. Readers can
 * follow changes to them, while only the setters here modify them.
 */
using System.Collections.Generic;
using Monosyne;
using SF.Common;
using BRITEVEX.PuzzleCardGame.Game.Common.Model;

namespace BRITEVEX.PuzzleCardGame.Game.Minigame.Storage
{
    public class PuzzleMinigameStorage : IPuzzleMinigameStorageMutable
    {
        private readonly ReactiveProperty<int> _purchasesLeft;
        private readonly ReactiveProperty<int> _pickLeft;
        private readonly ObservableCollection<PuzzleGamePickResult> _completedItems;

        private readonly ReactiveProperty<IEnumerable<PuzzleGamePickResult>> _notCompletedPicks;

        public IReadOnlyProperty<int> PicksLeft => _pickLeft;
        public IReadOnlyObservableCollection<PuzzleGamePickResult> CompletedItems => _completedItems;
        /// <summary>
        /// Data is a plain property, so replacing it through SetData raises no change notification.
        /// </summary>
        public PuzzleGameData Data  { get; private set; }
        public IReadOnlyProperty<IEnumerable<PuzzleGamePickResult>> NonCompletedItems => _notCompletedPicks;
        public IReadOnlyProperty<int> PurchasesLeft => _purchasesLeft;

        public PuzzleMinigameStorage()
        {            
            _completedItems = new ObservableCollection<PuzzleGamePickResult>();
            _notCompletedPicks = new ReactiveProperty<IEnumerable<PuzzleGamePickResult>>();
            _purchasesLeft = new ReactiveProperty<int>();
            _pickLeft = new ReactiveProperty<int>();
        }

        public void AddPickResult(PuzzleGamePickResult pickResult)
        {
            // Appends without checking for duplicates; nothing in this class removes or clears
            // completed items.
            _completedItems.Add(pickResult);
        }

        public void SetPicksLeft(int left)
        {
            _pickLeft.Set(left);
        }

        public void SetData(PuzzleGameData state)
        {
            Data = state;
        }

        public void SetNotCompletedItems(IEnumerable<PuzzleGamePickResult> items)
        {
            _notCompletedPicks.Set(items);
        }

        public void SetPurchasesLeft(int leftCount)
        {
            _purchasesLeft.Set(leftCount);
        }
    }    
}
