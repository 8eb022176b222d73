/*
 * Shows the collect reward popup for the calendar's active bonus and maps the outcome to a result.
 * It returns Failed for the Empty calendar and NoActiveReward when TryGetActiveBonus finds
 * nothing. It returns Collected only when the popup controller finishes with true.
 */
using System.Threading.Tasks;
using SF.Common;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using BRITEVEX.MyDailyTreat.Command.Result;
using BRITEVEX.MyDailyTreat.Model;
using BRITEVEX.MyDailyTreat.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.MyDailyTreat.Controller;

namespace BRITEVEX.MyDailyTreat.Command
{
    /// <summary>
    /// Command that shows reward popup
    /// </summary>
    public class MyDailyTreatShowRewardCommand
    {
        private readonly IControllerFactory _controllerFactory;
        private readonly IOverlayFactory _overlayFactory;

        public MyDailyTreatShowRewardCommand(IControllerFactory controllerFactory, IOverlayFactory overlayFactory)
        {
            _controllerFactory = controllerFactory;
            _overlayFactory = overlayFactory;
        }

        public async Task<MyDailyTreatShowRewardResult> Execute(IControllerBase controller, MyDailyTreatCalendarModel calendarModel)
        {
            if (calendarModel == MyDailyTreatCalendarModel.Empty)
                return MyDailyTreatShowRewardResult.Failed;

            if (!calendarModel.TryGetActiveBonus(out MyDailyTreatBonusModel calendarItem))
                return MyDailyTreatShowRewardResult.NoActiveReward;

            // The popup controller takes the active bonus model and yields a bool, and its task is
            // bound to the parent controller's StopToken through ThrowIfCancelled.
            var collectedRes = await
                controller.CreateAndAddController<MyDailyTreatCollectRewardPopupController,
                        MyDailyTreatBonusModel, bool>(_controllerFactory, _overlayFactory, calendarItem,
                        null, null, controller.ViewContext.CreateChild())
                    .ThrowIfCancelled(controller.StopToken);
            
            // Both checks must hold: a result that is not completed, or one that completed with
            // false, falls through to Failed.
            if (collectedRes.IsCompleted && collectedRes.Result)
                return MyDailyTreatShowRewardResult.Collected;

            return MyDailyTreatShowRewardResult.Failed;
        }
    }
}
