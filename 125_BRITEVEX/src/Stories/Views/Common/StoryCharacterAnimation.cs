/*
 * Chooses a character's looping animation state by building state ids from customization tags, an
 * animation name and a "repeat" suffix, joined by underscores. Each candidate is checked against
 * the character's state machine and used only if that state exists. If a candidate is missing, the
 * code falls back from the customized variant to the generic one and from the requested animation
 * to "normal".
 */
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.UI;
using XLog;
 
namespace BRITEVEX.Stories.Views.Common
{
    [SceneResourcePathPattern("SlotoStories/Characters/Character_{0}/scene.object")]
    [SceneResourceAttribute("SlotoStories/Characters/Character_default/scene.object", ScreenConstructor.None, SceneVersion.None, shared: false)]
    public class StoryCharacterAnimation : PopupV3<Monosyne.Unit>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(StoryCharacterAnimation));

        public ControlNode _character;
        
        public const string JoinChar = "_"; 

        public const string Repeat = "repeat";

        public const string DefaultAnimation = "normal";

        public StoryCharacterAnimation(ContainerNode node, IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
        }

        /// <summary>
        /// For customizations ["hat","red"], this tries "hat_red_normal_repeat" first and then
        /// "normal_repeat".
        /// </summary>
        public void SetDefaultAnimation(string[] customizations)
        {

            var state = string.Join(JoinChar, string.Join(JoinChar, customizations), DefaultAnimation, Repeat);
            if (TrySetState(state))
            {
                return;
            }

            state = string.Join(JoinChar, DefaultAnimation, Repeat);
            TrySetState(state);
        }

        /// <summary>
        /// For ["hat","red"] and "wave", the order is "hat_red_wave_repeat", then
        /// "hat_red_normal_repeat", then "wave_repeat", then "normal_repeat". It returns true only
        /// when a state for the requested animation was set, even though a customized normal state
        /// is preferred over the generic requested one.
        /// </summary>
        public bool SetAnimation(string animation, string[] customizations)
        {
            var stateCharacter = string.Join(JoinChar, customizations);


            if (TrySetState(string.Join(JoinChar, stateCharacter, animation, Repeat)))
                return true;

            if (TrySetState(string.Join(JoinChar, stateCharacter, DefaultAnimation, Repeat)))
                return false;

            if (TrySetState(string.Join(JoinChar, animation, Repeat)))
                return true;

            TrySetState(string.Join(JoinChar, DefaultAnimation, Repeat));
            return false;
        }

        /// <summary>
        /// This checks that the state id exists before sending it, so a missing state is logged and
        /// reported as false instead of being sent.
        /// </summary>
        public bool TrySetState(string state)
        {
            Log.Info($"Trying to set state {state} for character");

            if (_character.StateMachine.FindStateById(state) == null)
            {
                Log.Error($"State {state} not found");
                return false;
            }

            // The state id itself is sent as the event parameter, so each state is entered by its
            // own name.
            _character.StateMachine.SendEvent(new ParamEvent<string>(state));
            return true;
        }
        public void Character_Default()
        {
             _character.PostStateMachineEvent("default");
        }

        public void Character_Normal()
        {
             _character.PostStateMachineEvent("normal");
        }

        protected override void InitializeComponents()
        {
            _character = _sceneObject.FindById<ControlNode>("character");

            base.InitializeComponents();
        }
    }
}
