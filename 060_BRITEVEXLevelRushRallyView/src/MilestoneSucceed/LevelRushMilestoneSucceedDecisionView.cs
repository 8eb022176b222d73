/*
 * Shows the milestone decision popup, where the player either plays the bonus game or keeps
 * spinning; each choice is reported through its own event. A supplied milestone card is placed in
 * a slot in its decision state, and the booster panel with its multiplier text can be shown or
 * hidden. PlayEnter posts the appear event and completes only when the popup node reports
 * finishedPopupAppear; PlayExit posts hide and returns at once. InitializeComponents resolves
 * every node under popupState, and the booster texts under booster.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.EventFilter;
using BRITEVEX.LevelRushRally.API.ViewContracts;
using BRITEVEX.LevelRushRally.View.Common;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.LevelRushRally.View.MilestoneSucceed
{
    [SceneResource("LevelRushRally/MilestoneCompletedPopups/sceneLRRallyDecisionScreen@.object")]
    public class LevelRushMilestoneSucceedDecisionView : UIControlV3, ITransitionableView, ILevelRushMilestoneSucceedDecisionView
    {
        private readonly IEventFilterSubscriber _appearEventFilter;

        /// <summary>
        /// Each event starts with an empty handler, so the click forwarders can raise it without a
        /// null check.
        /// </summary>
        public event Action PlayBallinkoClicked = () => { };
        public event Action KeepSpinningClicked = () => { };

        public ControlNode _popupState;
        public ContainerNode _milestonePlace;
        public ButtonNode _playBalinkoSmallBtn;
        public ButtonNode _keepSpinningBtn;
        public ControlNode _booster;
        public BitmapTextNode _levelUpTxt;
        public BitmapTextNode _multiplierTxt;
        public BitmapTextNode _fasterTxt;

        public LevelRushMilestoneSucceedDecisionView(ContainerNode rootNode, Monosyne.Content.IHierarchicContentManager contentManager, IEventFilterSubscriptionFactory eventFilterSubscriptionFactory) : base(rootNode, contentManager)
        {
            _appearEventFilter = eventFilterSubscriptionFactory.Create();

            // Both button fields must already be set when the constructor body runs, since they
            // are dereferenced here.
            _playBalinkoSmallBtn.Clicked += OnPlayBalinkoClicked;
            _keepSpinningBtn.Clicked += OnKeepSpinningClicked;
        }


        private void OnPlayBalinkoClicked()
        {
            PlayBallinkoClicked();
        }

        private void OnKeepSpinningClicked()
        {
            KeepSpinningClicked();
        }

        /// <summary>
        /// The handler is attached and the subscription made before popupAppear is posted, so an
        /// immediate finishedPopupAppear still completes the task. The handler then removes itself
        /// and disposes the subscription, and TrySetResult ignores any repeat signal.
        /// </summary>
        public Task PlayEnter(CancellationToken cancellationToken = default(CancellationToken), object tag = null)
        {
            var tcs = new TaskCompletionSource<Unit>();
            Action onAppeared = null;
            IDisposable appearSubscription = null;
            onAppeared = () =>
            {
                _appearEventFilter.OnEvent -= onAppeared;
                appearSubscription?.Dispose();
                tcs.TrySetResult(Unit.Nothing);
            };
            _appearEventFilter.OnEvent += onAppeared;
            appearSubscription = _appearEventFilter.Subscribe("finishedPopupAppear", null, _popupState);
            PopupState_PopupAppear();
            return tcs.Task;
        }
        /// <summary>
        /// Posts hide directly, with no disappear animation awaited; the returned task is already
        /// complete.
        /// </summary>
        public Task PlayExit(CancellationToken cancellationToken = default(CancellationToken), object tag = null)
        {
            PopupState_Hide();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Writes the text unchanged; any formatting, such as an "x" prefix, must be done by the
        /// caller.
        /// </summary>
        public void SetMultiplier(string multiplierTxt)
        {
            _multiplierTxt.TextRenderer.Text = multiplierTxt;
        }

        /// <summary>
        /// Sets the card to its decision state before reparenting it into the milestone slot. The
        /// card must be an AbstractNode to be added.
        /// </summary>
        public void SetReward(ILevelRushRallyArenaMilestoneView card)
        {
            card.MilestoneSucceedDecisionState();
            _milestonePlace.AddChild(card as AbstractNode);
        }

        /// <summary>
        /// Passing true posts show and false posts hide; disappear is only available through
        /// Booster_Disappear.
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

        public void PlayBalinkoSmallBtn_Up()
        {
            _playBalinkoSmallBtn.PostStateMachineEvent("up");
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

        protected override void InitializeComponents()
        {
            _popupState = _sceneObject.FindById<ControlNode>("popupState");
            _milestonePlace = _popupState.FindById<ContainerNode>("milestonePlace");
            // This id starts with a capital letter, unlike the others, and must match the scene
            // node id exactly.
            _playBalinkoSmallBtn = _popupState.FindById<ButtonNode>("PlayBalinkoSmallBtn");
            _keepSpinningBtn = _popupState.FindById<ButtonNode>("keepSpinningBtn");
            _booster = _popupState.FindById<ControlNode>("booster");
            _levelUpTxt = _booster.FindById<BitmapTextNode>("levelUpTxt");
            _multiplierTxt = _booster.FindById<BitmapTextNode>("multiplierTxt");
            _fasterTxt = _booster.FindById<BitmapTextNode>("fasterTxt");


            // Base initialization runs after every field is set, so any base logic that runs here
            // sees the resolved nodes.
            base.InitializeComponents();
        }

        #endregion
    }
}
