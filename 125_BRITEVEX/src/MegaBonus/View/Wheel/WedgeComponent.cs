/*
 * Drives one wheel wedge. It forwards a WedgeConfig's two labels as events to the sector and text
 * state machines, and it keeps the raw value while showing it formatted.
 */
using Monosyne.Events;
using BRITEVEX.MegaBonus.Tools;

namespace BRITEVEX.MegaBonus.View.Wheel
{
    public class WedgeComponent
    {
        public readonly int Id;

        private readonly WedgeSectorView _sectorView;
        private readonly WedgeTextView _sectorTexts;
        private readonly IMegaBonusValuesFormatter _valuesFormatter;

        public double Value;

        public WedgeComponent(int id, WedgeSectorView sectorView, WedgeTextView sectorTexts, IMegaBonusValuesFormatter valuesFormatter)
        {
            Id = id;
            _sectorView = sectorView;
            _sectorTexts = sectorTexts;
            _valuesFormatter = valuesFormatter;
            // Needs an initialized sector view; the black wedge animation stays hidden until
            // PlayToBlackWedgeAnimation.
            _sectorView.BlackWedgeAnim_HideAnim();
        }

        public void SetCurrentState(Model.WedgeConfig state)
        {
            _sectorView.WedgeContainer.StateMachine.SendEvent(new ParamEvent<string>(state.WedgeLabel));
            _sectorTexts.ValueContainer.StateMachine.SendEvent(new ParamEvent<string>(state.TextLabel));
        }

        public void SetValue(double value)
        {
            // Value keeps the unformatted number, so callers can read it back without parsing the
            // text.
            Value = value;
            _sectorTexts.SetValue(_valuesFormatter.Format(Value));
        }

        public void PlayToBlackWedgeAnimation() => _sectorView.BlackWedgeAnim_ShowAnim();
    }
}
