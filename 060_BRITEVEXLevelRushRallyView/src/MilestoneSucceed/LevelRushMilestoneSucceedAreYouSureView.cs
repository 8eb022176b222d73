/*
 * Shows a confirmation popup that offers to keep spinning or to leave, and reports the player's
 * choice through two events. The constructor wires both button clicks to those events. PlayEnter
 * posts the appear event and completes its task only when the popup node reports the
 * finishedPopupAppear event through an event filter; PlayExit posts the disappear event and
 * returns at once. The setters write reward, checkpoint and multiplier text, and toggle the
 * booster panel. InitializeComponents resolves all nodes under popupState, and the booster texts
 * under booster.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.EventFilter;
using BRITEVEX.LevelRushRally.API.ViewContracts;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.LevelRushRally.View.MilestoneSucceed
{
    [SceneResource("LevelRushRally/MilestoneCompletedPopups/sceneLRRallyAreYouSureScreen@.object")]
    public class LevelRushMilestoneSucceedAreYouSureView : UIControlV3, ITransitionableView, ILevelRushMilestoneSucceedAreYouSureView
    {
        /// <summary>
        /// One filter instance is created per view and reused by every PlayEnter call.
        /// </summary>
        private readonly IEventFilterSubscriber _appearEventFilter;
        private readonly string _checkpointFormat;

        /// <summary>
        /// Starting each event with an empty handler means it can be raised without a null check,
        /// even with no subscribers.
        /// </summary>
        public event Action QuickRallyClicked = () => { };
        public event Action KeepSpinningClicked = () => { };

        public ControlNode _popupState;
        public BitmapTextNode _checkpointNumber;
        public BitmapTextNode _reward;
        public ButtonNode _keepSpinningBtn;
        public ControlNode _booster;
        public ButtonNode _quitRallyBtn;
        public BitmapTextNode _levelUpTxt;
        public BitmapTextNode _multiplierTxt;
        public BitmapTextNode _fasterTxt;

        public LevelRushMilestoneSucceedAreYouSureView(ContainerNode rootNode, Monosyne.Content.IHierarchicContentManager contentManager, IEventFilterSubscriptionFactory eventFilterSubscriptionFactory) : base(rootNode, contentManager)
        {
            _appearEventFilter = eventFilterSubscriptionFactory.Create();

            // The quit button raises QuickRallyClicked; the names differ, so the wiring is what
            // links them.
            _quitRallyBtn.Clicked += OnQuickRallyClicked;
            _keepSpinningBtn.Clicked += OnKeepSpinningClicked;

            _checkpointFormat = _checkpointNumber.TextRenderer.Text;
        }


        private void OnQuickRallyClicked()
        {
            QuickRallyClicked();
        }

        private void OnKeepSpinningClicked()
        {
            KeepSpinningClicked();
        }

        /// <summary>
        /// Builds a task that finishes once the popup reports finishedPopupAppear. The handler is
        /// attached and the subscription made before the appear event is posted, so a completion
        /// signal that arrives straight away is not missed.
        /// </summary>
        public Task PlayEnter(CancellationToken cancellationToken = default(CancellationToken), object tag = null)
        {
            var tcs = new TaskCompletionSource<Facebook.Common.Unit>();
            Action onAppeared = null;
            IDisposable appearSubscription = null;
            onAppeared = () =>
            {
                // The handler removes itself and disposes its subscription, so each PlayEnter call
                // completes its own task only once and leaves no handler behind.
                _appearEventFilter.OnEvent -= onAppeared;
                appearSubscription?.Dispose();
                // TrySetResult, not SetResult, so a repeated signal does not throw on an already
                // completed task.
                tcs.TrySetResult(Facebook.Common.Unit.Nothing);
            };
            _appearEventFilter.OnEvent += onAppeared;
            appearSubscription = _appearEventFilter.Subscribe("finishedPopupAppear", null, _popupState);
            PopupState_PopupAppear();
            return tcs.Task;
        }
        /// <summary>
        /// Does not wait for the disappear animation; the returned task is already complete when
        /// the event is posted.
        /// </summary>
        public Task PlayExit(CancellationToken cancellationToken = default(CancellationToken), object tag = null)
        {
            PopupState_PopupDisappear();
            return Task.CompletedTask;
        }


        public void SetReward(string text)
        {
            // The plus sign is added here, so callers pass the bare amount: SetReward("250")
            // displays "+250".
            _reward.TextRenderer.Text = "+" + text;
        }

        public void SetMilestoneNumber(string number)
        {
            _checkpointNumber.TextRenderer.Text = number;
        }

        public void SetMultiplier(string multiplier)
        {
            _multiplierTxt.TextRenderer.Text = multiplier;
        }

        /// <summary>
        /// Maps a bool to the booster node's show or hide state event.
        /// </summary>
        public void SetBoosterActive(bool active)
        {
            if (active)
                Booster_Show();
            else
                Booster_Hide();
        }


        #region Generated partial method calls

        public void PopupState_Hide()
        {
            _popupState.PostStateMachineEvent("hide");
        }

        public void PopupState_PopupAppear()
        {
            _popupState.PostStateMachineEvent("popupAppear");
        }

        public void PopupState_PopupDisappear()
        {
            _popupState.PostStateMachineEvent("popupDisappear");
        }

        public void KeepSpinningBtn_NoSoundHover()
        {
            _keepSpinningBtn.PostStateMachineEvent("noSoundHover");
        }

        public void KeepSpinningBtn_YesSoundHover()
        {
            _keepSpinningBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void KeepSpinningBtn_Up()
        {
            _keepSpinningBtn.PostStateMachineEvent("up");
        }

        public void Booster_Hide()
        {
            _booster.PostStateMachineEvent("hide");
        }

        public void Booster_Show()
        {
            _booster.PostStateMachineEvent("show");
        }

        public void Booster_Disappear()
        {
            _booster.PostStateMachineEvent("disappear");
        }

        public void QuitRallyBtn_NoSoundHover()
        {
            _quitRallyBtn.PostStateMachineEvent("noSoundHover");
        }

        public void QuitRallyBtn_YesSoundHover()
        {
            _quitRallyBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void QuitRallyBtn_Up()
        {
            _quitRallyBtn.PostStateMachineEvent("up");
        }

        /// <summary>
        /// Child lookups are scoped to popupState, and the three text nodes to booster, so
        /// popupState and then booster must be resolved before the lookups that use them.
        /// </summary>
        protected override void InitializeComponents()
        {
            _popupState = _sceneObject.FindById<ControlNode>("popupState");

            _checkpointNumber = _popupState.FindById<BitmapTextNode>("checkpointNumber");
            _reward = _popupState.FindById<BitmapTextNode>("reward");
            _keepSpinningBtn = _popupState.FindById<ButtonNode>("keepSpinningBtn");
            _booster = _popupState.FindById<ControlNode>("booster");
            _quitRallyBtn = _popupState.FindById<ButtonNode>("quitRallyBtn");
            _levelUpTxt = _booster.FindById<BitmapTextNode>("levelUpTxt");
            _multiplierTxt = _booster.FindById<BitmapTextNode>("multiplierTxt");
            _fasterTxt = _booster.FindById<BitmapTextNode>("fasterTxt");


            base.InitializeComponents();
        }

        #endregion
    }
}
