/*
 * Scene-backed confirmation popup with a confirm button and a cancel button. InitializeComponents
 * looks up both buttons and a text node inside each. The constructor then hooks the buttons'
 * Clicked events, which are turned into the Confirmed and Declined events that the presenter
 * listens to. The public button methods post named events to each button's state machine for hover
 * and release visuals.
 */
using System;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Navigation;
using SF.Common.UI;
using BRITEVEX.Viper.Extensions;
using Monosyne.Ext;

namespace BRITEVEX.AlbumRecompletion.ConversionDuplicates.ConversionDuplicates.Confirmation.View
{
    [SceneResource("SlotoCardsVer2/Popups/RecompletionDuplicates/sceneReCompletionConfirmationPopup.object", ScreenConstructor.V3, SceneVersion.V3)]
    public class ConversionConfirmationPopup : PopupV3<Monosyne.Unit>, IConversionConfirmationPopup
    {
        /// <summary>
        /// Filled by InitializeComponents, not by the constructor. The two text fields are each
        /// found inside one of these buttons.
        /// </summary>
        public ButtonNode _iWaitItBtn;
        public ButtonNode _cancelBtn;
        public BitmapTextNode _recompletionLine3Txt;
        public BitmapTextNode _recompletionLine4Txt;


        /// <summary>
        /// Starting with empty delegates lets OnConfirmClicked and OnCancelClicked call Invoke
        /// without a null check, even when nothing has subscribed.
        /// </summary>
        public event Action Confirmed = () => { };
        public event Action Declined = () => { };

        public ConversionConfirmationPopup(ContainerNode node, IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
            // Subscribe reads _iWaitItBtn and _cancelBtn, so InitializeComponents must already
            // have set them when this line runs; otherwise it throws a NullReferenceException.
            Subscribe();
        }

        protected override void Dispose(bool disposing)
        {
            // Handlers are removed on every dispose path, but detaching from the parent node
            // happens only when disposing is true.
            Unsubscribe();
            if (disposing)
            {
                this.DetachFromParent();
            }
            base.Dispose(disposing);
        }

        private void Subscribe()
        {
            _iWaitItBtn.Clicked += OnConfirmClicked;
            _cancelBtn.Clicked += OnCancelClicked;
        }

        private void Unsubscribe()
        {
            _iWaitItBtn.Clicked -= OnConfirmClicked;
            _cancelBtn.Clicked -= OnCancelClicked;
        }

        private void OnConfirmClicked()
        {
            Confirmed.Invoke();
        }

        private void OnCancelClicked()
        {
            Declined.Invoke();
        }

        public void IWaitItBtn_NoSoundHover()
        {
            _iWaitItBtn.PostStateMachineEvent("noSoundHover");
        }

        public void IWaitItBtn_YesSoundHover()
        {
            _iWaitItBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void IWaitItBtn_Up()
        {
            _iWaitItBtn.PostStateMachineEvent("up");
        }

        public void CancelBtn_NoSoundHover()
        {
            _cancelBtn.PostStateMachineEvent("noSoundHover");
        }

        public void CancelBtn_YesSoundHover()
        {
            _cancelBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void CancelBtn_Up()
        {
            _cancelBtn.PostStateMachineEvent("up");
        }
        protected override void InitializeComponents()
        {
            _iWaitItBtn = _sceneObject.FindById<ButtonNode>("IWaitItBtn");
            _cancelBtn = _sceneObject.FindById<ButtonNode>("CancelBtn");
            // The buttons must be found first, because each text node is searched for inside its
            // button rather than in the whole scene.
            _recompletionLine3Txt = _iWaitItBtn.FindById<BitmapTextNode>("recompletionLine3Txt");
            _recompletionLine4Txt = _cancelBtn.FindById<BitmapTextNode>("recompletionLine4Txt");
            base.InitializeComponents();
        }
    }
}
