/*
 * Wraps a single reward display in a scene item that a layout can place and animate. The
 * constructor builds the inner reward view and parents it under the benefit holder node, and
 * SetReward forwards the reward to it. The layout sees the item through the BenefitsItem node's
 * layout element. Appear, show, hide, the indicator and the sound are driven by events posted to
 * state machines on the nodes.
 */
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Layouts;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.PuzzleCardGame.Game.Common.Model;

namespace BRITEVEX.PuzzleCardGame.Game.Minigame.View.Rewards
{
    [MultiSceneResource(SceneVersion.V3,
        "MiniGame/Slotocity/Benefits/Container/sceneBenefitItem.object")]
    [SceneResource("MiniGame/Slotocity/Benefits/Container/sceneBenefitItem.object", ScreenConstructor.Manual, SceneVersion.V3)]
    public class PuzzleMinigameRewardsItemContainerView: UIControlV3, IPuzzleMinigameRewardHolder, ILayoutElementHolder
    {
        /// <summary>
        /// Owned by this container: it is created in the constructor and disposed with the
        /// container.
        /// </summary>
        private readonly PuzzleMinigameRewardsItemView _view;

        public BoundsLayoutElementNode _benefitsItem;
        public ControlNode _benefitsItemState;
        public ContainerNode _benefitHolder;
        public ControlNode _benefitIndication;
        public ControlNode _soundItem;
        public BitmapTextNode _txt_BenefitIndication;

        public PuzzleMinigameRewardsItemContainerView(ContainerNode rootNode, IHierarchicContentManager contentManager, UIFactory uiFactory) :
            base(rootNode, contentManager)
        {
            // Requires _benefitHolder to be set by the time the base constructor returns, since it
            // is used right after.
            _view = uiFactory.Create<PuzzleMinigameRewardsItemView>(false);
            _benefitHolder.AddChild(_view);
        }


        public void SetReward(PuzzleGameReward reward)
        {
            _view.SetReward(reward);
        }

        /// <summary>
        /// Exposes the layout element of the BenefitsItem node, so a parent layout sizes and
        /// positions the whole item.
        /// </summary>
        public ILayoutElement LayoutElementInterface => _benefitsItem.LayoutElementInterface;
        
        
        protected override void Dispose(bool disposing)
        {
            // The holder is emptied on both dispose paths, but the inner view is disposed only on
            // explicit disposal.
            _benefitHolder.RemoveAllChildren();
            if (disposing)
                _view.Dispose();
            base.Dispose(disposing);
        } 
        
        public void BenefitsItemState_Appear() => _benefitsItemState.PostStateMachineEvent("appear");
        public void BenefitsItemState_Show() => _benefitsItemState.PostStateMachineEvent("show");
        public void BenefitsItemState_Hide() => _benefitsItemState.PostStateMachineEvent("hide");
        public void BenefitIndication_HideInd() => _benefitIndication.PostStateMachineEvent("hideInd");
        public void BenefitIndication_ShowInd() => _benefitIndication.PostStateMachineEvent("showInd");
        public void SoundItem_Default() => _soundItem.PostStateMachineEvent("default");
        public void SoundItem_Play() => _soundItem.PostStateMachineEvent("play");
        protected override void InitializeComponents()
        {
            // Lookups follow the scene nesting: everything except BenefitsItem is found under
            // BenefitsItemState, and the indicator text is found under BenefitIndication.
            _benefitsItem = _sceneObject.FindById<BoundsLayoutElementNode>("BenefitsItem");
            _benefitsItemState = _benefitsItem.FindById<ControlNode>("BenefitsItemState");
            _benefitHolder = _benefitsItemState.FindById<ContainerNode>("BenefitHolder");
            _benefitIndication = _benefitsItemState.FindById<ControlNode>("BenefitIndication");
            _soundItem = _benefitsItemState.FindById<ControlNode>("soundItem");
            _txt_BenefitIndication = _benefitIndication.FindById<BitmapTextNode>("txt_BenefitIndication");
            
            base.InitializeComponents();
        }
    }
}
