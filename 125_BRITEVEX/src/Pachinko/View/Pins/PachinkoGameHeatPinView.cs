/*
 * Binds this pin view to a V3 scene object, finds its two child control nodes, and drives them by
 * posting named state-machine events. Blink posts the light event to the pin node, the highlight
 * calls show the pin and then play its sound, and SetPosition writes the transform directly. The
 * two node fields stay unset until InitializeComponents runs, so event methods depend on it having
 * run first.
 */
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Tools;
using Monosyne.Utils;
using SF.Common.UI;

namespace BRITEVEX.Pachinko.View.Pins
{
    [SceneResourceAttribute("Pachinko/scenePinV2.object", ScreenConstructor.Fixed, ContentSystem.Scenes.SceneVersion.V3)]
    public class PachinkoGameHeatPinView : UIControlV3, IPinView
    {
        public ControlNode _gamePinV2;
        public ControlNode _soundPinV2;

        public PachinkoGameHeatPinView([NotNull] ContainerNode rootNode, [NotNull] IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
        }

        public void Blink()
        {
            GamePinV2_LightPinV2();            
        }

        /// <summary>
        /// The view is itself the scene node, so callers attach or move it directly.
        /// </summary>
        public AbstractNode Node => this;
        public void SetPosition(float x, float y, float rotation)
        {
            TransformModel.Position = new Vector2D(x, y);
            TransformModel.Angle = rotation;
        }

        public void HighlightGreen()
        {
            GamePinV2_ShowPinV2();
            SoundPinV2_PlaySoundPinV2();
        }
        public void HighlightRed()
        {
            GamePinV2_ShowPinV2();
            SoundPinV2_PlaySoundPinV2();
        }

        public void ToDeluxe()
        {
            
        }

        #region Animation Methods
        /// <summary>
        /// Each method posts one event string, which must match an event name in that node's state
        /// machine in the scene file.
        /// </summary>
        public void GamePinV2_StaticPinV2()
        {
            _gamePinV2.PostStateMachineEvent("staticPinV2");
        }
        public void GamePinV2_ShowPinV2()
        {
            _gamePinV2.PostStateMachineEvent("showPinV2");
        }
        public void GamePinV2_LightPinV2()
        {
            _gamePinV2.PostStateMachineEvent("lightPinV2");
        }
        public void GamePinV2_LightShortPinV2()
        {
            _gamePinV2.PostStateMachineEvent("lightShortPinV2");
        }
        public void GamePinV2_EmptyPinV2()
        {
            _gamePinV2.PostStateMachineEvent("emptyPinV2");
        }
        public void SoundPinV2_OffSoundPinV2()
        {
            _soundPinV2.PostStateMachineEvent("offSoundPinV2");
        }
        public void SoundPinV2_PlaySoundPinV2()
        {
            _soundPinV2.PostStateMachineEvent("playSoundPinV2");
        }

        #endregion

        protected override void InitializeComponents()
        {
            // The ids must match node ids in the scene object.
            _gamePinV2 = _sceneObject.FindById<ControlNode>("gamePinV2");
            _soundPinV2 = _sceneObject.FindById<ControlNode>("soundPinV2");
            // Base initialization runs only after both nodes are assigned.
            base.InitializeComponents();
        }

    }
}
