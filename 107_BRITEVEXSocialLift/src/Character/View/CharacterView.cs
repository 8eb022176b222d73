/*
 * Drives one character's scene object by posting named events to two state machines found in its
 * scene: the "character" node handles show and hide, and the nested "movement" node handles
 * standing, walking, sitting, playing and winning. InitializeComponents must run before any
 * animation or SetSubViews call, because it resolves those nodes and the bubble holder. MoveTo
 * hands position changes to a MovementTweener, which updates this control's transform on every
 * frame pulse. SetSubViews attaches the sound and bubble children, and disposal stops the tweener
 * before raising Disposing.
 */
using System;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using XLog;
using Monosyne;
using SF.Common.UI;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.SocialLift.Character.Model;
using BRITEVEX.SocialLift.Character.View.Sounds;
using BRITEVEX.SocialLift.Character.View.Bubble;

namespace BRITEVEX.SocialLift.Character.View
{
    /// <summary>
    /// MultiSceneResource lists the character scene files this control can be built from.
    /// SceneResource ties the LightFemale scene to ScreenConstructor.GameScene.
    /// </summary>
    [MultiSceneResource(
        SceneVersion.CurrentUnlocalized,
        "SocialLiftModule/FloorFeature/Characters/LightFemale/sceneCharacterLightFemale.object",
        "SocialLiftModule/FloorFeature/Characters/LightFemale/sceneCharacterLightFemale.object",
        "SocialLiftModule/FloorFeature/Characters/LightMale/sceneCharacterLightMale.object",
        "SocialLiftModule/FloorFeature/Characters/AfricanFemale/sceneCharacterAfricanFemale.object",
        "SocialLiftModule/FloorFeature/Characters/AfricanMale/sceneCharacterAfricanMale.object",
        "SocialLiftModule/FloorFeature/Characters/AsianFemale/sceneCharacterAsianFemale.object",
        "SocialLiftModule/FloorFeature/Characters/AsianMale/sceneCharacterAsianMale.object")]
    [SceneResource(
        "SocialLiftModule/FloorFeature/Characters/LightFemale/sceneCharacterLightFemale.object",
        ScreenConstructor.GameScene,
        SceneVersion.CurrentUnlocalized)]
    public class CharacterView : UIControlV3, ICharacterView
    {
        private XLog.Logger Log
        {
            // Each access asks LogManager for the logger named after this class; the logger is not
            // cached in a field.
            get { return XLog.LogManager.Default.GetLogger(nameof(CharacterView)); }
        }

        /// <summary>
        /// The empty delegate lets Dispose raise the event without a null check, even when nobody
        /// has subscribed.
        /// </summary>
        public event Action Disposing = delegate { };

        public CharacterView(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
            // The tweener runs on this control's FramePulse and writes to this control's own
            // TransformModel, so a tween moves the whole character.
            _movementTweener = new MovementTweener(FramePulse, this);
        }

        public Sounds.ICharacterSounds Sounds
        {
            get { return _sounds; }
        }

        public BRITEVEX.SocialLift.Character.View.Bubble.ICharacterBubbleView Bubble
        {
            get { return _bubble; }
        }

        /// <summary>
        /// Sounds are added directly under this control, while the bubble goes under the
        /// holder_bubble node inside the character. _holder_bubble must already be set by
        /// InitializeComponents. Sounds and Bubble return null until this method is called.
        /// </summary>
        public void SetSubViews(CharacterSounds sounds, CharacterBubbleView bubble)
        {
            _sounds = sounds;
            AddChild(sounds);

            _bubble = bubble;
            _holder_bubble.AddChild(bubble);
        }

        public void ShowAppearanceAnimation()
        {
            Character_Show();
        }

        public Task ShowDisappearanceAnimation()
        {
            // This posts the same "hide" event as Character_Hide, but returns the task from the
            // async post so callers can await it.
            return _character.PostStateMachineEventAsync("hide");
        }

        public Task ShowWinAnimation()
        {
            return _movement.PostStateMachineEventAsync("win");
        }
        
        public void ShowStandingAnimation(CharacterDirection direction)
        {
            // The event name is "static_" plus the enum member name; for example, SouthEast gives
            // "static_SouthEast", the same event that Movement_StaticSouthEast posts. Renaming an
            // enum member changes the posted name.
            _movement.PostStateMachineEvent("static_" + direction.ToString());
        }

        public void ShowMovingAnimation(CharacterDirection direction)
        {
            // Builds "direction_" plus the enum name, matching the Movement_Direction* methods
            // below.
            _movement.PostStateMachineEvent("direction_" + direction.ToString());
        }

        public Task ShowSeatToMachineAnimation()
        {
            return _movement.PostStateMachineEventAsync("sit");
        }

        public Task ShowLeaveMachineAnimation()
        {
            return _movement.PostStateMachineEventAsync("leave");
        }

