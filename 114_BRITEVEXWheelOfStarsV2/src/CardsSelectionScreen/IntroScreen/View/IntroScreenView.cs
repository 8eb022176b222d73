/*
 * Binds the intro popup to its scene asset, resolves its nodes by id, and exposes methods that
 * post named events to the nodes' state machines. The got-it button is registered as the close
 * button, and the back button is overridden to do nothing.
 */
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.Viper;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.IntroScreen.Action;
using Unit = Monosyne.Unit;

namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.IntroScreen.View
{
    [SceneResource(
        "WheelOfStarsVer2/CardsSelectionScreen/sceneIntro@.object",
        ScreenConstructor.Viper,
        SceneVersion.Version1
    )]
    public class IntroScreenView : 
        PopupV3<bool>,
        IIntroScreenView
    {
        public ControlNode _intro;
        public ButtonNode _gotItBtn;
        public ControlNode _sfxTransition;
        public BitmapTextNode _infoLine2Txt;
        public BitmapTextNode _infoLine1Txt;
        public BitmapTextNode _infoLine3Txt;

        public IntroScreenView(
            ContainerNode node,
            IHierarchicContentManager contentManager
        ) : base(node, contentManager)
        {
            // Needs _gotItBtn to be resolved by the time this line runs, or there is no button to
            // wire.
            HandleCloseButton(_gotItBtn);
        }

        public void SetActive()
        {
            Intro_Show();
        }

        /// <summary>
        /// Left empty so that back does nothing for this popup.
        /// </summary>
        protected override void OnBackButton()
        {
        }

        #region Custom StateMachine States
        /// <summary>
        /// Each event name must match a state-machine event defined in the scene asset, or the post
        /// has nothing to trigger.
        /// </summary>
        public void Intro_Default()
        {
            _intro.PostStateMachineEvent("default");
        }
        public void Intro_Show()
        {
            _intro.PostStateMachineEvent("show");
        }

        public void GotItBtn_NoSound()
        {
            _gotItBtn.PostStateMachineEvent("noSound");
        }
        public void GotItBtn_SoundClickBtn()
        {
            _gotItBtn.PostStateMachineEvent("soundClickBtn");
        }
        public void GotItBtn_Up()
        {
            _gotItBtn.PostStateMachineEvent("up");
        }

        public void SfxTransition_Off()
        {
            _sfxTransition.PostStateMachineEvent("off");
        }
        public void SfxTransition_PlayTransition()
        {
            _sfxTransition.PostStateMachineEvent("playTransition");
        }

        #endregion


        #region Initialize components

        /// <summary>
        /// infoLine3Txt is looked up under the button rather than under intro. Base initialization
        /// runs only after all fields are assigned.
        /// </summary>
        protected override void InitializeComponents()
        {
            _intro = _sceneObject.FindById<ControlNode>("intro");
            _gotItBtn = _intro.FindById<ButtonNode>("gotItBtn");
            _sfxTransition = _intro.FindById<ControlNode>("sfxTransition");
            _infoLine2Txt = _intro.FindById<BitmapTextNode>("infoLine2Txt");
            _infoLine1Txt = _intro.FindById<BitmapTextNode>("infoLine1Txt");
            _infoLine3Txt = _gotItBtn.FindById<BitmapTextNode>("infoLine3Txt");

            base.InitializeComponents();
            
        }

        #endregion // Initialize components
    }
}
