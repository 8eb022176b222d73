/*
 * Holds a move count with the timestamp it came from. TryUpdateCount replaces both only when the
 * new timestamp is strictly newer, while Reset overwrites both unconditionally.
 */
namespace BRITEVEX.BoardGame.Model {
    public class BoardMovesCounter {
        public int Count { get; private set; }
        public long Timestamp { get; private set; }

        public BoardMovesCounter(int count = 0, long timestamp = 0) {
            Reset(count, timestamp);
        }

        public bool TryUpdateCount(int count, long timestamp) {
            if (timestamp > Timestamp) {
                Timestamp = timestamp;
                Count = count;
                return true;
            }

            return false;
        }

        public void Reset(int count, long timestamp = 0) {
            Count = count;
            Timestamp = timestamp;
        }
    }
}
