/*
 * Shows the onboarding tutorial with scrolling locked, and while it plays, moves the map back
 * toward offset zero. Start notifies the caller first and reads the tutorial's animation length.
 * Once the total elapsed time reaches that length, Update shows the header, hides the tutorial,
 * unlocks scrolling and finishes.
 */
using BRITEVEX.LevelMap.MapPopup.Contract;
using BRITEVEX.LevelMap.MapPopup.ViewModel;
using System;

namespace BRITEVEX.LevelMap.MapPopup.Scenario
{
    public class LevelMapOnBoardingScenario : LevelMapScenarioBase
    {
        private const int ScrollOffsetDelta = 25;
        private int _totalTimeDuration;
        private float _onBoardingAnimationDuration;
        private readonly Action _onScenarioStarted;

        public LevelMapOnBoardingScenario(LevelMapPopupViewModel model, ILevelMapPopupBehaviourView view, Action onScenarioStarted) : base(model, view)
        {
            _onScenarioStarted = onScenarioStarted;
        }

        protected override void Start()
        {
            _onScenarioStarted.Invoke();
            View.IsScrollLocked = true;
            View.OnBoardingView.ShowTutorial();
            _onBoardingAnimationDuration = View.OnBoardingView.GetAnimationDuration();
        }

        protected override void Update(int elapsedTime)
        {
            if (_totalTimeDuration >= _onBoardingAnimationDuration)
            {
                View.ShowHeaderAfterOnBoarding();
                View.OnBoardingView.HideTutorial();
                View.IsScrollLocked = false;
                Finish();
            }
            else if(Model.ScrollOffset > 0)
            {
                // The step is a fixed 25 per frame, whatever the elapsed time, so an offset of 10
                // is passed on as -15.
                View.SetScrollOffset(Model.ScrollOffset - ScrollOffsetDelta);  
            }

            _totalTimeDuration += elapsedTime;
        }
    }
}
