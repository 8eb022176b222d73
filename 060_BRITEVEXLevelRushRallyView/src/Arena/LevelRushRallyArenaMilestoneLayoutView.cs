/*
 * A scroll-table cell that hosts one milestone view. The constructor asks the UI factory for a
 * LevelRushRallyArenaMilestoneView and parents it under the itemContainerHolder node found during
 * InitializeComponents. Data from the table binding arrives through SetData, and every state or
 * animation call is passed straight to that inner view. ItemSize reports the holder's bounding
 * size, which LevelRushRallyArenaMilestonesView reads from a temporary instance to size its table
 * cells.
 */
using System;
using Monosyne;
using Monosyne.Content;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;
using SF.Common.View;
using BRITEVEX.LevelRushRally.API.ViewContracts;
using BRITEVEX.LevelRushRally.API.ViewContracts.Data;
using ITextRenderer = Monosyne.Renderers.ITextRenderer;

namespace BRITEVEX.LevelRushRally.View.Arena
{
    [SceneResource("LevelRushRally/MilestonesContainer/sceneLRRallyLayoutItem.object")]
    public class LevelRushRallyArenaMilestoneLayoutView : ScrollItemNode, IDataView<LevelRushRallyArenaMilestoneViewData>, ILevelRushRallyArenaMilestoneView
    {
        #region Readonly Fields

        private readonly LevelRushRallyArenaMilestoneView _itemView;
        private readonly IUIFactory _uiFactory;

        #endregion

        #region Instance Variables

        public BoundsLayoutElementNode _milestoneItem;
        public ControlNode _itemContainerHolder;

        #endregion

        #region Events

        /// <summary>
        /// Starts with an empty handler so Dispose can raise the event without a null check even
        /// when nobody has subscribed.
        /// </summary>
        public event Action<LevelRushRallyArenaMilestoneLayoutView> OnDestroy = m => { };

        #endregion

        #region Instance Constructor/Destructor

        public LevelRushRallyArenaMilestoneLayoutView(
            ContainerNode rootNode,
            IHierarchicContentManager contentManager,
            IUIFactory uiFactory)
            : base(rootNode, contentManager)
        {
            _uiFactory = uiFactory;
            _itemView = _uiFactory.Create<LevelRushRallyArenaMilestoneView>();

            // _itemContainerHolder is assigned in InitializeComponents, so it must already be set
            // by the time this line runs after the base constructor.
            _itemContainerHolder.AddChild(_itemView);
        }

        #endregion

        #region Instance Properties

        /// <summary>
        /// Cell size comes from the holder node's bounds, not from the inner view, so resizing the
        /// scene's holder changes the table's column width and row height.
        /// </summary>
        public override Size ItemSize => _itemContainerHolder.BoundingRect.Size();
        public AbstractNode Container => _itemContainerHolder;

        /// <summary>
        /// Reads and writes the inner view's Position, which that view keeps in world coordinates,
        /// so moving through this interface repositions the inner view rather than this cell.
        /// </summary>
        Vector2D ILevelRushRallyArenaMilestoneView.Position
        {
            get => _itemView.Position;
            set => _itemView.Position = value;
        }

        #endregion

        #region Instance Methods

        public override void Dispose()
        {
            // Raised before base disposal so subscribers still see an undisposed cell.
            OnDestroy(this);
            base.Dispose();
        }

        #region IDataView

        /// <summary>
        /// The tag argument is ignored, and only the data object is forwarded.
        /// </summary>
        public void SetData(LevelRushRallyArenaMilestoneViewData data, int tag)
        {
            _itemView.SetViewData(data);
        }

        #endregion

        public void TriggerAppearing()
        {
            _itemView.TriggerAppearing();
        }

        public void AnimateEnabledState()
        {
            _itemView.AnimateEnabledState();
        }

        public void AnimateDisableState()
        {
            _itemView.AnimateDisableState();
        }

        public void TriggerLanding()
        {
            _itemView.TriggerLanding();
        }

        public void ArenaChallengeState()
        {
            _itemView.ArenaChallengeState();
        }

        public void MilestoneSucceedCelebrationState()
        {
            _itemView.MilestoneSucceedCelebrationState();
        }

        public void MilestoneSucceedDecisionState()
        {
            _itemView.MilestoneSucceedDecisionState();
        }
        #region Overrides of AbstractScrollItemNode

        protected override void InitializeComponents()
        {
            // milestoneItem is looked up first because itemContainerHolder is searched beneath it.
            _milestoneItem = _sceneObject.FindById<BoundsLayoutElementNode>("milestoneItem");
            _itemContainerHolder = _milestoneItem.FindById<ControlNode>("itemContainerHolder");

            base.InitializeComponents();
        }

        #endregion
        #endregion
    }
}
