/*
 * Shows the city gate, either still or animated. When the tutorial was shown, Start shows the
 * still view and finishes at once. Otherwise it locks scrolling, plays the gate animation and
 * records its length, and Update unlocks scrolling and finishes once total elapsed time reaches
 * that length.
 */
using BRITEVEX.LevelMap.Api.Model;
using BRITEVEX.LevelMap.MapPopup.Contract;
using BRITEVEX.LevelMap.MapPopup.ViewModel;

namespace BRITEVEX.LevelMap.MapPopup.Scenario
{
    public class LevelMapSlotoCityScenario : LevelMapScenarioBase
    {
        private readonly bool _isTutorialShown;

        private int _totalTimeDuration;
        private float _slotoCityGateAnimationDuration;

        public LevelMapSlotoCityScenario(LevelMapPopupViewModel model, ILevelMapPopupBehaviourView view, bool isTutorialShown) : base(model, view)
        {
            _isTutorialShown = isTutorialShown;
        }

        protected override void Start()
        {
            if (_isTutorialShown)
            {
                View.ShowSlotoCityStatic();
                Finish();
            }
            else
            {
                View.IsScrollLocked = true;
                View.ShowSlotoCityAnim();
                _slotoCityGateAnimationDuration = View.GetSlotoCityAnimationDuration();
            }
        }

        protected override void Update(int elapsedTime)
        {
            // On the still path the duration stays zero, but the base class ends the scenario on
            // the first frame, before Update runs.
            if (_totalTimeDuration >= _slotoCityGateAnimationDuration)
            {
                View.IsScrollLocked = false;
                Finish();
            }

            _totalTimeDuration += elapsedTime;
        }
    }
}
