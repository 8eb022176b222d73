/*
 * Base popup that closes itself with Unit.Nothing when its countdown expires or when a touch is
 * released anywhere on the platform touch panel. A FadeNode added to the scene accepts every touch
 * event it receives. Dispose detaches both handlers and disposes the countdown, so this popup owns
 * that timer.
 */
using Monosyne.Content;
using Monosyne.Ext.Scene;
using Monosyne.Events;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.Utils;
using Unit = Monosyne.Unit;

namespace BRITEVEX.DoorsGame.View.Popups
{
    public class DoorsGamePopupWithFloatingText : PopupV3<Unit>
    {
        private readonly CountDownTimer _countDown;
        private FadeNode _fadeNode;

        public DoorsGamePopupWithFloatingText(ContainerNode node, IHierarchicContentManager contentManager, CountDownTimer countDown)
            : base(node, contentManager)
        {
            _countDown = countDown;
            _countDown.Expire += OnTimerExpired;
            // The countdown starts counting at construction, before InitFade adds the fade node.
            _countDown.ResetAndStart(3700);

            InitFade();
        }

        private void InitFade()
        {
            _fadeNode = new FadeNode(Game, 0f)
            {
                Id = "fadeNode"
            };
            _sceneObject.AddChild(_fadeNode);
            _fadeNode.FadeEnabled = true;
            _fadeNode.TouchEvent +=
                    (w, e) => e.Accept();

            // Subscribes to the platform-wide touch Up, so a release anywhere closes the popup;
            // this handler is removed in Dispose.
            _fadeNode.Game.Platform.TouchPanel.Up += OnTouchUp;
        }

        private void OnTouchUp(Monosyne.Input.Touch arg1, Monosyne.Input.Touch arg2)
        {
            DoClose(Unit.Nothing);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _fadeNode.Game.Platform.TouchPanel.Up -= OnTouchUp;
                _countDown.Expire -= OnTimerExpired;
                // The countdown is disposed as well as unsubscribed, so the instance passed in
                // must not be shared with another popup.
                _countDown.Dispose();
            }

            base.Dispose(disposing);
        }

        private void OnTimerExpired()
        {
            DoClose(Unit.Nothing);
        }
    }
}
