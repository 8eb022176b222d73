/*
 * Wraps the background sound node of the board scene. The BackgroundSoundPlay and
 * BackgroundSoundOff overrides of BoardSounds forward to wrappers that post play or off to that
 * node's state machine, and InitializeComponents finds the node by its BackgroundSound id before
 * calling the base.
 */
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.BoardGame.View;

namespace BRITEVEX.Snakes.View
{
    [SceneResource("SnlGame/Sounds/sceneSnlSounds.object", ScreenConstructor.Multi)]
    public class SnakeSounds : BoardSounds
    {
        public ControlNode _backgroundSound;

        public SnakeSounds(
            ContainerNode rootNode,
            IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
        }

        public override void BackgroundSoundPlay()
        {
            BackgroundSound_Play();
        }

        public override void BackgroundSoundOff()
        {
            BackgroundSound_Off();
        }

        /// <summary>
        /// The event names are lower-case, to match the scene's state machine.
        /// </summary>
        public void BackgroundSound_Off()
        {
            _backgroundSound.PostStateMachineEvent("off");
        }

        public void BackgroundSound_Play()
        {
            _backgroundSound.PostStateMachineEvent("play");
        }

        protected override void InitializeComponents()
        {
            _backgroundSound = _sceneObject.FindById<ControlNode>("BackgroundSound");
            base.InitializeComponents();
        }
    }
}
