// Stand-in for the framework's maintenance waiter (BRITEVEX.Network.RequestConveyors.MaintenanceErrorHandlerWaiter): a
// maintenance answer from the server (OnMaintenanceError) starts a wait of RetryDelay, Waiter, after which calls may be
// made again; Waiter is null while no wait is pending, and a new maintenance error during a wait keeps that wait.
using System;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.AutofacExtensions;

namespace BRITEVEX.Network.RequestConveyors
{
    public class MaintenanceErrorHandlerWaiter
    {
        private readonly object _lock = new object();
        private Task _waiter;

        public TimeSpan RetryDelay { get; set; } = TimeSpan.FromSeconds(30);

        public Task Waiter
        {
            get
            {
                lock (_lock)
                    return _waiter != null && !_waiter.IsCompleted ? _waiter : null;
            }
        }

        public void OnMaintenanceError()
        {
            lock (_lock)
            {
                if (_waiter != null && !_waiter.IsCompleted)
                    return;
                _waiter = Task.Delay(RetryDelay);
            }
        }
    }

    public class MaintenanceErrorHandlerWaiterModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<MaintenanceErrorHandlerWaiter>().AsSelf().SingleInstance();
        }
    }
}
