/*
 * Holds the bottom panel's star and super-star totals and derives the progress-bar fill and the
 * highest milestone reached, raising events after each change. AddStars recomputes progress, then
 * the wheel index, then raises StarsChanged, so handlers see consistent values. AddSuperStars only
 * updates the count. Zero deltas are ignored, and each event starts with an empty handler so it
 * can be raised without a null check.
 */
using System;

namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.Presenter.BottomPanel
{
    internal class BottomPanelStateHolder
    {
        public event Action<int> SuperStarsChanged = c => { };
        public event Action<int> StarsChanged = c => { };
        public event Action<int, int> WheelChanged = (c, i) => { };
        public event Action<float, float> ProgressChanged = (c, i) => { };
        private readonly int[] _milestones;
        private readonly float[] _cutouts;
        private readonly int _totalStars;
        /// <summary>
        /// -1 means no milestone has been reached. WheelChanged fires only when the index actually
        /// changes.
        /// </summary>
        private int _currentWheelIndex = -1;

        public BottomPanelStateHolder(int[] milestones, float[] cutouts, int targetSuperStars, int totalStars)
        {
            _milestones = milestones;
            _cutouts = cutouts;
            _totalStars = totalStars;
            TargetSuperStars = targetSuperStars;
        }

        public float Progress { get; private set; }
        public int Stars { get; private set; }
        public int SuperStars { get; private set; }
        public int TargetSuperStars { get; }

        public int CurrentWheelIndex
        {
            get => _currentWheelIndex;
            private set
            {
                if (value != _currentWheelIndex)
                {
                    var prev = _currentWheelIndex;
                    _currentWheelIndex = value;
                    WheelChanged(prev, _currentWheelIndex);
                }
            }
        }

        public int RemainingStars => _totalStars - Stars;

        /// <summary>
        /// Reaching the target exactly is enough to activate the special wheel.
        /// </summary>
        public bool SpecialWheelActive => SuperStars >= TargetSuperStars;
        public bool CanGoSpin => CurrentWheelIndex >= 0;

        public void AddStars(int delta)
        {
            if (delta == 0)
            {
                return;
            }
            
            Stars += delta;
            UpdateProgress();
            UpdateCurrentWheel();
            StarsChanged(delta);
        }

        public void AddSuperStars(int delta)
        {
            if (delta == 0)
            {
                return;
            }
            
            SuperStars += delta;
            SuperStarsChanged(delta);
        }

        /// <summary>
        /// Builds a piecewise-linear fill: the full cutout for each milestone reached, plus a
        /// linear share of the next segment. For example, milestones 10, 20, 40 with cutouts 0.3,
        /// 0.6, 1 and 30 stars give 0.6 + (30-20)/(40-20) × 0.4 = 0.8, and 40 or more stars give 1.
        /// ProgressChanged is raised even when the value does not change.
        /// </summary>
        private void UpdateProgress()
        {
            var previous = Progress;
            var progress = 0f;
            for (var i = 0; i < _milestones.Length; i++)
            {
                if (Stars >= _milestones[i])
                {
                    progress = _cutouts[i];
                    continue;
                }
                
                var prevMilestone = i > 0 ? _milestones[i - 1] : 0;
                var prevCutout = i > 0 ? _cutouts[i - 1] : 0f;
                var milestone = _milestones[i];
                var normalizedIncrement = (float) (Stars - prevMilestone) / (milestone - prevMilestone);
                progress += normalizedIncrement * (_cutouts[i] - prevCutout);
                break;
            }

            Progress = progress;
            ProgressChanged(previous, Progress);
        }

        /// <summary>
        /// Scans from the last milestone down, so the highest milestone reached wins.
        /// </summary>
        private void UpdateCurrentWheel()
        {
            for (var i = _milestones.Length - 1; i >= 0; i--)
            {
                var milestone = _milestones[i];
                if (Stars >= milestone)
                {
                    CurrentWheelIndex = i;
                    return;
                }
            }
            CurrentWheelIndex = -1;
        }

        public int GetCurrentMilestoneTargetStars()
        {
            if (CurrentWheelIndex >= 0)
            {
                return _milestones[CurrentWheelIndex];
            }

            return 0;
        }

        /// <summary>
        /// Returns the stars past the reached milestone; for example, 14 stars at milestone 10
        /// gives 4. Returns 0 when no milestone is reached.
        /// </summary>
        public int GetStarsDelta() 
        { 
            if (CurrentWheelIndex >= 0) 
            {
                var current = _milestones[CurrentWheelIndex]; 
                var prev = current; 
                return Stars - prev; 
            } 
 
            return 0; 
        } 
 
        /// <summary>
        /// Returns the super stars above the target, or 0 at or below it.
        /// </summary>
        public int GetSuperstarsDelta() 
        { 
            if (SuperStars > TargetSuperStars) 
            { 
                return SuperStars - TargetSuperStars; 
            } 
 
            return 0; 
        } 
    }

}