        public void ShowSeatingBehindMachineAnimation()
        {
            // Posts "sitStatic" without awaiting, whereas ShowSeatToMachineAnimation awaits "sit".
            Movement_SitStatic();
        }

        public void ShowSpinMachineAnimation()
        {
            Movement_Play();
        }

        public Task MoveTo(Vector2D to)
        {
            // Starts from the current Position. A second MoveTo before the first ends makes the
            // tweener complete the earlier task at once and start the new path from the position
            // given here.
            return _movementTweener.Move(Position, to);
        }

        public Vector2D Position
        {
            get
            {
                // Reads and writes TransformModel directly. A value set while a tween is running
                // is overwritten on the next frame pulse.
                return TransformModel.Position;
            }
            set
            {
                TransformModel.Position = value;
            }
        }

        public void SetVisibility(bool visibility)
        {
            Visible = visibility;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The tweener is disposed first so it leaves the frame pulse and completes any
                // pending MoveTo task. Disposing is then raised, and both steps happen only on
                // explicit disposal.
                _movementTweener.Dispose();
                Disposing();
            }
            base.Dispose(disposing);
        }

		/// <summary>
		/// The methods from here on post fixed event names without awaiting. Each Movement_Static
		/// or Movement_Direction method posts the same string that ShowStandingAnimation or
		/// ShowMovingAnimation builds for that direction.
		/// </summary>
		public void Character_Static()
		{
			_character.PostStateMachineEvent("static");
		}

		public void Character_Show()
		{
			_character.PostStateMachineEvent("show");
		}

		public void Character_Hide()
		{
			_character.PostStateMachineEvent("hide");
		}

		public void Movement_StaticSouthEast()
		{
			_movement.PostStateMachineEvent("static_SouthEast");
		}

		public void Movement_DirectionSouthEast()
		{
			_movement.PostStateMachineEvent("direction_SouthEast");
		}

		public void Movement_StaticEast()
		{
			_movement.PostStateMachineEvent("static_East");
		}

		public void Movement_DirectionEast()
		{
			_movement.PostStateMachineEvent("direction_East");
		}

		public void Movement_StaticNorthEast()
		{
			_movement.PostStateMachineEvent("static_NorthEast");
		}

		public void Movement_DirectionNorthEast()
		{
			_movement.PostStateMachineEvent("direction_NorthEast");
		}

		public void Movement_StaticNorth()
		{
			_movement.PostStateMachineEvent("static_North");
		}

		public void Movement_DirectionNorth()
		{
			_movement.PostStateMachineEvent("direction_North");
		}

		public void Movement_StaticNorthWest()
		{
			_movement.PostStateMachineEvent("static_NorthWest");
		}

		public void Movement_DirectionNorthWest()
		{
			_movement.PostStateMachineEvent("direction_NorthWest");
		}

		public void Movement_StaticWest()
		{
			_movement.PostStateMachineEvent("static_West");
		}

		public void Movement_DirectionWest()
		{
			_movement.PostStateMachineEvent("direction_West");
		}

		public void Movement_StaticSouthWest()
		{
			_movement.PostStateMachineEvent("static_SouthWest");
		}

		public void Movement_DirectionSouthWest()
		{
			_movement.PostStateMachineEvent("direction_SouthWest");
		}

		public void Movement_StaticSouth()
		{
			_movement.PostStateMachineEvent("static_South");
		}

		public void Movement_DirectionSouth()
		{
			_movement.PostStateMachineEvent("direction_South");
		}

		public void Movement_Sit()
		{
			// Movement_Sit, Movement_Leave and Movement_Win post the same events as the awaitable
			// Show*Animation methods, but return nothing to wait on.
			_movement.PostStateMachineEvent("sit");
		}

		public void Movement_SitStatic()
		{
			_movement.PostStateMachineEvent("sitStatic");
		}

		public void Movement_Leave()
		{
			_movement.PostStateMachineEvent("leave");
		}

		public void Movement_Play()
		{
			_movement.PostStateMachineEvent("play");
		}

		public void Movement_Win()
		{
			_movement.PostStateMachineEvent("win");
		}

        protected override void InitializeComponents()
        {
			// The movement and holder_bubble nodes are looked up under the character node, not the
			// scene root, so the scene must nest them there. The base method runs only after all
			// three fields are set.
			_character = _sceneObject.FindById<ControlNode>("character");
			_movement = _character.FindById<ControlNode>("movement");
			_holder_bubble = _character.FindById<ContainerNode>("holder_bubble");
            base.InitializeComponents();
        }

        /// <summary>
        /// These public fields are null until InitializeComponents assigns them.
        /// </summary>
        public Monosyne.Scene.V3.ControlNode _character;
		public Monosyne.Scene.V3.ControlNode _movement;
		public Monosyne.Scene.V3.ContainerNode _holder_bubble;
        private readonly MovementTweener _movementTweener;
        private ICharacterSounds _sounds;
        private ICharacterBubbleView _bubble;
    }
}
