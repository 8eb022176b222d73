/*
 * Drives a tutorial overlay by posting named state-machine events to the single "Tutorial" scene
 * node and its text children. The async steps post several events in order and await each one
 * before posting the next. They share one cancellation source that Dispose cancels, so a sequence
 * still running stops between steps. The synchronous Tutorial_* methods post one event each
 * without that token. InitializeComponents resolves the nodes that every other method uses.
 */
namespace BRITEVEX.Pachinko.View
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using ContentSystem.Scenes;
    using Monosyne.Content;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using SF.Common.UI;
    using BRITEVEX.Pachinko.View.Presenter.Interface;
    
    [SceneResource("PachinkoTutorial/scenePachinkoTutorial.object",
        ScreenConstructor.SceneRoot, SceneVersion.Default)]
    
    public class PachinkoGameTutorialView : UIControlV3, IPachinkoGameTutorialView
    {
        #region Properties

        /// <summary>
        /// Starts as an empty delegate so Dispose can raise it without a null check, even when
        /// nothing has subscribed.
        /// </summary>
        public event Action Disposing = () =>
        {
            /* empty */
        };

        #endregion

        #region Private Scene Nodes

        public ControlNode _tutorial;
        public LayeredBitmap2TextNode _txtToYourReward;
        public LayeredBitmap2TextNode _txtThatWillDrop;
        public LayeredBitmap2TextNode _txtFromYourBalance;
        public LayeredBitmap2TextNode _txtPlayOn;
        public LayeredBitmap2TextNode _txtGetReady;
        public LayeredBitmap2TextNode _txtPickCannon;

        #endregion
        
        /// <summary>
        /// Its token is passed to every async post and checked between steps, so disposing the view
        /// ends any pending tutorial sequence.
        /// </summary>
        private readonly CancellationTokenSource _disposeToken = new CancellationTokenSource();

        #region Constructors

        public PachinkoGameTutorialView(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
        }
        
        /// <summary>
        /// Posts "dropGreenTutorial" then "rewardBalanceTutorial", and only after that sequence's
        /// task completes does it show the drop-ball prompt.
        /// </summary>
        public async Task ShowGreenBallTutorialSteps()
        {
            await ShowStatesInSequence(_tutorial, new[] {"dropGreenTutorial", "rewardBalanceTutorial"});
            Tutorial_ShowDropBallTutorial();
        }

        /// <summary>
        /// Hiding the pick socket is done by hiding the drop-ball tutorial prompt.
        /// </summary>
        public void HidePickSocket() => 
            Tutorial_HideDropBallTutorial();

        public Task ShowRedBallTutorialSteps() => 
            ShowStatesInSequence(_tutorial, new[] {"dropRedTutorial", "reduceBalanceTutorial"});

        /// <summary>
        /// Posts a single awaited event with the dispose token rather than a sequence.
        /// </summary>
        public Task ShowTutorialCompletedStep() => 
            _tutorial.PostStateMachineEventAsync("keepItUpTutorial", _disposeToken.Token);

        #endregion

        #region Methods

        /// <summary>
        /// Posts the states in array order and awaits each before the next, so the scene finishes
        /// one state before it gets the next; an empty array posts nothing.
        /// </summary>
        private async Task ShowStatesInSequence(ControlNode node, string[] states)
        {
            foreach (var state in states)
            {
                await node.PostStateMachineEventAsync(state, _disposeToken.Token);
                // Stops the loop once Dispose has cancelled the token, so later states are not
                // posted. For example, if disposal happens during "dropRedTutorial" and that await
                // returns, "reduceBalanceTutorial" is skipped.
                if (_disposeToken.Token.IsCancellationRequested)
                {
                    break;
                }
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Subscribers are notified before the token is cancelled and before base disposal,
                // while the scene nodes are still in place.
                Disposing();
                _disposeToken.Cancel();
            }
            
            base.Dispose(disposing);
        }
        
        #region State Machine interface

        /// <summary>
        /// Generated one-to-one wrappers that post a fixed event name without a cancellation token.
        /// </summary>
        public void Tutorial_EmptyTutorial() => 
            _tutorial.PostStateMachineEvent("emptyTutorial");

        public void Tutorial_DropGreenTutorial() => 
            _tutorial.PostStateMachineEvent("dropGreenTutorial");

        public void Tutorial_RewardBalanceTutorial() => 
            _tutorial.PostStateMachineEvent("rewardBalanceTutorial");

        public void Tutorial_ShowDropBallTutorial() => 
            _tutorial.PostStateMachineEvent("showDropBallTutorial");

        public void Tutorial_HideDropBallTutorial() => 
            _tutorial.PostStateMachineEvent("hideDropBallTutorial");

        public void Tutorial_DropRedTutorial() => 
            _tutorial.PostStateMachineEvent("dropRedTutorial");

        public void Tutorial_ReduceBalanceTutorial() => 
            _tutorial.PostStateMachineEvent("reduceBalanceTutorial");

        public void Tutorial_KeepItUpTutorial() => 
            _tutorial.PostStateMachineEvent("keepItUpTutorial");
        
        #endregion

        #region Auto Generated Init Mehtods and Fields

        protected override void InitializeComponents()
        {
            // _tutorial must be found first because every text node below is looked up beneath it.
            // The base call comes after all fields are set.
            _tutorial = _sceneObject.FindById<ControlNode>("Tutorial");
            _txtToYourReward = _tutorial.FindById<LayeredBitmap2TextNode>("txtToYourReward");
            _txtThatWillDrop = _tutorial.FindById<LayeredBitmap2TextNode>("txtThatWillDrop");
            _txtFromYourBalance = _tutorial.FindById<LayeredBitmap2TextNode>("txtFromYourBalance");
            _txtPlayOn = _tutorial.FindById<LayeredBitmap2TextNode>("txtPlayOn");
            _txtGetReady = _tutorial.FindById<LayeredBitmap2TextNode>("txtGetReady");
            _txtPickCannon = _tutorial.FindById<LayeredBitmap2TextNode>("txtPickCannon");

            base.InitializeComponents();
        }

        #endregion
    }
}
