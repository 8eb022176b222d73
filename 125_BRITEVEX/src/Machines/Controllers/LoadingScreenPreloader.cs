/*
 * Loading screen built from a V3 scene resource. InitializeComponents finds the named nodes, first
 * at the top level of the scene and then inside their parent containers. The constructor then
 * places a welcome bonus loading indicator into the placeholder node. The visible parts are
 * switched by posting named events to those nodes' state machines. Progress reports and completion
 * have no effect here, and the size comes from the bounding rectangle.
 */
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Content;
using SF.Common.UI;
using BRITEVEX.CommonViews.Overlays;
using BRITEVEX.Machines.UI.Controls;
using SF.Common.View;
using SF.Common.View.CanvasFactory;

namespace BRITEVEX.Machines.Controllers
{
    [SceneResource("Login/sceneLoading@.object", ScreenConstructor.Extended, SceneVersion.V3)]
    public class LoadingScreenPreloader : PreloaderBase
    {
        public ControlNode _bgDefault;
        public ControlNode _progressStates;
        public ProgressBarNode _progressBar;
        public ControlNode _preloader_placeholder;
        
        public ControlNode _txtContainer;
        public BitmapTextNode _txtDownload;

        public ControlNode _btnContainer;
        private readonly WelcomeBonusLoadingIndicator _loadingIndicator;
        public ButtonNode _btnCancel;
        public BitmapTextNode _txtPause;

        public LoadingScreenPreloader(ContainerNode rootNode, IHierarchicContentManager contentManager, UIFactory uiFactory) 
            : base(rootNode, contentManager)
        {
            _loadingIndicator = uiFactory.CreateAndInitialize<WelcomeBonusLoadingIndicator>();
            // Needs _preloader_placeholder to be found already, so InitializeComponents must have
            // run during the base constructor before this line.
            _preloader_placeholder.AddChild(_loadingIndicator);
        }

        /// <summary>
        /// Empty: PreloaderController calls this on the game thread when loading ends, and the
        /// screen keeps its current state.
        /// </summary>
        public override void Done()
        {
        }

        /// <summary>
        /// PreloaderController passes this size to FixSlotSceneForAspects when it sets up the
        /// scene.
        /// </summary>
        public override Size GetSize()
        {
            return BoundingRect.Size();
        }

        /// <summary>
        /// Ignored, so values such as the 95 that PreloaderController sends before finalizing do
        /// not move _progressBar.
        /// </summary>
        public override void Report(float value)
        {
        }

        /// <summary>
        /// Returns this so the call can be chained after CreateAndInitialize, as
        /// MachineGamePreloaderController does.
        /// </summary>
        public LoadingScreenPreloader WithText(string text)
        {
            _loadingIndicator.SetText(text);
            return this;
        }

        public void ProgressStates_Hide()
        {
            // Each of these helpers only posts one event name; what the event changes is defined
            // by the state machine in the scene.
            _progressStates.PostStateMachineEvent("hide");
        }

        public void ProgressStates_Active()
        {
            _progressStates.PostStateMachineEvent("active");
        }

        public void TxtContainer_Default()
        {
            _txtContainer.PostStateMachineEvent("default");
        }

        public void TxtContainer_Show()
        {
            _txtContainer.PostStateMachineEvent("show");
        }

        public void BtnContainer_Default()
        {
            _btnContainer.PostStateMachineEvent("default");
        }

        public void BtnContainer_Show()
        {
            _btnContainer.PostStateMachineEvent("show");
        }

        public void BtnCancel_Up()
        {
            _btnCancel.PostStateMachineEvent("up");
        }

        protected override void InitializeComponents()
        {
            _bgDefault            = _sceneObject.FindById<ControlNode>("BgDefault");
            _progressStates       = _sceneObject.FindById<ControlNode>("progressStates");
            _preloader_placeholder= _sceneObject.FindById<ControlNode>("preloader_placeholder");
            _txtContainer         = _sceneObject.FindById<ControlNode>("TxtContainer");
            _btnContainer         = _sceneObject.FindById<ControlNode>("BtnContainer");

            // Searched inside _progressStates rather than the whole scene, so the id only has to
            // be unique under that container.
            _progressBar          = _progressStates.FindById<ProgressBarNode>("progressBar");

            _txtDownload          = _txtContainer.FindById<BitmapTextNode>("TxtDownload");
            
            _btnCancel            = _btnContainer.FindById<ButtonNode>("BtnCancel");
            // Nested two levels deep: the pause text is looked up inside the cancel button, which
            // is itself inside _btnContainer.
            _txtPause             = _btnCancel.FindById<BitmapTextNode>("txtPause");

            // Called last, after every field above has been assigned.
            base.InitializeComponents();
        }
    }
}
