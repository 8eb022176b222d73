/*
 * Drives one player's pawn on the board by posting named events to the state machines of nodes
 * found in a scene object: the pawn body, its shield indicator, its twinkling light and several
 * sound nodes. The board's movement code calls the overrides (OneJump, ManyJumpsOnSnake,
 * ManyJumpsOnLadder, StopJumps and the others), and each one maps a phase of the move to animation
 * and sound events. A ladder flag set by ManyJumpsOnLadder is shared with a scene event filter, so
 * each move_user_item event from the pawn body replays the ladder step sound only during a ladder
 * climb. The shield methods return tasks so a caller can await an animation before it goes on.
 */
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using BRITEVEX.BoardGame.View;
using BRITEVEX.BoardGame.View.Interface;

namespace BRITEVEX.Snakes.View
{
    /// <summary>
    /// Scene nodes come from the named scene resource. InitializeComponents fills the public node
    /// fields, and each wrapper in the StateMachine region posts one fixed event name to one of
    /// them.
    /// </summary>
    [SceneResource("SnlGame/Board/sceneUserItem.object", ScreenConstructor.Multi)]
    public class SnakePawnItem : BoardGame.View.PawnViewPresenter, ISnakeBoardPawn
    {
        private readonly WebImageNode _webImageNode;
        private readonly EventFilterByEventName _filter;
        /// <summary>
        /// True only from ManyJumpsOnLadder until the next OneJump, ManyJumpsOnSnake or StopJumps.
        /// PlayLadderSound checks it, so move_user_item events during single jumps or a snake slide
        /// stay silent.
        /// </summary>
        private bool _isLadderJumps;

        public ControlNode _userItem;
        public ControlNode _landingAfterAllStepsSound;
        public ControlNode _shieldOnPawn;
        public ControlNode _flickeringSound;
        public ControlNode _shieldEmptyLandingSound;
        public ControlNode _shieldSnakeLandingSound;
        public ControlNode _oneStepSound;
        public ControlNode _snakeSound;
        public ControlNode _laddersOneStepSound;

        public ControlNode _twinklingLight;
        public ContainerNode _facebookPhoto;
        public ControlNode _shieldPawsIndicator;

        public SnakePawnItem(
            ContainerNode rootNode,
            IHierarchicContentManager contentManager,
            WebImageLoader webImageLoader) : base(rootNode, contentManager)
        {
            // This body uses _facebookPhoto and _userItem without assigning them, so
            // InitializeComponents must already have set them by the time it runs.
            _webImageNode = new WebImageNode(Game, webImageLoader, true);
            _facebookPhoto.AddChild(_webImageNode);
            // Each move_user_item event raised through _userItem reaches PlayLadderSound through
            // this filter, and Dispose removes the handler again.
            _filter = new EventFilterByEventName("move_user_item");
            _userItem.EventFilters.Add(_filter);
            _filter.OnEvent += PlayLadderSound;
        }

        public override void OneJump(MovementDirection direction)
        {
            // Clearing the ladder flag keeps a single step from triggering the ladder sound.
            // Posting Static before JumpAnimation puts the body back in its resting state, so each
            // cell's jump starts afresh.
            _isLadderJumps = false;
            UserItem_Static();
            UserItem_JumpAnimation();
        }

        public override void FinalJump(MovementDirection direction)
        {
            // The last cell uses the same single-jump animation, and the landing sound comes from
            // StopJumps.
            OneJump(direction);
        }

        public override void StopJumpSound()
        {
            OneStepSound_Off();
        }

        public override void ManyJumpsOnSnake()
        {
            // This uses the same Static-then-animate order as a ladder climb, but the flag is
            // cleared, so the multi-jump steps give only the snake sound, which is played once
            // here.
            _isLadderJumps = false;
            UserItem_Static();
            UserItem_JumpsAnimation();
            SnakeSound_Play();
        }

        public override void ManyJumpsOnLadder()
        {
            // Setting the flag before JumpsAnimation lets every move_user_item event raised during
            // this animation restart the ladder step sound.
            _isLadderJumps = true;
            UserItem_Static();
            UserItem_JumpsAnimation();
        }

