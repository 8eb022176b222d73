/*
 * Wraps a scene button as the total bet mode indicator. The constructor finds the mode child and
 * the total bet text child by id, then hooks the button's touch events so that OnClicked fires
 * only on touch-up. Enable and Disable set the button's Disabled flag and post the matching
 * state-machine event. SetRange posts a mode event for the mode node, and UpdateTotalBet writes
 * the total bet through a short range formatter.
 */
using System;
// using Game.UI; (a namespace the program does not hold; nothing of it is used here)
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
// using BRITEVEX.Machines.Messaging; (a namespace the program does not hold; nothing of it is used here)
using BRITEVEX.Machines.Resources.Task;
using BRITEVEX.TextValueFormatter.Implementation.Container;
using static Monosyne.Scene.V3.AbstractNode;

namespace BRITEVEX.Machines.Slots.Games.Common.TotalBetMode.Selector {
    public class TotalBetModeIndicator {
        private readonly ControlNode _rangeInfo;
        private readonly BitmapTextNode _totalBetValue;

        private readonly ButtonNode _indicator;
        private readonly RangeFormatContainer _formatter;

        public event Action OnClicked = () => { };

        public TotalBetModeIndicator(ButtonNode node) {
            _formatter = new ShortRangeFormatContainer();
            _indicator = node;

            _rangeInfo = _indicator.FindById<ControlNode>("active_mode");
            _totalBetValue = _indicator.FindById<BitmapTextNode>("total_bet_value");

            _indicator.TouchEvent += OnTouchEvent;
        }

        protected void OnTouchEvent(WidgetNode sceneObject, AbstractTouchEvent abstractTouchEvent) {
            // Only the release of a touch raises OnClicked, so press and move events do nothing.
            abstractTouchEvent.FilterEvent<UpEvent>(() => {
                OnClicked();
            });
        }

        public void Enable() {
            _indicator.Disabled = false;
            _indicator.PostStateMachineEvent("up");
        }

        public void Disable() {
            _indicator.Disabled = true;
            _indicator.PostStateMachineEvent("dis");
        }

        public void SetRange(int rangeId) {
            // Example: range id 2 posts the event "mode_2" to the mode node.
            _rangeInfo.PostStateMachineEvent($"mode_{rangeId}");
        }

        public void UpdateTotalBet(double totalBet) {
            _totalBetValue.ChangeText(_formatter.Format(totalBet));
        }
    }
}
