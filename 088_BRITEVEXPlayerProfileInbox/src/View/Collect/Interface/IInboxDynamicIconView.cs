/*
 * View contract for showing an icon from a URL, optionally as an avatar.
 */
namespace BRITEVEX.PlayerProfile.Inbox.View.Collect.Interface
{
    public interface IInboxDynamicIconView
    {
        void SetDynamicIcon( string iconUrl, bool isAvatarIcon);
    }
}