        public override Task StopJumps()
        {
            // Resets the ladder flag so later events stay silent, and returns the task from the
            // FinishAnimation post so a caller can await it.
            _isLadderJumps = false;
            LandingAfterAllStepsSound_Play();
            return _userItem.PostStateMachineEventAsync("FinishAnimation");
        }

        public override void ShowStatic(MovementDirection direction)
        {
            UserItem_Static();
        }

        public override Task ShowFadeIn()
        {
            return _userItem.PostStateMachineEventAsync("FadeInAnimation");
        }

        private void PlayLadderSound()
        {
            if (_isLadderJumps)
            {
                // Posting off before play stops a step sound still running from the previous
                // event, so the next one starts again.
                LaddersOneStepSound_Off();
                LaddersOneStepSound_Play();
            }
        }

        public void RefreshSocialImage(string avatar)
        {
            // The WebImageNode created in the constructor loads from this URL through the
            // WebImageLoader passed in.
            _webImageNode.Url = avatar;
        }

        protected override void Dispose(bool disposing)
        {
            // Unhooking first stops the filter, which lives on _userItem, from calling back into
            // this item once it is disposed.
            _filter.OnEvent -= PlayLadderSound;
            base.Dispose(disposing);
        }

        public void Show()
        {
            this.Hidden = false;
        }

        public void Hide()
        {
            this.Hidden = true;
        }

        public async Task ShowActivatedShieldAnimation()
        {
            // The indicator is switched off while ShieldPaws plays and is not turned back on here.
            // The body returns to Static only after the awaited animation task completes.
            ShieldPawsIndicator_Off();
            await _userItem.PostStateMachineEventAsync("ShieldPaws");
            UserItem_Static();
        }

        public void ShowActivatedShield()
        {
            ShieldPawsIndicator_Static();
        }

        public void HideActivatedShield()
        {
            ShieldPawsIndicator_Off();
        }

        public Task ShowWastedShieldAnimation()
        {
            // Awaited by SnakePawnMoveAnimation after a move whose shield status is Wasted.
            return _userItem.PostStateMachineEventAsync("ShieldEmptyLanding");
        }

        public Task ShowUsedShieldAnimation()
        {
            // Awaited by SnakePawnMoveAnimation when the move's shield status is Used.
            return _userItem.PostStateMachineEventAsync("ShieldSnakeLanding");
        }

        #region StateMachine

        /// <summary>
        /// Event names are matched against the scene's state machines and their case differs
        /// between nodes (Static on the body, static on the indicator), so they must be copied
        /// exactly.
        /// </summary>
        public void UserItem_Hide()
        {
            _userItem.PostStateMachineEvent("Hide");
        }

        public void UserItem_FadeInAnimation()
        {
            _userItem.PostStateMachineEvent("FadeInAnimation");
        }

        public void UserItem_Static()
        {
            _userItem.PostStateMachineEvent("Static");
        }

        public void UserItem_JumpAnimation()
        {
            _userItem.PostStateMachineEvent("JumpAnimation");
        }

        public void UserItem_JumpsAnimation()
        {
            _userItem.PostStateMachineEvent("JumpsAnimation");
        }

        public void UserItem_FinishAnimation()
        {
            _userItem.PostStateMachineEvent("FinishAnimation");
        }

        public void UserItem_ShieldPaws()
        {
            _userItem.PostStateMachineEvent("ShieldPaws");
        }

        public void UserItem_ShieldEmptyLanding()
        {
            _userItem.PostStateMachineEvent("ShieldEmptyLanding");
        }

        public void UserItem_ShieldSnakeLanding()
        {
            _userItem.PostStateMachineEvent("ShieldSnakeLanding");
        }

        public void TwinklingLight_OffTwinkling()
        {
            _twinklingLight.PostStateMachineEvent("offTwinkling");
        }

        public void TwinklingLight_OnTwinkling()
        {
            _twinklingLight.PostStateMachineEvent("onTwinkling");
        }

