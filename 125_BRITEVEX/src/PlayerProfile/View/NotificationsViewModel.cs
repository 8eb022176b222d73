/*
 * Empty model: the notifications item is typed on it but reads its state from app settings.
 */
using SF.Common.UI;
using SF.Common.UI.ModelView;
using BRITEVEX.PlayerProfile.UiCommon.Model;

namespace BRITEVEX.PlayerProfile.View
{
    public class NotificationsViewModel : PlayerProfileFeatureShortModelBase
    {
    }
}
