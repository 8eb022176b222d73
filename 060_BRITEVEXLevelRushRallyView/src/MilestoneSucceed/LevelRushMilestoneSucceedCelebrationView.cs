/*
 * Shows the milestone celebration popup. It places a supplied milestone card in a slot, sets the
 * header and checkpoint text, and reports presses of the next button through an event. PlayEnter
 * posts the appear event and completes only when the popup node reports finishedPopupAppear.
 * PlayExit posts the hide event and returns at once. GetHeaderTexts reads the three title variants
 * from hidden text nodes in the scene, so callers can pick one to pass to SetHeaderText.
 */
using System;
using System.Collections.Generic;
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

namespace BRITEVEX.LevelRushRally.View.MilestoneSucceed
{
    [SceneResource("LevelRushRally/MilestoneCompletedPopups/sceneLRRallyCelebration@.object")]
    public class LevelRushMilestoneSucceedCelebrationView : UIControlV3, ITransitionableView, ILevelRushMilestoneSucceedCelebrationView
    {
        private readonly IEventFilterSubscriber _appearEventFilter;
        private readonly string _checkpointFormat;

        /// <summary>
        /// The empty default handler lets NextClicked raise the event without a null check.
        /// </summary>
        public event Action OnNextClicked = () => { };

        public ControlNode _popupState;
        public ContainerNode _milestonePlace;
        public BitmapTextNode _checkpointNumber;
        public ContainerNode _texts;
        public BitmapTextNode _titleTxt;
        public ButtonNode _nextStateBtn;
        public BitmapTextNode _titleBlisteringPage;
        public BitmapTextNode _titleLigthningSpeed;
        public BitmapTextNode _titleSupersonic;

        public LevelRushMilestoneSucceedCelebrationView(ContainerNode rootNode, Monosyne.Content.IHierarchicContentManager contentManager, IEventFilterSubscriptionFactory eventFilterSubscriptionFactory) : base(rootNode, contentManager)
        {
            _appearEventFilter = eventFilterSubscriptionFactory.Create();

            // The button field must already be set when the constructor body runs, because the
            // constructor dereferences it here.
            _nextStateBtn.Clicked += NextClicked;

            _checkpointFormat = _checkpointNumber.TextRenderer.Text;
        }

        private void NextClicked()
        {
            OnNextClicked();
        }

        /// <summary>
        /// The handler is attached and the subscription made before the appear event is posted. The
        /// handler then unsubscribes, disposes its subscription and completes the task with
        /// TrySetResult, so a repeat signal is ignored.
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
        /// Posts hide rather than popupDisappear, so the popup leaves immediately; the returned
        /// task is already complete.
        /// </summary>
        public Task PlayExit(CancellationToken cancellationToken = default(CancellationToken), object tag = null)
        {
            PopupState_Hide();
            return Task.CompletedTask;
        }

        public void SetHeaderText(string text)
        {
            _titleTxt.TextRenderer.Text = text;
        }

        /// <summary>
        /// Puts the card into its celebration state first, then reparents it into the milestone
        /// slot. The cast means the card must be an AbstractNode to be added.
        /// </summary>
        public void SetReward(ILevelRushRallyArenaMilestoneView node)
        {
            node.MilestoneSucceedCelebrationState();
            _milestonePlace.AddChild(node as AbstractNode);
        }

        public void SetMilestoneNumber(string number)
        {
            _checkpointNumber.TextRenderer.Text = number;
        }

        /// <summary>
        /// Order is fixed: blistering, lightning, supersonic. Each entry is read from the scene
        /// text nodes at call time, so it reflects whatever those nodes currently display.
        /// </summary>
        public List<string> GetHeaderTexts()
        {
            return new List<string>() { TitleBlisteringPageText, TitleLigthningSpeedText, TitleSupersonicText };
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

        public void NextStateBtn_Up()
        {
            _nextStateBtn.PostStateMachineEvent("up");
        }

        /// <summary>
        /// The title variant nodes are looked up under texts, so texts must be resolved before
        /// them.
        /// </summary>
        protected override void InitializeComponents()
        {
            _popupState = _sceneObject.FindById<ControlNode>("popupState");
            _milestonePlace = _popupState.FindById<ContainerNode>("milestonePlace");
            _checkpointNumber = _popupState.FindById<BitmapTextNode>("checkpointNumber");
            _texts = _popupState.FindById<ContainerNode>("texts");
            _titleTxt = _popupState.FindById<BitmapTextNode>("titleTxt");
            _nextStateBtn = _popupState.FindById<ButtonNode>("nextStateBtn");
            _titleBlisteringPage = _texts.FindById<BitmapTextNode>("titleBlisteringPage");
            _titleLigthningSpeed = _texts.FindById<BitmapTextNode>("titleLigthningSpeed");
            _titleSupersonic = _texts.FindById<BitmapTextNode>("titleSupersonic");


            base.InitializeComponents();
        }

        /// <summary>
        /// Read-only; the value comes from the scene node's visual text rather than from a stored
        /// string.
        /// </summary>
        public string TitleBlisteringPageText
        {
            get
            {
                return _titleBlisteringPage.GetVisualText();
            }
        }

        public string TitleLigthningSpeedText
        {
            get
            {
                return _titleLigthningSpeed.GetVisualText();
            }
        }

        public string TitleSupersonicText
        {
            get
            {
                return _titleSupersonic.GetVisualText();
            }
        }


        #endregion
    }
}
