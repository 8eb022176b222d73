/*
 * Scene-backed popup that wraps one state-machine node for the collection background sound;
 * InitializeComponents finds that node by id, and the two methods post its "off" and "play"
 * events.
 */
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;

namespace BRITEVEX.SlotoCards.UI
{
    [SceneResource("SlotoCards/Sounds/sceneCollectionBackgroundSound.object", ScreenConstructor.Instancing, SceneVersion.UIv4)]
    public class SlotoCardsBackgroundSound : PopupV3<Unit>
    {
        /// <summary>
        /// Public, and filled by InitializeComponents rather than by the constructor.
        /// </summary>
        public ControlNode _backgroundSound;

        public SlotoCardsBackgroundSound(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
        }

        public void BackgroundSound_Off() => this.PostStateMachineEvent(_backgroundSound, "off");

        public void BackgroundSound_Play() => this.PostStateMachineEvent(_backgroundSound, "play");

        protected override void InitializeComponents()
        {
            _backgroundSound = ((AbstractNode)_sceneObject).FindById<ControlNode>("backgroundSound");
            base.InitializeComponents();
        }
    }
}
