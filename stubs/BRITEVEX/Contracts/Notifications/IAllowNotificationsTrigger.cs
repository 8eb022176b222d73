// Stand-in for the framework's allow-notifications trigger (BRITEVEX.Contracts.Notifications.IAllowNotificationsTrigger):
// at the given place, asks the player (under the controller) to allow notifications when it is time to.
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;

namespace BRITEVEX.Contracts.Notifications
{
    public interface IAllowNotificationsTrigger
    {
        Task CheckTrigger(ControllerBase controller, AllowNotificationsSource source, bool forceResetPermissionStatus = false);

        /// <summary>The same, the ask shown in the given (locked) view context.</summary>
        Task CheckTrigger(IControllerBase controller, AllowNotificationsSource source, SF.Common.UI.IViewContext viewContext);
    }
}
