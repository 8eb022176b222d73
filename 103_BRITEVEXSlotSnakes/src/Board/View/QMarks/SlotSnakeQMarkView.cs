/*
 * Shows one question-mark tile from a scene resource, with its look set by posting level_N or
 * level_anim_N events to the questionMarks node. UpdateByLevel, ShowLevelUpAnimation and
 * ShowLevelUpAnimationImmediately build the state name from the level and first look it up in the
 * state machine; if the state is absent, they log a warning and do nothing. Of these, only
 * ShowLevelUpAnimation awaits the event. The remaining methods post fixed names to the
 * question-mark, render and sound nodes. InitializeComponents must run before any method posts.
 */
using System.Threading;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using SF.Common.UI;
using Monosyne.Scene.V3;
using XLog;
using Logger = XLog.Logger;

namespace BRITEVEX.SlotSnakes.Board.View.QMarks
{
    [SceneResource("SlotSnakesModule/game_0/items/sceneQuestion.object", ScreenConstructor.UIFactory, SceneVersion.V2)]
    public class SlotSnakeQMarkView : UIControlV3
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("SlotSnakeQMarkView");

        public ControlNode _questionMarks;
        public RenderTargetNode _rT_effect;
        public ControlNode _sound_level;
        public ControlNode _render;
        public VideoSpriteNode _show;

        public SlotSnakeQMarkView(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
        }

        /// <summary>
        /// Example: level 2 posts level_2, while a level with no matching state, such as 7, only
        /// logs a warning. SlotSnakeQMarkAnimation passes 0 here when it returns a view to the
        /// pool.
        /// </summary>
        public void UpdateByLevel(int level)
        {
            var nodeName = $"level_{level}";

            if (_questionMarks.StateMachine.FindStateById(nodeName) == null)
            {
                Log.Warn("There are no state with id: " + nodeName);
                return;
            }
            
            _questionMarks.PostStateMachineEvent(nodeName);
        }
        
        /// <summary>
        /// Example: level 3 looks up level_anim_3 and awaits the asynchronous post. The default
        /// token is CancellationToken.None, so the wait cannot be cancelled from here.
        /// </summary>
        public async Task ShowLevelUpAnimation(int level,CancellationToken token = default(CancellationToken))
        {
            var nodeName = $"level_anim_{level}";

            if (_questionMarks.StateMachine.FindStateById(nodeName) == null)
            {
                Log.Warn("There are no state with id: " + nodeName);
                return;
            }
            
            await _questionMarks.PostStateMachineEventAsync(nodeName, token);
        }
        
        /// <summary>
        /// Same lookup as ShowLevelUpAnimation, but the event is posted synchronously and there is
        /// nothing to await.
        /// </summary>
        public void ShowLevelUpAnimationImmediately(int level)
        {
            var nodeName = $"level_anim_{level}";

            if (_questionMarks.StateMachine.FindStateById(nodeName) == null)
            {
                Log.Warn("There are no state with id: " + nodeName);
                return;
            }

            _questionMarks.PostStateMachineEvent(nodeName);
        }


        #region states
        
        /// <summary>
        /// Fixed static states level_0 to level_4; UpdateByLevel reaches the same names from a
        /// number.
        /// </summary>
        public void QuestionMarks_Level0()
        {
            _questionMarks.PostStateMachineEvent("level_0");
        }

        public void QuestionMarks_Level1()
        {
            _questionMarks.PostStateMachineEvent("level_1");
        }

        public void QuestionMarks_Level2()
        {
            _questionMarks.PostStateMachineEvent("level_2");
        }

        public void QuestionMarks_Level3()
        {
            _questionMarks.PostStateMachineEvent("level_3");
        }

        public void QuestionMarks_Level4()
        {
            _questionMarks.PostStateMachineEvent("level_4");
        }

		
		/// <summary>
		/// Animated states start at level_anim_1; no fixed method posts level_anim_0.
		/// </summary>
		public void QuestionMarks_LevelAnim1()
        {
            _questionMarks.PostStateMachineEvent("level_anim_1");
        }

        public void QuestionMarks_LevelAnim2()
        {
            _questionMarks.PostStateMachineEvent("level_anim_2");
        }

        public void QuestionMarks_LevelAnim3()
        {
            _questionMarks.PostStateMachineEvent("level_anim_3");
        }

        public void QuestionMarks_LevelAnim4()
        {
            _questionMarks.PostStateMachineEvent("level_anim_4");
        }


		
        #region states
       
                /// <summary>
                /// The render node uses default and show, and the sound node uses default and play,
                /// separate from the level states.
                /// </summary>
                public void Render_Default()
        {
            _render.PostStateMachineEvent("default");
        }

        public void Render_Show()
        {
            _render.PostStateMachineEvent("show");
        }

		
		public void Sound_level_Default()
        {
            _sound_level.PostStateMachineEvent("default");
        }

        public void Sound_level_Play()
        {
            _sound_level.PostStateMachineEvent("play");
        }

		#endregion //states
		
		
		#region components
		
		/// <summary>
		/// _render is searched inside the RT_effect node and _show inside _render, so this order is
		/// needed: each lookup uses the node found in the line before it.
		/// </summary>
		protected override void InitializeComponents()
        {
            _questionMarks = _sceneObject.FindById<ControlNode>("questionMarks");
            _rT_effect = _sceneObject.FindById<RenderTargetNode>("RT_effect");
            _sound_level = _sceneObject.FindById<ControlNode>("sound_level");
            _render = _rT_effect.FindById<ControlNode>("render");
            _show = _render.FindById<VideoSpriteNode>("show");


            base.InitializeComponents();
        }
		

		#endregion //components
        #endregion //states
    }
}
