/*
 * Shows one milestone pin on the progress bar. SetFilled picks the empty or filled state-machine
 * event, and the label keeps its text and a visibility flag apart, so either can be set first.
 * Dispose detaches the pin from its parent.
 */
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.Utils.Views;
using SF.Common.UI;
using SF.Common.UI.Controls;
using BRITEVEX.Viper.Extensions;
using UIControlV3 = SF.Common.UI.UIControlV3;
using SF.Common.UI.Controls.V3;

namespace BRITEVEX.SlotoCardsV2.StarterKit.View
{
    [SceneResource("SlotoCardsVer2/StarterKit/sceneStarterKitMilestone.object", ScreenConstructor.Classic, SceneVersion.Ver2)]
    public class StarterKitMilestonePinView : UIControlV3
    {
        /// <summary>
        /// Starts false, so a pin shows no label until SetTextVisible(true) is called.
        /// </summary>
        private bool _textVisible;
        private string _text = string.Empty;

	    public ControlNode _containerMilestoneStarterKitObject;
	    public ControlNode _milestone;
	    public BitmapTextNode _txtNum;

        public StarterKitMilestonePinView(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
        }

	    public void SetFilled(bool filled)
	    {
	        if (filled)
	            Milestone_Filled();
	        else
	            Milestone_Empty();
        }
       
        public void SetText(string text)
        {
            // Storing the text and reapplying the current flag makes the order irrelevant:
            // SetTextVisible(false) then SetText("5") leaves the label empty, and a later
            // SetTextVisible(true) shows 5.
            _text = text;
            SetTextVisible(_textVisible);
        }

        public void SetTextVisible(bool visible)
        {
            _textVisible = visible;
            // Hiding clears the rendered text but keeps _text, so it can be shown again.
            _txtNum.TextRenderer.Text = visible ? _text : string.Empty;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.DetachFromParent();
            }
            base.Dispose(disposing);
        }

        public void Milestone_Empty()
        {
            _milestone.PostStateMachineEvent("empty");
        }
        public void Milestone_Filled()
        {
            _milestone.PostStateMachineEvent("filled");
        }

        protected override void InitializeComponents()
        {
            _containerMilestoneStarterKitObject = _sceneObject.FindById<ControlNode>("containerMilestoneStarterKitObject");
            _milestone = _containerMilestoneStarterKitObject.FindById<ControlNode>("milestone");
            _txtNum = _milestone.FindById<BitmapTextNode>("txtNum");
            base.InitializeComponents();
        }
    }
}
