/*
 * Drives the hero animation of a mini-game scene by posting state-machine events whose names
 * combine the hero level with the requested action. SetLevel must be called before SetState has
 * any effect, and the HeroState node is resolved during OnInitialize.
 */
using Monosyne.Components.Binding;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.HeroesMiniGames.Common;
using System;

namespace BRITEVEX.HeroesMiniGames.UI
{
    [MultiSceneResource(ContentSystem.Scenes.SceneVersion.Current, "Heroes/MiniGame/Lion/Spine/sceneHeroStatic.object", "Heroes/MiniGame/Wolf/Spine/sceneHeroStatic.object")]
    [RemoteSceneResource("Heroes/MiniGame/Lion/Spine/sceneHeroStatic.object")]
    public class HeroMiniGameView : UIControlV3, IHeroIndication, IDisposable
    {
        /// <summary>
        /// Sentinel for a level that has not been set yet.
        /// </summary>
        public const int NotInitializedLevel = -1;

        private ControlNode _heroState;

        public AbstractNode RootNode => this;

        private int _level = NotInitializedLevel;

        public HeroMiniGameView(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager) { }

        public void SetLevel(int level)
        {
            _level = level;
        }

        public void SetState(HeroActionState state)
        {
            // State changes are ignored until a level is set. For example, level 2 with Active
            // posts Level2_Action_repeat, and states other than Idle and Active post nothing.
            if (_level == NotInitializedLevel)
            {
                return;
            }
            switch (state)
            {
                case HeroActionState.Idle:
                    _heroState.StateMachine.SendEvent(new ParamEvent<string>(string.Format("Level{0}_Idle_repeat", _level)));
                    break;
                case HeroActionState.Active:
                    _heroState.StateMachine.SendEvent(new ParamEvent<string>(string.Format("Level{0}_Action_repeat", _level)));
                    break;
            }
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _heroState = _sceneObject.FindById<ControlNode>("HeroState");
        }
    }
}