        public void TwinklingLight_FadeInTwinkling()
        {
            _twinklingLight.PostStateMachineEvent("fadeInTwinkling");
        }

        public void ShieldPawsIndicator_Off()
        {
            _shieldPawsIndicator.PostStateMachineEvent("off");
        }

        public void ShieldPawsIndicator_Static()
        {
            _shieldPawsIndicator.PostStateMachineEvent("static");
        }

        public void ShieldPawsIndicator_FadeOutEmpty()
        {
            _shieldPawsIndicator.PostStateMachineEvent("fadeOutEmpty");
        }

        public void LandingAfterAllStepsSound_Off()
        {
            _landingAfterAllStepsSound.PostStateMachineEvent("off");
        }

        public void LandingAfterAllStepsSound_Play()
        {
            _landingAfterAllStepsSound.PostStateMachineEvent("play");
        }

        public void ShieldOnPawn_Off()
        {
            _shieldOnPawn.PostStateMachineEvent("off");
        }

        public void ShieldOnPawn_PlaySOP()
        {
            _shieldOnPawn.PostStateMachineEvent("playSOP");
        }

        public void FlickeringSound_Off()
        {
            _flickeringSound.PostStateMachineEvent("off");
        }

        public void FlickeringSound_PlayFlick()
        {
            _flickeringSound.PostStateMachineEvent("playFlick");
        }

        public void ShieldEmptyLandingSound_Off()
        {
            _shieldEmptyLandingSound.PostStateMachineEvent("off");
        }

        public void ShieldEmptyLandingSound_PlaySEL()
        {
            _shieldEmptyLandingSound.PostStateMachineEvent("playSEL");
        }

        public void ShieldSnakeLandingSound_Off()
        {
            _shieldSnakeLandingSound.PostStateMachineEvent("off");
        }

        public void ShieldSnakeLandingSound_PlaySSL()
        {
            _shieldSnakeLandingSound.PostStateMachineEvent("playSSL");
        }

        public void OneStepSound_Off()
        {
            _oneStepSound.PostStateMachineEvent("off");
        }

        public void OneStepSound_Play()
        {
            _oneStepSound.PostStateMachineEvent("play");
        }

        public void SnakeSound_Off()
        {
            _snakeSound.PostStateMachineEvent("off");
        }

        public void SnakeSound_Play()
        {
            _snakeSound.PostStateMachineEvent("play");
        }

        public void LaddersOneStepSound_Off()
        {
            _laddersOneStepSound.PostStateMachineEvent("off");
        }

        public void LaddersOneStepSound_Play()
        {
            _laddersOneStepSound.PostStateMachineEvent("play");
        }
        #endregion

        protected override void InitializeComponents()
        {
            // The first nine nodes are looked up in the whole scene object and the last three
            // inside _userItem, so _userItem must be found before them. Ids keep their scene
            // spelling, for example the lower-case flickeringSound.
            _userItem = _sceneObject.FindById<ControlNode>("UserItem");
            _landingAfterAllStepsSound = _sceneObject.FindById<ControlNode>("LandingAfterAllStepsSound");
            _shieldOnPawn = _sceneObject.FindById<ControlNode>("ShieldOnPawn");
            _flickeringSound = _sceneObject.FindById<ControlNode>("flickeringSound");
            _shieldEmptyLandingSound = _sceneObject.FindById<ControlNode>("ShieldEmptyLandingSound");
            _shieldSnakeLandingSound = _sceneObject.FindById<ControlNode>("ShieldSnakeLandingSound");
            _oneStepSound = _sceneObject.FindById<ControlNode>("OneStepSound");
            _snakeSound = _sceneObject.FindById<ControlNode>("SnakeSound");
            _laddersOneStepSound = _sceneObject.FindById<ControlNode>("LaddersOneStepSound");
            _twinklingLight = _userItem.FindById<ControlNode>("twinklingLight");
            _facebookPhoto = _userItem.FindById<ContainerNode>("FacebookPhoto");
            _shieldPawsIndicator = _userItem.FindById<ControlNode>("shieldPawsIndicator");
            base.InitializeComponents();
        }
    }
}
