/*
 * Scene-backed view for the lose popup, loaded from the scene resource named in its attribute.
 * InitializeComponents looks up named nodes level by level, starting at popupOhNoLose, and stores
 * them in fields. The constructor then gathers the five lose icon containers into
 * DynamicImagesContainers in index order, and the presenter fills them. StartAnimation drives two
 * state machines, and the back button does nothing.
 */
namespace BRITEVEX.ElevatorMiniGame.Game.BombScreen.LoseScreen.View
{
    using System.Threading.Tasks;
    using Monosyne;
    using Monosyne.Content;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using SF.Common.UI;
    using SF.Common.UI.Controls.V3;
    using BRITEVEX.ElevatorMiniGame.Game.Rewards.View;

    [SceneResource("Elevator/Popups/LastChance/sceneOhNoLosingPopup@.object", ScreenConstructor.HierarchicalContainer, ContentSystem.Scenes.SceneVersion.Version2)]
    public class ElevatorMiniGameLosePopup : PopupV3<Unit>,
        IElevatorMiniGameLosePopup
    {
        public ControlNode _popupOhNoLose;
        public LayeredBitmap3TextNode _infoPrizeGone;
        public LayeredBitmap3TextNode _infoLuckNextTime;
        public ControlNode _loseIconAndPrizePlaceHolder;
        public ContainerNode _rewardPlaceholder;

        public ControlNode _loseIconStates;

        public ContainerNode _loseIcon_0;
        public ContainerNode _loseIcon_1;
        public ContainerNode _loseIcon_2;
        public ContainerNode _loseIcon_3;
        public ContainerNode _loseIcon_4;

        
        /// <summary>
        /// Indexes 0 to 4 map to _loseIcon_0 through _loseIcon_4, and the presenter uses the same
        /// index to pick each image asset. The property is set to null on deinitialize.
        /// </summary>
        public ContainerNode[] DynamicImagesContainers { get; private set; }

        /// <summary>
        /// The game of the loaded scene object, which the presenter uses to build its web image
        /// nodes.
        /// </summary>
        public Monosyne.Game SceneGame { get { return _sceneObject.Game; } }

        /// <summary>
        /// Container where the rewards layout is placed, the same node as _rewardPlaceholder.
        /// </summary>
        public ContainerNode Placeholder
        {
            get
            {
                return _rewardPlaceholder;
            }
        }

        public ElevatorMiniGameLosePopup(
            ContainerNode node, 
            IHierarchicContentManager contentManager) 
                : base(node, contentManager)
        {
            InitDynamicImages();
        }

        /// <summary>
        /// Posts loseAnim to the icon-and-prize holder and play to the icon states. It returns a
        /// finished task so that it can sit in the presenter's Then chain.
        /// </summary>
        public Task<Unit> StartAnimation()
        {
            LoseIconAndPrizePlaceHolder_LoseAnim();

            LoseIconStates_Play();

            return Task.FromResult(Unit.Nothing);
        }

        private void InitDynamicImages()
        {
            DynamicImagesContainers = new ContainerNode[]
            {
                _loseIcon_0,
                _loseIcon_1,
                _loseIcon_2,
                _loseIcon_3,
                _loseIcon_4,
            };
        }
        protected override void OnDeinitialize()
        {
            // Cleared before the base deinitialize, so the popup no longer hands out the icon
            // containers after that point.
            DynamicImagesContainers = null;

            base.OnDeinitialize();
        }
        protected override void OnBackButton()
        {
            // ignored on purpose
        }

        #region ============================= State machines control methods =============================

        /// <summary>
        /// Posts the named event to that node's state machine, and the other three methods here do
        /// the same for their own node and event.
        /// </summary>
        public void LoseIconAndPrizePlaceHolder_Default()
        {
            _loseIconAndPrizePlaceHolder.PostStateMachineEvent("default");
        }
        public void LoseIconAndPrizePlaceHolder_LoseAnim()
        {
            _loseIconAndPrizePlaceHolder.PostStateMachineEvent("loseAnim");
        }

        public void LoseIconStates_Default()
        {
            _loseIconStates.PostStateMachineEvent("default");
        }
        public void LoseIconStates_Play()
        {
            _loseIconStates.PostStateMachineEvent("play");
        }

        #endregion ============================= State machines control methods =============================

        #region ============================= LinkUpdateSceneObject =============================

        protected override void InitializeComponents()
        {
            // Order matters here because each lookup searches inside a node found above it.
            // popupOhNoLose has to be resolved first, and loseIconStates has to come before the
            // five icons.
            _popupOhNoLose = _sceneObject.FindById<ControlNode>("popupOhNoLose");
            _infoPrizeGone = _popupOhNoLose.FindById<LayeredBitmap3TextNode>("infoPrizeGone");
            _infoLuckNextTime = _popupOhNoLose.FindById<LayeredBitmap3TextNode>("infoLuckNextTime");
            _loseIconAndPrizePlaceHolder = _popupOhNoLose.FindById<ControlNode>("loseIconAndPrizePlaceHolder");
            _rewardPlaceholder = _loseIconAndPrizePlaceHolder.FindById<ContainerNode>("rewardPlaceholder");
            _loseIconStates = _loseIconAndPrizePlaceHolder.FindById<ControlNode>("loseIconStates");
            _loseIcon_0 = _loseIconStates.FindById<ContainerNode>("loseIcon_0");
            _loseIcon_1 = _loseIconStates.FindById<ContainerNode>("loseIcon_1");
            _loseIcon_2 = _loseIconStates.FindById<ContainerNode>("loseIcon_2");
            _loseIcon_3 = _loseIconStates.FindById<ContainerNode>("loseIcon_3");
            _loseIcon_4 = _loseIconStates.FindById<ContainerNode>("loseIcon_4");

            base.InitializeComponents();
        }

        #endregion
    }

}
