/*
 * A tutorial welcome popup view that drives one popup state machine and looks up its text nodes.
 * Show and Hide return the tasks of the async show and hide events, so a caller can wait for them.
 * The Popup_ methods post empty, show, idle or hide and return at once. InitializeComponents must
 * run first because every member reads _popup.
 */
using System.Threading.Tasks;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.Tutorial.Api.Handler.View;

namespace BRITEVEX.Saga.Tutorial.View.OnlyIslandsFlow
{
    [SceneResource("Saga/WelcomePopup/sceneIslandOnlyWelcomePopup.object")]
    public class SagaTutorialWelcomePopupView : TutorialViewBase
    {
        /// <summary>
        /// _popup is both the target of every event and the search root for the four text nodes.
        /// </summary>
        public ControlNode _popup;
        public MultilineBitmapTextNode _descriptionTxtNew;
        public BitmapTextNode _islandBayTxt;
        public BitmapTextNode _welcomeTxt;
        public BitmapTextNode _pressToContinueTxt;

        public SagaTutorialWelcomePopupView(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
        }

        public override Task Show()
        {
            // Completes when the popup's show transition does, which gives the flow a point to
            // await.
            return this._popup.PostStateMachineEventAsync("show");
        }

        public override Task Hide()
        {
            return this._popup.PostStateMachineEventAsync("hide");
        }

        /// <summary>
        /// These fire events and ignore completion, so use Show or Hide when the caller needs to
        /// wait.
        /// </summary>
        public void Popup_Empty()
        {
            this._popup.PostStateMachineEvent("empty");
        }

        public void Popup_Show()
        {
            this._popup.PostStateMachineEvent("show");
        }

        public void Popup_Idle()
        {
            this._popup.PostStateMachineEvent("idle");
        }

        public void Popup_Hide()
        {
            this._popup.PostStateMachineEvent("hide");
        }

        protected override void InitializeComponents()
        {
            this._popup = this._sceneObject.FindById<ControlNode>("popup");
            this._descriptionTxtNew = this._popup.FindById<MultilineBitmapTextNode>("descriptionTxtNew");
            this._islandBayTxt = this._popup.FindById<BitmapTextNode>("islandBayTxt");
            this._welcomeTxt = this._popup.FindById<BitmapTextNode>("welcomeTxt");
            // The id begins with a capital P, unlike the field, and the lookup uses the id exactly
            // as written.
            this._pressToContinueTxt = this._popup.FindById<BitmapTextNode>("PressToContinueTxt");
            base.InitializeComponents();
        }
    }
}
