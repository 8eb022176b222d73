/*
 * Shows the machine-branching arrow step of the saga tutorial. InitializeComponents finds the
 * tutorial widget, the gameType node under it and the arrow node under gameType. The public
 * methods then post named events to those nodes' state machines, choosing the left or right game
 * and switching the arrow between show, static, hide and empty. TargetBoundsNode hands out the
 * tutorial widget once the lookups have run.
 */
namespace BRITEVEX.Saga.Tutorial.View.Island
{
    using ContentSystem.Scenes;

    using Monosyne;
    using Monosyne.Content;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;

    using SF.Common.UI;
    using BRITEVEX.Presenters.Presenter;

    /// <summary>
    /// The saga tutorial machine branching.
    /// </summary>
    [SceneResource("Saga/Tutorial/sceneMachineBranchingStep.object", ScreenConstructor.Threaded)]
    public class SagaTutorialMachineBranchingArrowView : UIControlV3
    {
        #region Fields

        /// <summary>
        /// The _tutorial.
        /// </summary>
        public WidgetNode _tutorial;

        /// <summary>
        /// The _game type.
        /// </summary>
        public ControlNode _gameType;

        /// <summary>
        /// The _arrow.
        /// </summary>
        public ControlNode _arrow;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets TargetBoundsNode.
        /// </summary>
        public WidgetNode TargetBoundsNode
        {
            get
            {
                // Returns whatever InitializeComponents stored, so a read before initialization
                // yields null.
                return this._tutorial;
            }
        }

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SagaTutorialMachineBranchingArrowView"/> class.
        /// </summary>
        /// <param name="rootNode">
        /// The root node.
        /// </param>
        /// <param name="contentManager">
        /// The content manager.
        /// </param>
        public SagaTutorialMachineBranchingArrowView(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
        }

        #endregion

        #region Public Methods and Operators

        public void RightGame()
        {
            // RightGame and LeftGame only forward to the GameType methods, so either name posts
            // the same event.
            this.GameType_RightGame();
        }

        public void LeftGame()
        {
            this.GameType_LeftGame();
        }

        public void GameType_LeftGame()
        {
            // Switches the gameType node's state machine, which is the node the arrow was looked
            // up under.
            this._gameType.PostStateMachineEvent("leftGame");
        }

        public void GameType_RightGame()
        {
            this._gameType.PostStateMachineEvent("rightGame");
        }

        public void Arrow_Show()
        {
            // The four Arrow methods differ only in the event string posted to _arrow.
            this._arrow.PostStateMachineEvent("show");
        }
        public void Arrow_Static()
        {
            this._arrow.PostStateMachineEvent("static");
        }
        public void Arrow_Hide()
        {
            this._arrow.PostStateMachineEvent("hide");
        }
        public void Arrow_Empty()
        {
            this._arrow.PostStateMachineEvent("empty");
        }
        /// <summary>
        /// The initialize components.
        /// </summary>
        protected override void InitializeComponents()
        {
            // Each lookup searches inside the node found just before it, so the order tutorial,
            // gameType, arrow has to be kept.
            this._tutorial = this._sceneObject.FindById<WidgetNode>("tutorial");
            this._gameType = this._tutorial.FindById<ControlNode>("gameType");
            this._arrow = this._gameType.FindById<ControlNode>("arrow");
            // The base initialization runs after all three fields are set.
            base.InitializeComponents();
        }

        #endregion
    }
}
