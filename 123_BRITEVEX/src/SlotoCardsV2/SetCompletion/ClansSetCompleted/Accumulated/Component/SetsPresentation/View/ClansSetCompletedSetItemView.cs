/*
 * Item view for one completed set in the accumulated clans popup, loaded from the scene resource
 * named in its attribute. InitializeComponents finds the icon state control and, inside it, the
 * icon placeholder before calling the base. SetIconNode adds an image under that placeholder, and
 * Appearance posts the show event to the state control and then waits a fixed delay. The
 * presentation interface members forward to the control's own bounds, transform, node and draw
 * order.
 */
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Models;
using Monosyne.Scene.V3;
using SF.Common.Time;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using BRITEVEX.SlotoCardsV2.Common.Component.MultipleItemsPresentation.View;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.ClansSetCompleted.Accumulated.Component.SetsPresentation.View
{
    [SceneResource("SlotoCardsVer2/Album/Popups/ClansFinishSet/sceneSetItem.object", ScreenConstructor.Immediate,
        SceneVersion.V2)]
    public class ClansSetCompletedSetItemView : UIControlV3, IMultipleItemsPresentationItem
    {
        private readonly IDelayWrapper _delayWrapper;

        //##################################

        public ControlNode _setIconStates;
        /// <summary>
        /// Both fields stay null until InitializeComponents runs, so calling SetIconNode or the
        /// state methods earlier would dereference null.
        /// </summary>
        public ContainerNode _setIconPlaceholder;

        //##################################

        public ClansSetCompletedSetItemView(
            ContainerNode rootNode,
            IHierarchicContentManager contentManager,
            IDelayWrapper delayWrapper)
            : base(rootNode, contentManager)
        {
            _delayWrapper = delayWrapper;
        }

        #region IMultipleItemsPresentationItem

        public Rectangle ItemBoundingRect => BoundingRect;

        public TransformModel ItemTransformModel => TransformModel;

        public AbstractNode Node => this;

        /// <summary>
        /// Explicit interface implementation that lets the presentation read and set the control's
        /// DrawOrder through the interface.
        /// </summary>
        int IMultipleItemsPresentationItem.DrawOrder
        {
            get => DrawOrder;
            set => DrawOrder = value;
        }
        //========================================

        #endregion

        //##################################

        public void SetIconNode(WebImageNode iconNode)
        {
            _setIconPlaceholder.AddChild(iconNode);
        }

        /// <summary>
        /// The state event is posted without being awaited, so the task's length comes only from
        /// the delay of 800. The result is always Unit.Nothing.
        /// </summary>
        public async Task<Unit> Appearance()
        {
            SetIconStates_ShowSetIcon();

            await _delayWrapper.Delay(800);

            return Unit.Nothing;
        }

        //==================================
        //Set Icon Models
        //==================================
        public void SetIconStates_ShowSetIcon()
        {
            _setIconStates.PostStateMachineEvent("showSetIcon");
        }

        public void SetIconStates_StaticSetIcon()
        {
            _setIconStates.PostStateMachineEvent("staticSetIcon");
        }

        //========================================

        protected override void InitializeComponents()
        {
            _setIconStates = _sceneObject.FindById<ControlNode>("setIconStates");
            _setIconPlaceholder = _setIconStates.FindById<ContainerNode>("setIconPlaceholder");

            base.InitializeComponents();
        }
    }
}
