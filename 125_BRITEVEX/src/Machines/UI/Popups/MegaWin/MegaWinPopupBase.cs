/*
 * Win celebration popup that counts the shown amount up from 0 to Amount, then closes after a hide
 * animation. OnShow subscribes first: it adds a touch filter to the navigator root so touches
 * outside the allowed areas act like the back button, and it creates the animator. It then starts
 * the count-up and vibrates. Back or an outside touch calls ClosePopup, which unsubscribes, snaps
 * the text to Amount and posts the HideElement state. The Done handler of that state's action
 * closes the popup. AutoClose closes at once unless the hide has already started, and Dispose also
 * unsubscribes.
 */
using Monosyne;
using IAutoClosable = BRITEVEX.DynamicFont.API.IAutoClosable;
using Monosyne.Actions.Interval;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Utils;
using SF.Common;
using SF.Common.Navigation;
using SF.Common.UI;
using BRITEVEX.CommonViews.Items;
using BRITEVEX.Machines.UI.Popups.Model;
using Navigator = BRITEVEX.Arena.Navigator;

namespace BRITEVEX.Machines.UI.Popups.MegaWin {
    [MachinesSceneResource]
    public class MegaWinPopupBase : PopupV3<Unit>, IAutoClosable {
        private const string HideElementState = "HideElement";
        private readonly Navigator _navigator;
        private readonly BitmapTextNode _winAmountTxt;
        protected ControlNode ContentContainer;
        private readonly AbstractIntervalAction _hideAction;
        private bool _subscribed;
        private RectangularTouchFilter _touchFilter;
        /// <summary>
        /// The final win value, which must be set before OnShow; OnShow and ClosePopup both read
        /// it.
        /// </summary>
        public double Amount;
        private Animator _animator;
        /// <summary>
        /// Guards the subscription state shared by Subscribe and Unsubscribe.
        /// </summary>
        private readonly object _sync = new object();

        public MegaWinPopupBase(ContainerNode rootSceneObject, Navigator navigator, IHierarchicContentManager contentManager) : base(rootSceneObject, contentManager) {
            _navigator = navigator;

            ContentContainer = _sceneObject.FindById<ControlNode>("ContentContainer");
            _winAmountTxt = ContentContainer.FindById<BitmapTextNode>("WinAmountTxt");

            // Kept so its Done can close the popup and AutoClose can tell whether hiding has
            // begun.
            _hideAction = ContentContainer.GetStateMachineAction(HideElementState);
            _hideAction.Done += () => {
                DoClose(Unit.Nothing);
            };
        }

        public override void OnShow() {
            Subscribe();
            // Subscribe has to run first because it is the only place _animator is created.
            _animator.Interpolation(DurationAccrualWin, 0, Amount, SetWinAmount, MathHelper.LinearInterpolation);

            // With no vibration device nothing vibrates, and the popup still shows.
            Game.Platform.VibrationDevice?.Vibrate(Monosyne.Device.VibrateType.SuccessNotification);
        }

        protected virtual float DurationAccrualWin => 2500;

        protected override void Dispose(bool disposing) {
            if (disposing) {
                Unsubscribe();
            }

            base.Dispose(disposing);
        }

        public void AutoClose() {
            // A positive elapsed time means the hide animation is running and its Done handler
            // will close the popup, so this returns early.
            if (_hideAction.ElapsedTime > 0) {
                return;
            }

            DoClose(Unit.Nothing);
        }

        protected void SetWinAmount(double value) {
            _winAmountTxt.TextLineRenderer.Text = GetWinAmountText(value);
        }

        protected virtual string GetWinAmountText(double value) {
            return value.ToCommaSeparatedString();
        }

        protected void ClosePopup() {
            // Unsubscribe comes first, so the touch filter can't trigger another close while
            // hiding, and then the text is set to the full amount.
            Unsubscribe();
            SetWinAmount(Amount);
            HidePopup();
        }

        protected virtual void HidePopup() {
            ContentContainer.PostStateMachineEvent(HideElementState);
        }

        protected override void OnBackButton() {
            ClosePopup();
        }

        protected virtual RectangularTouchFilter CreateTouchFilter() {
            // Subclasses override this to supply allowed touch areas; the base passes an empty
            // rectangle array.
            return new RectangularTouchFilter(Game, new Rectangle[0]);
        }

        /// <summary>
        /// The flag check under the lock makes repeated OnShow calls add only one filter and one
        /// animator.
        /// </summary>
        private void Subscribe() {
            lock (_sync) {
                if (_subscribed) {
                    return;
                }

                _touchFilter = CreateTouchFilter();
                _touchFilter.TouchOutsideAllowedAreas += OnBackButton;
                _navigator.Root.EventFilters.Add(_touchFilter);
                _animator = new Animator(_sceneObject.GetFramePulse());

                _subscribed = true;
            }
        }

        private void Unsubscribe() {
            // A quick check outside the lock, repeated inside it, so calling ClosePopup and then
            // Dispose removes the filter and disposes the animator only once.
            if (!_subscribed) {
                return;
            }

            lock (_sync) {
                if (!_subscribed) {
                    return;
                }

                _touchFilter.TouchOutsideAllowedAreas -= OnBackButton;
                _navigator.Root.EventFilters.Remove(_touchFilter);
                _animator.DisposeIfNotNull();

                _subscribed = false;
            }
        }
    }
}
