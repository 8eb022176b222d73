/*
 * Waits for a task to finish, first starting it if it was created without being started.
 */
using System.Threading.Tasks;
using Monosyne.Actions.Interval;

namespace BRITEVEX.AnimationActions
{
    public class WaitTaskAction : AbstractIntervalAction
    {
        private readonly Task _task;


        public WaitTaskAction(Task task)
        {
            _task = task;
        }

        protected override bool Update(float elapsedtime, float lastupdatetime)
        {
            if (_task.Status == TaskStatus.Created)
            {
                // The frame that starts the task returns false, so the wait lasts at least one
                // more frame; IsCompleted is also true for faulted and cancelled tasks.
                _task.Start();
            }
            else if (_task.IsCompleted || _task.IsCanceled)
            {
                return true;
            }

            return false;
        }
    }
}
