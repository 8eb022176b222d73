/*
 * Plays the avatar's hop-by-hop walk from the last displayed level up to a target level, one frame
 * at a time. Each step advances _currentStep, puts the avatar model on that level and picks a jump
 * animation, or a landing animation once the target is reached or no next level exists. A step
 * lasts as long as its animation. The avatar stays put until the view raises TookOff; after that
 * its location is interpolated from the current level to the next over the time left in the step.
 * Every frame the scroll eases toward the focus point, and the finish view can be requested once.
 */
using BRITEVEX.LevelMap.Api.Model;
using BRITEVEX.LevelMap.MapPopup.Contract;
using BRITEVEX.LevelMap.MapPopup.Helper;
using BRITEVEX.LevelMap.MapPopup.Presenter.Items;
using BRITEVEX.LevelMap.MapPopup.ViewModel;
using System;

namespace BRITEVEX.LevelMap.MapPopup.Scenario
{
    public class LevelMapAvatarJumpingScenario : LevelMapScenarioBase
    {
        // ReSharper disable once StyleCop.SA1311
        private const float FocusSmoothCoefficient = 0.05f;
        /// <summary>
        /// The scroll must be closer than this to the focus target before the finish view may be
        /// requested.
        /// </summary>
        private const float MinimalSmoothGap = 5;

        private readonly LevelMapAvatarViewModel _avatarModel;
        private readonly ILevelMapAvatarView _avatarView;
        private readonly Action _itIsTimeToShowFinish;
        private readonly Action<int> _onScenarioFinishedOnLevel;
        private readonly int _targetLevel;

        private int _currentStep;
        private float _targetFocus;
        private float _totalDuration;
        private float _flyingDuration;
        private bool _holdLocation;
        private int _time;
        private int _flyingTime;
        private bool _isLastAnimation;
        private bool _wasShowFinishFired;

        public LevelMapAvatarJumpingScenario(LevelMapPopupViewModel model, ILevelMapPopupBehaviourView view, int targetLevel, Action itIsTimeToShowFinish, Action<int> onScenarioFinishedOnLevel) 
            : base(model, view)
        {
            _itIsTimeToShowFinish = itIsTimeToShowFinish;
            _onScenarioFinishedOnLevel = onScenarioFinishedOnLevel;

            _avatarView = View.AvatarView;
            _avatarModel = Model.AvatarModel;
            _targetLevel = targetLevel;

            // Starts one below the last displayed level because InitNextStep increments before
            // using it, so the first step lands on LastMapDisplayLevel itself.
            _currentStep = Model.LastMapDisplayLevel - 1;
        }

        protected override void Start()
        {
            _avatarView.TookOff += StartMoving;
            _avatarView.ActivateLevel += TryActivateCurrentLevel;
            View.IsScrollLocked = true;
        }

        protected override void Update(int elapsedTime)
        {
            // _time and _totalDuration both start at zero, so the first frame enters this loop and
            // starts the first step. Later frames enter it once the step's elapsed time reaches
            // its animation length. A zero-length animation makes it start the next step at once
            // in the same frame.
            while (_time >= _totalDuration)
            {
                // Once the landing animation has run its full length, the scenario ends instead of
                // starting another step.
                if (_isLastAnimation)
                {
                    FinishScenario();
                    return;
                }

                var animationName = InitNextStep();
                _avatarView.Play(animationName);
            }

            if (!_holdLocation)
            {
                // Progress is the share of flight time already used, e.g. 100 ms of a 400 ms
                // flight puts the avatar a quarter of the way to the next level. The location is
                // set before this frame's time is added.
                var flyingProgress = _flyingTime / _flyingDuration;
                _avatarModel.Location = StartLocation + (FinishLocation - StartLocation) * flyingProgress;

                _flyingTime += elapsedTime;
            }

            _targetFocus = LevelMapCalculations.CalculateScrollProgressFocus(Model);

            // Closes 5% of the gap to the focus target each frame, e.g. offset 100 with target 200
            // moves to 105.
            View.SetScrollOffset(Model.ScrollOffset + (_targetFocus - Model.ScrollOffset) * FocusSmoothCoefficient);

            if (Model.IsFinishState)
            {
                TryShowFinishView();
            }

            _time += elapsedTime;
        }

        private string InitNextStep()
        {
            _currentStep++;
            _avatarModel.SetCurrentLevel(Model.TryGetModelByLevel(_currentStep));

            string stateName;
            // Jumps on only while below the target and while a next level exists. Otherwise this
            // is the landing step and _isLastAnimation ends the scenario when it finishes.
            if (_currentStep < _targetLevel && _avatarModel.NextLevel != null)
            {
                var currentLevelType = _avatarModel.CurrentLevel.LevelType;
                var nextLevelType = _avatarModel.NextLevel.LevelType;
                var nextLevelIsFinishLevel = _avatarModel.NextLevel.IsLast;
                stateName = _avatarView.GetJumpStateId(currentLevelType, nextLevelType, nextLevelIsFinishLevel);
            }
            else
            {
                var type = _avatarModel.CurrentLevel.LevelType;
                var currentLevelIsFinishLevel = _avatarModel.CurrentLevel.IsLast;
                stateName = _avatarView.GetJumpCompletionStateId(type, currentLevelIsFinishLevel);
                _isLastAnimation = true;
            }

            // The check runs once per step and again every frame in Update, and _wasShowFinishFired
            // makes the callback fire at most once for the whole scenario.
            if (Model.IsFinishState)
            {
                TryShowFinishView();
            }

            _totalDuration = _avatarView.GetAnimationDuration(stateName);
            // Every step starts held in place until TookOff, and the timers restart so _time
            // measures the new animation.
            _holdLocation = true;
            _flyingDuration = 0;
            _time = 0;
            _flyingTime = 0;

            return stateName;
        }

        private void TryShowFinishView()
        {
            // Fires only once, only when the focus is not on the avatar, and only when the scroll
            // is within MinimalSmoothGap of its target.
            if (!_wasShowFinishFired && !LevelMapCalculations.IsFocusOnAvatar(Model) && Math.Abs(_targetFocus - Model.ScrollOffset) < MinimalSmoothGap)
            {
                _wasShowFinishFired = true;
                _itIsTimeToShowFinish.Invoke();
            }
        }

        private void FinishScenario()
        {
            // Unsubscribes the view events and releases the scroll lock taken in Start before
            // reporting the target level.
            _avatarView.TookOff -= StartMoving;
            _avatarView.ActivateLevel -= TryActivateCurrentLevel;
            View.IsScrollLocked = false;

            _onScenarioFinishedOnLevel.Invoke(_targetLevel);

            Finish();
        }

        /// <summary>
        /// These read the level the avatar stands on and the one after it, which the flight runs
        /// between.
        /// </summary>
        private float StartLocation => _avatarModel.CurrentLevel.Location;
        private float FinishLocation => _avatarModel.NextLevel.Location;

        private void StartMoving()
        {
            _holdLocation = false;
            // The flight fills whatever remains of the step after take-off, e.g. a 600 ms
            // animation that takes off at 200 ms flies for 400 ms.
            _flyingDuration = _totalDuration - _time;
        }

        private void TryActivateCurrentLevel()
        {
            // Only a milestone next level whose item is a milestone presenter plays the reaching
            // effect; the null-conditional chain does nothing for any other level.
            var levelModel = _avatarModel.NextLevel as LevelMapMilestoneItemViewModel;
            var levelItem = levelModel?.Item as LevelMapMilestoneItemPresenter;
            levelItem?.PlayMilestoneReaching();
        }
    }
}
