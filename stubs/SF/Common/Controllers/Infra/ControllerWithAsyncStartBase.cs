// Stand-in for the framework's controller with an asynchronous start (SF.Common.Controllers.Infra.ControllerWithAsyncStartBase):
// Start runs OnStartAsync; when it ends the controller completes with Unit (unless it has completed or failed already),
// and an error it throws fails the result.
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
                Complete(Monosyne.Unit.Nothing);
            }
            catch (Exception e)
            {
                Fail(e);
            }
        }
    }
}
