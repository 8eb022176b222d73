// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine, 125/AceMachine).
using System.Collections.Generic;
using System.Linq;

namespace BRITEVEX.FeatureMachineCommon.Reel.View
{
    /// <summary>
    /// Deals the strip's items in order, looping. Once a result is set it deals the loop items asked for (to the end of
    /// their round), then the result's items from the one above the stop position (off screen) down, one a slot, and
    /// then holds them.
    /// </summary>
    public class MachineReelEngine : IMachineReelEngine, BRITEVEX.AceMachine.Reel.View.IAceMachineReelEngine
    {
        private List<string> _items = new List<string>();
        private int _holdersCount;
        private int _position;
        private bool _spinning;
        private readonly Queue<string> _stopItems = new Queue<string>();
        private int _loopItemsLeft;
        private bool _resultSet;
        private readonly List<string> _shownStopItems = new List<string>();

        public void Initialize(IEnumerable<string> reelItems, int holdersCount, int visibleItemsCount)
        {
            _items = reelItems?.ToList() ?? new List<string>();
            _holdersCount = holdersCount;
            _position = 0;
        }

        public void Start()
        {
            _spinning = true;
            _resultSet = false;
            _stopItems.Clear();
            _shownStopItems.Clear();
        }

        public void Stop()
        {
            _spinning = false;
        }

        public void SetResult(IEnumerable<string> finalReelItems, int stopPosition, int loopItemsCountBeforeStop)
        {
            var items = finalReelItems?.ToList() ?? new List<string>();
            if (items.Count == 0) return;
            _items = items;
            // The stop items start a round (slot 0 takes the first), so the loop runs on to the round's end.
            _loopItemsLeft = loopItemsCountBeforeStop + (_holdersCount - loopItemsCountBeforeStop % _holdersCount) % _holdersCount;
            _stopItems.Clear();
            _shownStopItems.Clear();
            for (var i = 0; i < _holdersCount; i++)
                _stopItems.Enqueue(items[((stopPosition - 1 + i) % items.Count + items.Count) % items.Count]);
            _resultSet = true;
        }

        public bool IsReachStopItems() => _resultSet && _stopItems.Count == 0;

        public string NextItem()
        {
            if (_resultSet)
            {
                if (_loopItemsLeft > 0)
                {
                    _loopItemsLeft--;
                    return NextStripItem();
                }
                if (_stopItems.Count > 0)
                {
                    var item = _stopItems.Dequeue();
                    _shownStopItems.Add(item);
                    return item;
                }
                return _shownStopItems.Count > 0 ? _shownStopItems[_shownStopItems.Count - 1] : NextStripItem();
            }
            return NextStripItem();
        }

        private string NextStripItem()
        {
            if (_items.Count == 0) return null;
            var item = _items[_position % _items.Count];
            _position = (_position + 1) % _items.Count;
            return item;
        }
    }
}
