// Stand-in for the framework's view-making helper (SF.Common.Controllers.Extensions, Create): makes a view for a
// controller with the given overlay up while it is made; the result is empty (cancelled) when the controller has
// stopped by the time the view is made (the view is then disposed).
using System;
using System.Threading.Tasks;
using Core;
using SF.Common.Controllers.Infra;
using SF.Common.View;

namespace SF.Common.Controllers.Extensions
{
    public static class ControllerCreateExtensions
    {
        public static Task<OperationResult<T>> Create<T>(this ControllerBase controller, IOverlayFactory overlayFactory, Func<T> create)
        {
            T view;
            using (overlayFactory?.Show(controller.ViewContext))
            {
                view = create();
            }
            if (controller.StopToken.IsCancellationRequested || !controller.IsControllerAlive)
            {
                (view as IDisposable)?.Dispose();
                return Task.FromResult(new OperationResult<T>());
            }
            return Task.FromResult(new OperationResult<T>(view));
        }
    }
}
