/*
 * Shows the bonus intro scene. WaitForDisappear schedules delayedAction after delayInterval and
 * returns a task that completes the first time the control's "default" state finishes its enter
 * action. The scheduled action and the task run independently of each other.
 */
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using NewMinigameEngine.Core;

namespace BRITEVEX.Machines.Slots.Games.Game348.MiniGame.Rounds
{
    public class StartPopup : SceneBase
    {
        private const string DefaultState = "default";

        protected override string ScenePath { get { return "bonus/intro/scene.object"; } }

        public Task WaitForDisappear(System.Action delayedAction, int delayInterval)
        {
            Scene.StartAction(new SeriesAction(Act.Wait(delayInterval), Act.Code(delayedAction)));

            var taskSource = new TaskCompletionSource<Unit>();
            var controlNode = Scene.FindByControl();
            var stateMachine = controlNode.StateMachine;
            var defaultState = ((AbstractState)stateMachine).FindStateById<AbstractState>(DefaultState);
            System.Action lambda = null;

            // The handler detaches itself before completing the task, because SetResult throws if
            // it is called a second time.
            lambda = () => {
                defaultState.EnterAction.Done -= lambda;
                taskSource.SetResult(Unit.Nothing);
            };

            defaultState.EnterAction.Done += lambda;

            return taskSource.Task;
        }
    }
}
