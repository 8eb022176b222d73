/*
 * Shows a prize tooltip whose text is set from outside and whose visibility is driven by the
 * tooltip node's state machine. Show plays the "anim" state and Hide returns to "default", so
 * hiding is a state change, not a change to the node's Hidden flag.
 */
using ContentSystem.Scenes;
using Monosyne.Scene.V3;
using SF.Common.UI;
using SF.Common.UI.ModelView.V3;
using SF.Common.UI.ModelView;
using Monosyne.Content;

namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.View
{
    [SceneResource("WheelOfStarsVer2/CardsSelectionScreen/sceneTooltipPrize.object", ScreenConstructor.V3, SceneVersion.V3)]
    public class SelectedAmountTooltipView : UIControlV3
    {
        public ControlNode _prizeTooltipTxt;
        public BitmapTextNode _txt;

        public SelectedAmountTooltipView(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
        }

        /// <summary>
        /// The text can be set at any time; it shows the next time the animated state is visible.
        /// </summary>
        public void SetText(string text)
        {
            _txt.TextLineRenderer.Text = text;
        }

        public void Show()
        {
            PrizeTooltipTxt_Anim();
            
        }
        
        public void Hide()
        {
            PrizeTooltipTxt_Default();
        }
        
        

        public void PrizeTooltipTxt_Default()
        {
            _prizeTooltipTxt.PostStateMachineEvent("default");
        }

        public void PrizeTooltipTxt_Anim()
        {
            _prizeTooltipTxt.PostStateMachineEvent("anim");
        }

        protected override void InitializeComponents()
        {
            _prizeTooltipTxt = SceneObject.FindById<ControlNode>("prizeTooltipTxt");
            // The text node is looked up under the tooltip node, so that node must be found first.
            _txt = _prizeTooltipTxt.FindById<BitmapTextNode>("txt");
            base.InitializeComponents();
        }
    }
}
