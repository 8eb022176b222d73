/*
 * A congratulations popup that closes with a bool result. The play button closes it with true. The
 * close button is passed to HandleCloseButton with false, and the back button also closes with
 * false. Nodes are found by id in InitializeComponents, and the constructor body uses _btnClose
 * and _btnPlay, so those fields must be set before it runs. The remaining public methods post
 * fixed events to the popup's or buttons' state machines, and SetHeatView selects the Ballinko2
 * congratulation show event.
 */
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;

namespace BRITEVEX.LevelRush.View
{
    [SceneResource("LevelRush/ChallengeNotification/sceneCongratsPopup@.object", ScreenConstructor.InMemoryAccess, SceneVersion.SD)]
    public class LevelRushSuccessPopup : PopupV3<bool>
    {
        public ControlNode _congratsPopup;
        public BitmapTextNode _txtCompleted;
        public BitmapTextNode _txtCongrats;
        public ButtonNode _btnPlay;
        public ButtonNode _btnClose;
        public BitmapTextNode _txtPlay;

        public LevelRushSuccessPopup(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            // Passes false, the same result the back button produces.
            HandleCloseButton(_btnClose, false);
            // The play handler removes itself on the first click, and Dispose removes it again.
            _btnPlay.Clicked += OnBtnPlayClicked;
        }

        /// <summary>
        /// Posts the Ballinko2 show event; CongratsPopup_ShowCongrats posts the other show event.
        /// </summary>
        public void SetHeatView()
        {
            CongratsPopup_ShowCongratsBallinko2();
        }
        protected override void Dispose(bool disposing)
        {
            // The handler is removed whatever the disposing flag is, and even if a play click
            // already removed it.
            _btnPlay.Clicked -= OnBtnPlayClicked;
            base.Dispose(disposing);
        }

        private void OnBtnPlayClicked()
        {
            // Unsubscribing before DoClose means a second play click cannot call DoClose again.
            _btnPlay.Clicked -= OnBtnPlayClicked;
            DoClose(true);
        }

        /// <summary>
        /// The back button gives the same false result as the close button.
        /// </summary>
        protected override void OnBackButton()
        {
            DoClose(false);
        }

        /// <summary>
        /// Each of these methods posts a fixed event name to the congrats control's state machine.
        /// The names have to match the events defined in the popup scene.
        /// </summary>
        public void CongratsPopup_ShowCongrats()
        {
            _congratsPopup.PostStateMachineEvent("showCongrats");
        }

        public void CongratsPopup_StaticCongrats()
        {
            _congratsPopup.PostStateMachineEvent("staticCongrats");
        }

        public void CongratsPopup_ShowCongratsBallinko2()
        {
            _congratsPopup.PostStateMachineEvent("showCongratsBallinko2");
        }

        public void CongratsPopup_StaticCongratsBallinko2()
        {
            _congratsPopup.PostStateMachineEvent("staticCongratsBallinko2");
        }

        public void CongratsPopup_EmptyCongrats()
        {
            _congratsPopup.PostStateMachineEvent("emptyCongrats");
        }

        /// <summary>
        /// These methods post fixed hover and up events to the play and close buttons' state
        /// machines.
        /// </summary>
        public void BtnPlay_NoSoundHover()
        {
            _btnPlay.PostStateMachineEvent("noSoundHover");
        }

        public void BtnPlay_YesSoundHover()
        {
            _btnPlay.PostStateMachineEvent("yesSoundHover");
        }

        public void BtnPlay_Up()
        {
            _btnPlay.PostStateMachineEvent("up");
        }

        public void BtnClose_NoSoundHover()
        {
            _btnClose.PostStateMachineEvent("noSoundHover");
        }

        public void BtnClose_YesSoundHover()
        {
            _btnClose.PostStateMachineEvent("yesSoundHover");
        }

        public void BtnClose_Up()
        {
            _btnClose.PostStateMachineEvent("up");
        }

        /// <summary>
        /// txtPlay is looked up under the play button, and every other node is looked up under the
        /// congrats control, which must be found first.
        /// </summary>
        protected override void InitializeComponents()
        {
            _congratsPopup = _sceneObject.FindById<ControlNode>("CongratsPopup");
            _txtCompleted = _congratsPopup.FindById<BitmapTextNode>("txtCompleted");
            _txtCongrats = _congratsPopup.FindById<BitmapTextNode>("txtCongrats");
            _btnPlay = _congratsPopup.FindById<ButtonNode>("btnPlay");
            _btnClose = _congratsPopup.FindById<ButtonNode>("btnClose");
            _txtPlay = _btnPlay.FindById<BitmapTextNode>("txtPlay");
            base.InitializeComponents();
        }
    }
}
