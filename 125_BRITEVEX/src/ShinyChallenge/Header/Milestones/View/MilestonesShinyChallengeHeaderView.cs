/*
 * The challenge header popup view, with three fixed containers that hold milestone slots.
 * InitializeComponents binds the nodes by id. The constructor then copies the three milestone
 * containers into an array. AddMilestone creates an item view through the UI factory, places it in
 * the container at the given index, and returns it to the presenter. The header's look (shown,
 * hidden, completed) and the points-left text are driven by posting state machine events to the
 * SetHeader node.
 */
using System;
using Monosyne.Ext;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using ContentSystem.Scenes;
using Monosyne.Content;
using SF.Common.UI;
using BRITEVEX.Viper;
using BRITEVEX.Viper.HierarchicPresentation;
using SF.Common.View;
using BRITEVEX.Viper.Utils;
using XLog;

namespace BRITEVEX.ShinyChallenge.Header.Milestones.View
{
    [SceneResource("SlotoCards/Shiny/Popups/ChallengeHeader/sceneShinyChallengeHeader.object", ScreenConstructor.SD, SceneVersion.V1)]
    public class MilestonesShinyChallengeHeaderView : PopupV3<bool>, IMilestonesShinyChallengeHeaderView
    {
        private readonly IUIFactory _uiFactory;
        /// <summary>
        /// This array holds the node references copied at construction. It fixes the maximum
        /// milestone count at three.
        /// </summary>
        private readonly ContainerNode[] _milestoneContainers;

        public ControlNode _setHeader;

        public ContainerNode _topPanelCon;

        public BitmapTextNode _numCardsLeft;

        public ContainerNode _milestonesAmount;

        public ContainerNode _milestone0;

        public ContainerNode _milestone1;

        public ContainerNode _milestone2;

        public MilestonesShinyChallengeHeaderView(ContainerNode node, IHierarchicContentManager contentManager, IUIFactory uiFactory)
            : base(node, contentManager)
        {
            _uiFactory = uiFactory;
            // The array copies the field values as they are now, so it depends on
            // InitializeComponents having already assigned them; nodes reassigned later would not
            // be seen here.
            _milestoneContainers = new[] { _milestone0, _milestone1, _milestone2 };
        }

        public AbstractNode Node => this;

        /// <summary>
        /// Valid indices are 0 to 2; any other value throws IndexOutOfRangeException before a view
        /// is created.
        /// </summary>
        public IMilestoneItemView AddMilestone(int index)
        {
            if (index < 0 || index >= _milestoneContainers.Length)
                throw new IndexOutOfRangeException();

            var view = _uiFactory.Create<MilestoneItemView>();
            _milestoneContainers[index].AddChild(view);
            return view;
        }

        public void SetCollectedCardsText(string text)
        {
            _numCardsLeft.TextRenderer.Text = text;
        }

        /// <summary>
        /// Passing false posts "headerHide". The presenter only ever passes true.
        /// </summary>
        public void SetHeaderActive(bool active)
        {
            if (active)
                SetHeader_HeaderShow();
            else SetHeader_HeaderHide();
        }

        /// <summary>
        /// Shows the completed header in place of the active one.
        /// </summary>
        public void SetHeaderCompleted()
        {
            SetHeader_AlbumCompleted();
        }

        public void SetHeader_HeaderShow()
        {
            _setHeader.PostStateMachineEvent("headerShow");
        }

        public void SetHeader_AlbumCompleted()
        {
            _setHeader.PostStateMachineEvent("albumCompleted");
        }

        public void SetHeader_HeaderHide()
        {
            _setHeader.PostStateMachineEvent("headerHide");
        }

        protected override void InitializeComponents()
        {
            // The nodes are found along the chain SetHeader, then topPanelCon, then
            // milestonesAmount, then each milestone container, so a missing parent breaks every
            // lookup after it.
            _setHeader = _sceneObject.FindById<ControlNode>("SetHeader");
            _topPanelCon = _setHeader.FindById<ContainerNode>("topPanelCon");
            _numCardsLeft = _topPanelCon.FindById<BitmapTextNode>("numCardsLeft");
            _milestonesAmount = _topPanelCon.FindById<ContainerNode>("milestonesAmount");
            _milestone0 = _milestonesAmount.FindById<ContainerNode>("milestone0");
            _milestone1 = _milestonesAmount.FindById<ContainerNode>("milestone1");
            _milestone2 = _milestonesAmount.FindById<ContainerNode>("milestone2");
            base.InitializeComponents();
        }
    }
}
