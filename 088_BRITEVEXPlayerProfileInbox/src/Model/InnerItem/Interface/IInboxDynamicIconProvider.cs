/*
 * Contract for items that supply an icon URL and an avatar-icon flag.
 */
namespace BRITEVEX.PlayerProfile.Inbox.Model.InnerItem.Interface
{
    public interface IInboxDynamicIconProvider
    {
        string IconUrl { get; }
        bool IsAvatarIcon { get;  }
    }
}
