/*
 * Popup scene loaded from a path given at construction; its show animation switches the control
 * node's state machine to "default" and then waits on the given show state, "show" unless another
 * name is passed.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using NewMinigameEngine.Core;
using BRITEVEX.AnimationActions.StateMachine;

namespace BRITEVEX.Machines.MiniGames.Common.DataDrivenMiniGame
{
    public class SimplePopup : SceneBase
    {
        private readonly string _scenePath;
        
        public SimplePopup(string scenePath)
        {
            _scenePath = scenePath;
        }

        protected override string ScenePath
        {
            get { return _scenePath; }
        }

        public virtual AbstractIntervalAction BuildShowAnimation(string showStateName = "show")
        {
            var action = new SeriesAction(
                new ChangeStateAction("default", () => Scene.FindByControl().StateMachine), 
                new WaitStateAction(showStateName, new StateMachineSource(() => Scene.FindByControl().StateMachine)));

            return action;
        }
    }
}
