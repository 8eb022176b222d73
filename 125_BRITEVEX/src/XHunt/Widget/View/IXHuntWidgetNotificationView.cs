using Monosyne;
using Monosyne.Sprite;
using System.Threading.Tasks;

namespace BRITEVEX.XHunt.Widget.View
{
public interface IXHuntWidgetNotificationView
{
/// <summary>
/// Sets hunt icon for notifications.
/// </summary>
void SetNotificationHuntIcon(SpriteFrameSheet huntIcon);

/// <summary>
/// Starts playing stage ready for collection notifications.
/// </summary>
/// <param name="counterStr">Amount of rewards to collect</param>
/// <param name="withPresent">Whether to play present animation first</param>
/// <returns>Awaitable task that completes after running the notification</returns>
Task<Unit> PlayStepNotification(string counterStr, bool withPresent);

/// <summary>
/// Starts playing reward ready for collection notifications.
/// </summary>
/// <param name="withPresent">Whether to play present animation first</param>
/// <returns>Awaitable task that completes after running the notification</returns>
Task<Unit> PlayMilestoneNotification(bool withPresent);

/// <summary>
/// Sets collectible reward indication visibility.
/// </summary>
/// <param name="active">Visibility flag</param>
void SetRewardIndicationActive(bool active);

/// <summary>
/// Sets collectible milestone counter value.
/// </summary>
/// <param name="countStr">Collectible milestone counter value</param>
void SetRewardCounter(string countStr);

/// <summary>
/// Sets collectible milestone counter visibility.
/// </summary>
/// <param name="active">Visibility flag</param>
void SetRewardCounterActive(bool active);

/// <summary>
/// Sets hunt progress indication value.
/// </summary>
/// <param name="progressStr">String indication</param>
void SetWidgetProgress(string progressStr);

/// <summary>
/// Sets whether the reward state is shown in widget.
/// </summary>
/// <param name="active">Visibility flag</param>
void SetWidgetRewardStateActive(bool active);
}
}
