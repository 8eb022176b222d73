/*
 * Implements the rewards bar scene: it finds the glow container, texts and scroll container by id
 * in the scene object and exposes them through IDashesBarScrollView. The presenter writes the
 * progress text, starts the purchase glow by posting a state-machine event, and attaches its table
 * node under ScrollContainer.
 */
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.Dashes.Common.View;
using BRITEVEX.DashPoints.API;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Dashes.Bar.View.RewardsScroll
{
    [SceneResource("Dashes/Arena/sceneDashRewardsPanel.object", ScreenConstructor.DefaultWithOpenCloseState)]
    public class DashesBarScrollView : DashesViewBase, IDashesBarScrollView
    {
        #region Fields
        /// <summary>
        /// All five fields are public and are assigned from the scene in InitializeComponents.
        /// </summary>
        public ControlNode _containerAfterPurchaseGlow;
        public BitmapTextNode _freeTxt;
        public MultilineBitmapTextNode _dashPointLogoTxt;
        public BitmapTextNode _dashPointProgressTxt;
        public ControlNode _scrollContainer;
        #endregion

        #region Constructors
        public DashesBarScrollView(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
            
        }
        #endregion

        #region Methods
        public void ShowPurchasedAnimation()
        {
            // Posts activatedTopBarGlow to the glow container's state machine; the presenter calls
            // this on a fresh purchase.
            ContainerAfterPurchaseGlow_ActivatedTopBarGlow();
        }

        public void SetPointsProgress(string progress)
        {
            // Receives text already formatted by the presenter, such as "120/500".
            _dashPointProgressTxt.TextRenderer.Text = progress;
        }

        #endregion

        #region Overrides
        protected override void InitializeComponents()
        {
            // Each node is found by its id in the loaded scene, and the base initialization runs
            // only after all of them are assigned.
            _containerAfterPurchaseGlow = _sceneObject.FindById<ControlNode>("containerAfterPurchaseGlow");
            _freeTxt = _sceneObject.FindById<BitmapTextNode>("freeTxt");
            _dashPointLogoTxt = _sceneObject.FindById<MultilineBitmapTextNode>("dashPointLogoTxt");
            _dashPointProgressTxt = _sceneObject.FindById<BitmapTextNode>("DashPointProgressTxt");
            _scrollContainer = _sceneObject.FindById<ControlNode>("scrollContainer");
            base.InitializeComponents();
        }
        #endregion

        #region IDashesBarScrollView
        /// <summary>
        /// The presenter adds its table node under this container and sizes the viewport from the
        /// container's bounding rect.
        /// </summary>
        public ContainerNode ScrollContainer => _scrollContainer;
        #endregion
        
        #region View Events
        /// <summary>
        /// StateName: emptyTopBarGlow
        /// 
        /// StateDescription:
        /// 
        /// </summary>
        public void ContainerAfterPurchaseGlow_EmptyTopBarGlow()
        {
            // Posts emptyTopBarGlow to the glow container's state machine.
            _containerAfterPurchaseGlow.PostStateMachineEvent("emptyTopBarGlow");
        }

        /// <summary>
        /// StateName: activatedTopBarGlow
        /// 
        /// StateDescription:
        /// 
        /// </summary>
        public void ContainerAfterPurchaseGlow_ActivatedTopBarGlow()
        {
            _containerAfterPurchaseGlow.PostStateMachineEvent("activatedTopBarGlow");
        }
        
        #endregion END: View Events
    }
}
