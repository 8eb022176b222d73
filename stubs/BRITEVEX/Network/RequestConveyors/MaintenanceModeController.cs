// Stand-in for the framework's maintenance check at login (MaintenanceModeController, which the login imports from
// BRITEVEX.Network.RequestConveyors): while a maintenance wait is pending (MaintenanceErrorHandlerWaiter.Waiter) it waits
// for it to end; then it completes, and login goes on.
using System;
using BRITEVEX.Network.RequestConveyors;
using Monosyne;
using SF.Common.Controllers.Infra;

namespace BRITEVEX.Network.RequestConveyors
{
    public class MaintenanceModeController : ControllerWithResultBase<Unit>
    {
        private readonly MaintenanceErrorHandlerWaiter _waiter;

        public MaintenanceModeController(MaintenanceErrorHandlerWaiter waiter)
        {
            _waiter = waiter;
        }

        protected override async void OnStart()
        {
            try
            {
                var waiter = _waiter.Waiter;
                if (waiter != null)
                    await waiter;
                Complete(Unit.Nothing);
            }
            catch (Exception e)
            {
                Fail(e);
            }
        }
    }
}
