/*
 * Identifies profile sub-features; Unknown comes first, so it is the value 0 and the default for
 * an unset field.
 */
namespace BRITEVEX.PlayerProfile.UiCommon
{
    public enum PlayerProfileFeatureType
    {
        Unknown,
        Badge,
        Stash,
        Inbox,
        FacebookConnect,
        ContactSupport,
        Hello,
        Notifications,
        ProfileData,
        Trophies,
        InnerCircle,
        VIPProgram
    }
}
