using System;
using System.Collections.Generic;

namespace BRITEVEX.HiddenObject.Common
{
    /// <summary>
    /// Counts the player's miss-clicks in a round; when the configured number of them falls within the configured
    /// interval (seconds), raises MissClickThresholdReached and starts counting anew.
    /// </summary>
    public class HiddenObjectGameMissClickHandler
    {
        private readonly Queue<DateTime> _recentMissClicks = new Queue<DateTime>();
        private int _maximumNumber;
        private TimeSpan _interval;

        public event Action MissClickThresholdReached;

        /// <summary>Miss-clicks since the last Reset.</summary>
        public int MissClickCount { get; private set; }

        public void Configure(int maximumNumber, float intervalSeconds)
        {
            _maximumNumber = maximumNumber;
            _interval = TimeSpan.FromSeconds(intervalSeconds);
        }

        public void HandleMissClick(DateTime now)
        {
            MissClickCount++;
            _recentMissClicks.Enqueue(now);
            while (_recentMissClicks.Count > 0 && now - _recentMissClicks.Peek() > _interval)
                _recentMissClicks.Dequeue();
            if (_maximumNumber > 0 && _recentMissClicks.Count >= _maximumNumber)
            {
                _recentMissClicks.Clear();
                MissClickThresholdReached?.Invoke();
            }
        }

        public void Reset()
        {
            MissClickCount = 0;
            _recentMissClicks.Clear();
        }
    }
}
