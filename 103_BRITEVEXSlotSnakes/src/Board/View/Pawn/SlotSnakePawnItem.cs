/*
 * Drives a board pawn shown from a scene resource by posting state-machine events to its nodes:
 * the UserItem node takes Hide, FadeInAnimation, Static, JumpAnimation and FinishAnimation, and
 * the sound nodes take default/play or off/play. The PawnViewPresenter overrides map movement
 * calls onto these events. Each jump posts Static and then JumpAnimation, the snake, ladder and
 * static cases post Static only, and StopJumps and ShowFadeIn return the asynchronous post so that
 * callers can await it. All nodes are looked up in InitializeComponents and stay null until then.
 */
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.Network;
using SF.Common.UI;
using BRITEVEX.BoardGame.View;
using XLog;
using Logger = XLog.Logger;

namespace BRITEVEX.SlotSnakes.Board.View.Pawn
{
    [SceneResource("SlotSnakesModule/game_0/pawn/sceneUserItem.object", ScreenConstructor.UIFactory, SceneVersion.V2)]
    public class SlotSnakePawnItem : PawnViewPresenter
    {
        public ControlNode _userItem;
        public ControlNode _sound_landingLadder;
        public ControlNode _sound_landingSnake;
        public ControlNode _sound_landingOnQMark;
        public ControlNode _sound_reachesBourd;
		public ControlNode _oneStepSound;
		#region state machine methods
        	   
        /// <summary>
        /// Each UserItem_ method posts one fixed event synchronously and returns nothing to await.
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

        public void UserItem_FinishAnimation()
        {
            _userItem.PostStateMachineEvent("FinishAnimation");
        }

		
		/// <summary>
		/// The landing, board and step sound nodes each have two events; the landing ones are
		/// posted only by these helpers, not by the overrides below.
		/// </summary>
		public void Sound_landingLadder_Default()
        {
            _sound_landingLadder.PostStateMachineEvent("default");
        }

        public void Sound_landingLadder_Play()
        {
            _sound_landingLadder.PostStateMachineEvent("play");
        }

		
		public void Sound_landingSnake_Default()
        {
            _sound_landingSnake.PostStateMachineEvent("default");
        }

        public void Sound_landingSnake_Play()
        {
            _sound_landingSnake.PostStateMachineEvent("play");
        }

		
		public void Sound_landingOnQMark_Default()
        {
            _sound_landingOnQMark.PostStateMachineEvent("default");
        }

        public void Sound_landingOnQMark_Play()
        {
            _sound_landingOnQMark.PostStateMachineEvent("play");
        }

		
		public void Sound_reachesBourd_Default()
        {
            _sound_reachesBourd.PostStateMachineEvent("default");
        }

        public void Sound_reachesBourd_Play()
        {
            _sound_reachesBourd.PostStateMachineEvent("play");
        }

    	
		/// <summary>
		/// The step sound uses off instead of default as its reset event.
		/// </summary>
		public void OneStepSound_Off()
        {
            _oneStepSound.PostStateMachineEvent("off");
        }

        public void OneStepSound_Play()
        {
            _oneStepSound.PostStateMachineEvent("play");
        }

        #endregion //states
        
        #region components
        
        /// <summary>
        /// All six nodes are assigned before the base call, so the overrides have their targets
        /// once initialization completes.
        /// </summary>
        protected override void InitializeComponents()
        {
            _userItem = _sceneObject.FindById<ControlNode>("UserItem");
            _sound_landingLadder = _sceneObject.FindById<ControlNode>("sound_landingLadder");
            _sound_landingSnake = _sceneObject.FindById<ControlNode>("sound_landingSnake");
            _sound_landingOnQMark = _sceneObject.FindById<ControlNode>("sound_landingOnQMark");
            _sound_reachesBourd = _sceneObject.FindById<ControlNode>("sound_reachesBourd");
            _oneStepSound = _sceneObject.FindById<ControlNode>("OneStepSound");

            base.InitializeComponents();
        }
        #endregion //components


        public SlotSnakePawnItem(ContainerNode rootNode, IHierarchicContentManager contentManager, WebImageLoader webImageLoader) : base(rootNode, contentManager)
        {
        }


        /// <summary>
        /// Static is posted before JumpAnimation on every call, so each step passes through Static
        /// even when jumps come one after another. The direction argument does not affect what is
        /// posted.
        /// </summary>
        public override void OneJump(MovementDirection direction)
        {
            UserItem_Static();
	        UserItem_JumpAnimation();
        }
        
        /// <summary>
        /// The final step posts the same events as any other step; FinishAnimation is posted only
        /// through StopJumps or UserItem_FinishAnimation.
        /// </summary>
        public override void FinalJump(MovementDirection direction)
        {
            OneJump(direction);
        }

        /// <summary>
        /// Only the step sound is switched off; the landing sound nodes are left as they are.
        /// </summary>
        public override void StopJumpSound()
        {
            OneStepSound_Off();
        }

        /// <summary>
        /// Snake and ladder moves only put the pawn in its static state here.
        /// </summary>
        public override void ManyJumpsOnSnake()
        {
			UserItem_Static();
        }
        
        public override void ManyJumpsOnLadder()
        {
			UserItem_Static();
        }

        /// <summary>
        /// Posts the same event as UserItem_FinishAnimation, but asynchronously, and returns the
        /// task so that the caller can await it.
        /// </summary>
        public override Task StopJumps()
        {
			return _userItem.PostStateMachineEventAsync("FinishAnimation");
        }

        public override void ShowStatic(MovementDirection direction)
        {
			UserItem_Static();
        }

        /// <summary>
        /// Asynchronous counterpart of UserItem_FadeInAnimation, returned so that the caller can
        /// await it.
        /// </summary>
        public override Task ShowFadeIn()
        {
			return _userItem.PostStateMachineEventAsync("FadeInAnimation");
        }
    }
}
