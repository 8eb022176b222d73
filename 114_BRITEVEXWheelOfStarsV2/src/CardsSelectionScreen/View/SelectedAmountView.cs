/*
 * Shows an animated prize amount and reports when its animation ends. SetText fills the label and
 * Show posts the "anim" state to the prize node. An event filter on that node listens for the
 * "endAnim" event and raises AnimationPlayed with this view, so callers can chain the next step or
 * reset the view with PrizeTxt_Default.
 */
using System;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common;
using SF.Common.UI;
using SF.Common.UI.ModelView.V3;
using SF.Common.UI.ModelView;

namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.View
{
    [SceneResource("WheelOfStarsVer2/CardsSelectionScreen/scenePrize.object", ScreenConstructor.V3, SceneVersion.V3)]
    public class SelectedAmountView : UIControlV3
    {
        public ControlNode _prizeTxt;
        public BitmapTextNode _txt;

        /// <summary>
        /// Passes the view itself, so one handler can serve several prize views.
        /// </summary>
        public event Action<SelectedAmountView> AnimationPlayed = delegate { };

        public SelectedAmountView(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
        }

        public void SetText(string text)
        {
            _txt.TextRenderer.Text = text;
        }

        public void Show()
        {
            PrizeTxt_Anim();
        }

        protected override void OnInitialize()
        {
            // The filter is added in OnInitialize, after InitializeComponents has found _prizeTxt.
            // Its callback is the point where the animation counts as finished.
            _prizeTxt.EventFilters.Add(new EventFilterByEventName("endAnim", OnAnimationPlayed));
            base.OnInitialize();
        }

        private void OnAnimationPlayed()
        {
            AnimationPlayed(this);
        }

        public void PrizeTxt_Default()
        {
            _prizeTxt.PostStateMachineEvent("default");
        }

        public void PrizeTxt_Anim()
        {
            _prizeTxt.PostStateMachineEvent("anim");
        }

        protected override void InitializeComponents()
        {
            _prizeTxt = SceneObject.FindById<ControlNode>("prizeTxt");
            // The text node is looked up under the prize node, so that node must be found first.
            _txt = _prizeTxt.FindById<BitmapTextNode>("txt");
            base.InitializeComponents();
        }
    }
}
