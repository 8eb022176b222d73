/*
 * Popup for the item-tab tutorial step that shows the number of mascot items and a reward image
 * loaded from a URL. InitializeComponents resolves the scene nodes. The constructor wires the
 * continue button to close the popup and inserts a web image node into iconHolder. SetData fills
 * in the count and the image URL before the popup is shown.
 */
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.ClansMascot.Character.Tutorial.View
{
    [SceneResource("ClansMascot/Tutorial/" + "sceneItemTutorial.object",
        ScreenConstructor.Slotomania, SceneVersion.Phone)]
    public class ClansMascotItemTutorialView : PopupV3<Unit>
    {
        private readonly WebImageNode _imageNode;

        public ClansMascotItemTutorialView(ContainerNode node, IHierarchicContentManager contentManager,
            IWebImageLoader imageLoader) : base(node, contentManager)
        {
            // Continue closes the popup itself with Unit.Nothing instead of raising an event, so
            // no presenter handler is needed for it.
            _continueBtn.Clicked += () => DoClose(Unit.Nothing);

            // Created in code rather than found in the scene, and parented to _iconHolder, which
            // InitializeComponents must already have resolved.
            _imageNode = new WebImageNode(Game, imageLoader, false);

            _iconHolder.AddChild(_imageNode);
        }

        /// <summary>
        /// Can be called again to replace both values. The count is shown as a plain integer, and
        /// the URL, even when null, is handed to the image node unchanged.
        /// </summary>
        public void SetData(int itemCount,string rewardImageUrl)
        {
            _nummItemTxtStep4.TextRenderer.Text = itemCount.ToString();

            _imageNode.Url = rewardImageUrl;
        }

        protected override void Dispose(bool disposing)
        {
            // Detaches from the parent only on explicit disposal, before base cleanup.
            if (disposing)
                this.DetachFromParent();

            base.Dispose(disposing);
        }

        #region States
        public ControlNode _tutorialSteps;
        public ButtonNode _continueBtn;
        public BitmapTextNode _activStepTxt4;
        public MultilineBitmapTextNode _txt1Step4;
        public BitmapTextNode _txt2Step4;
        public BitmapTextNode _nummItemTxtStep4;
        public BitmapTextNode _txt3Step4;
        public BitmapTextNode _txt4Step4;
        public ContainerNode _iconHolder;

        public void TutorialSteps_Step4()
        {
            _tutorialSteps.PostStateMachineEvent("step4");
        }

        public void TutorialSteps_Hide()
        {
            _tutorialSteps.PostStateMachineEvent("hide");
        }

        public void ContinueBtn_Up()
        {
            _continueBtn.PostStateMachineEvent("up");
        }

        protected override void InitializeComponents()
        {
            _tutorialSteps = _sceneObject.FindById<ControlNode>("tutorialSteps");
            _continueBtn = _tutorialSteps.FindById<ButtonNode>("continueBtn");
            _activStepTxt4 = _tutorialSteps.FindById<BitmapTextNode>("activStepTxt4");
            _txt1Step4 = _tutorialSteps.FindById<MultilineBitmapTextNode>("txt1Step4");
            _txt2Step4 = _tutorialSteps.FindById<BitmapTextNode>("txt2Step4");
            _nummItemTxtStep4 = _tutorialSteps.FindById<BitmapTextNode>("nummItemTxtStep4");
            _txt3Step4 = _tutorialSteps.FindById<BitmapTextNode>("txt3Step4");
            _txt4Step4 = _tutorialSteps.FindById<BitmapTextNode>("txt4Step4");
            _iconHolder = _tutorialSteps.FindById<ContainerNode>("iconHolder");
            base.InitializeComponents();
        }
        #endregion
    }
}
