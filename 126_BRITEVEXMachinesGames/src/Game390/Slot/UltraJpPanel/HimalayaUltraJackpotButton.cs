/*
 * Wraps a scene ButtonNode as the ultra jackpot unlock button. The button starts disabled. Show,
 * Hide and Disable switch both its visual state and its Disabled flag. Hide plays the "hide" state
 * and, once that state's enter action is done, moves to "default" unless Show or Disable was
 * called in between. A touch-up on the node raises ButtonTouched and accepts the event.
 */
using Monosyne.Events;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.Machines.Games.Game390.Slot.UltraJpPanel {
    public class HimalayaUltraJackpotButton {
        public delegate void HimalayaUltraJpBtnDelegate();

        private readonly ButtonNode _sceneObject;
        /// <summary>
        /// True from Hide until the next Show or Disable; the hide-completion handler reads it.
        /// </summary>
        private bool _isHiden;
        public event HimalayaUltraJpBtnDelegate ButtonTouched;

        public HimalayaUltraJackpotButton( ButtonNode sceneObject ) {
            _sceneObject = sceneObject;
            _sceneObject.TouchEvent += ButtonOnTouchEvent;
            _sceneObject.Disabled = true;
        }

        public void Hide() {
            // The guard keeps repeated Hide calls from attaching the completion handler more than
            // once.
            if( !_isHiden ) {
                var state = _sceneObject.StateMachine.FindStateById( "hide" );
                // The handler is attached before the state change so the Done of this hide is
                // caught.
                state.EnterAction.Done += EnterActionOnDone;
                _sceneObject.ToState( "hide" );
                _sceneObject.Disabled = true;
                _isHiden = true;
            }
        }

        public void Show() {
            _sceneObject.ToState( "static" );
            _sceneObject.Disabled = false;
            _isHiden = false;
        }

        public void Disable() {
            _sceneObject.ToState( "dis" );
            _sceneObject.Disabled = true;
            _isHiden = false;
        }

        private void EnterActionOnDone() {
            var state = _sceneObject.StateMachine.FindStateById( "hide" );
            // The handler detaches itself, so it runs once for each Hide.
            state.EnterAction.Done -= EnterActionOnDone;
            // If Show or Disable ran while the hide was playing, the button keeps that newer state
            // instead of going to "default".
            if( _isHiden ) {
                _sceneObject.ToState( "default" );
            }
        }

        private void ButtonOnTouchEvent( AbstractNode sceneObject, AbstractTouchEvent abstractTouchEvent ) {
            // Only the release raises ButtonTouched; down and other touch events are ignored and
            // left unaccepted.
            if( abstractTouchEvent is UpEvent ) {
                ButtonTouched?.Invoke();
                abstractTouchEvent.Accept();
            }
        }

        /// <summary>
        /// Only the touch handler is detached; ButtonTouched subscribers are left as they are.
        /// </summary>
        public void Dispose() {
            _sceneObject.TouchEvent -= ButtonOnTouchEvent;
        }
    }
}
