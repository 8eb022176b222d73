// Stand-in for the framework's controller with an asynchronous start (SF.Common.Controllers.Infra.ControllerWithAsyncStartBase):
// Start runs OnStartAsync, and an error it throws fails the result; the controller completes when it calls Complete (its
// start's end does not complete it: the social bonus flow goes on taking steps and clicks after its start, and ends
// itself on an exit or the game's end, as its lifecycle does on the bonus finished).
using System;
using System.Threading.Tasks;

namespace SF.Common.Controllers.Infra
{
    public abstract class ControllerWithAsyncStartBase : ControllerWithResultBase<Monosyne.Unit>
    {
        protected abstract Task OnStartAsync();

        protected sealed override void OnStart()
        {
            _ = RunStartAsync();
        }

        private async Task RunStartAsync()
        {
            try
            {
                await OnStartAsync();
            }
            catch (Exception e)
            {
                Fail(e);
            }
        }
    }
}
