// Stand-in for the framework's controller flow helpers (SF.Common.Controllers.Infra): waiting for a child controller's result
// and handing it on (the handler runs once the result is there, unless the waiting controller is gone by then; a handler's
// fault goes to the log), replacing one child by another, and starting or stopping a controller as a task.
using System;
using System.Threading.Tasks;
using XLog;

namespace SF.Common.Controllers.Infra
{
    public static class ControllerFlowExtensions
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("ControllerFlow");

        public static async void WaitForResult<T>(this IControllerBase controller, Task<T> result, Func<T, Task> handler)
        {
            try
            {
                var value = await result;
                if (controller is ControllerBase alive && alive.IsDisposed)
                    return;
                await handler(value);
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception e)
            {
                Log.Error($"A controller's result handler failed: {e}");
            }
        }

        /// <summary>The old child is stopped and disposed, the new one takes its place.</summary>
        public static void RemoveAndAdd(this ControllerBase controller, ControllerBase oldChild, ControllerBase newChild)
        {
            controller.RemoveController(oldChild);
            controller.AddController(newChild);
        }

        public static Task StartAsync(this ControllerBase controller)
        {
            controller.Start();
            return Task.CompletedTask;
        }

        public static Task StopAsync(this ControllerBase controller)
        {
            controller.Stop();
            return Task.CompletedTask;
        }
    }
}
