/*
 * Opens the calendar popup for a calendar model. It adds a MyDailyTreatCalendarPopupController as
 * a child of the given controller, shown in a child of that controller's view context.
 */
using System.Threading;
using System.Threading.Tasks;
using SF.Common;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View;
using SF.Common.View.Communication;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.AutofacExtensions.Controllers;
using Monosyne.Scene.V3;
using BRITEVEX.MyDailyTreat.Controller;
using BRITEVEX.MyDailyTreat.Model;
using BRITEVEX.MyDailyTreat.View;

namespace BRITEVEX.MyDailyTreat.Command
{
    /// <summary>
    /// Command that shows calendar popup
    /// </summary>
    public class MyDailyTreatShowCalendarCommand
    {
        private readonly IControllerFactory _controllerFactory;
        private readonly IOverlayFactory _overlayFactory;

        public MyDailyTreatShowCalendarCommand(IControllerFactory controllerFactory, IOverlayFactory overlayFactory)
        {
            _controllerFactory = controllerFactory;
            _overlayFactory = overlayFactory;
        }

        public Task Execute(IControllerBase controller, MyDailyTreatCalendarModel calendarModel)
        {
            // The Empty instance stands for no calendar data, so no popup is shown and a completed
            // task is returned.
            if (calendarModel == MyDailyTreatCalendarModel.Empty)
                return Task.CompletedTask;
            
            // The child controller is created with CancellationToken.None; the returned task is
            // instead bound to the parent's StopToken through ThrowIfCancelled.
            return 
                    controller.CreateAndAddController<MyDailyTreatCalendarPopupController, MyDailyTreatCalendarModel, Monosyne.Unit>(_controllerFactory, _overlayFactory, calendarModel,
                        null, null, controller.ViewContext.CreateChild(), CancellationToken.None)
                             .ThrowIfCancelled(controller.StopToken);
        }
 
    }
}
