/*
 * Places the board's plain pins from config data and applies colour and style effects to them by
 * pin id. AddPin positions each pin view from its DTO, indexes it by id and adds its node to the
 * board view. The highlight calls look pins up in that index, and the view's ChangePinToDeluxe
 * event switches every indexed pin to its deluxe look.
 */
using System.Collections.Generic;
using BRITEVEX.Pachinko.Model.Config;
using BRITEVEX.Pachinko.View.Pins;
using BRITEVEX.Pachinko.View.Presenter.Interface;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Presenters.ViewModel;

namespace BRITEVEX.Pachinko.View.Presenter
{
    public class PachinkoPinsPresenter : PresenterBase<IPachinkoPinsView>
    {
        /// <summary>
        /// Keyed by the DTO id; Dictionary.Add throws on a repeated id, so each id can be added
        /// only once.
        /// </summary>
        private readonly Dictionary<int, IPinView> _pinViews;
        
        public PachinkoPinsPresenter(PresenterParameters parameters)
            : base(parameters)
        {
            _pinViews = new Dictionary<int, IPinView>();
            View.ChangePinToDeluxe += SwitchPinsToDeluxe;
        }

        public void AddPin(IPinView pin, PachinkoPinDto pinDto)
        {
            pin.Node.TransformModel.Position = new Monosyne.Vector2D(pinDto.x, pinDto.y);
            pin.Node.TransformModel.Angle = pinDto.rotation;
            _pinViews.Add(pinDto.id, pin);
            View.AddPin(pin.Node);
        }

        public void HighlightGreen(int pinId)
        {
            // Unknown ids are ignored, so a highlight for a pin that is not in this index has no
            // effect.
            if (_pinViews.TryGetValue(pinId, out var pin))
            {
                pin.HighlightGreen();
            }
        }

        public void HighlightRed(int pinId)
        {
            if (_pinViews.TryGetValue(pinId, out var pin))
            {
                pin.HighlightRed();
            }
        }
        
        public void BlinkAll()
        {
            foreach (var pin in _pinViews.Values)
            {
                pin.Blink();
            }
        }

        protected override void OnViewDispose()
        {
            View.ChangePinToDeluxe -= SwitchPinsToDeluxe;
            base.OnViewDispose();
        }
        
        private void SwitchPinsToDeluxe()
        {
            foreach(KeyValuePair<int,IPinView> pinViewKeyValuePair in _pinViews)
            {
                pinViewKeyValuePair.Value.ToDeluxe();
            }
        }
    }
}
