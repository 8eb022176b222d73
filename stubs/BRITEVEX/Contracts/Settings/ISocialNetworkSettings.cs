// Stand-in for the framework's social network settings (BRITEVEX.Contracts.Settings.ISocialNetworkSettings): the
// network user the player last signed in with, and a network login still pending, kept in the application settings
// (SocialNetworkSettings).
using SocialNetwork.Features;

namespace BRITEVEX.Contracts.Settings
{
    public interface ISocialNetworkSettings
    {
        string UserId { get; }

        string FirstName { get; }

        string LastName { get; }

        string AvatarUrl { get; }

        /// <summary>True when the network user last signed in is the given user.</summary>
        bool IsAssociatedUser(string userId);

        void Update(SocialNetworkUser user);

        /// <summary>The id of the login mode (LoginMode.Id) of a network login begun and not yet finished; LoginMode.None's when none is.</summary>
        SF.Common.Settings.SettingProperty<int> PendingLoginMode { get; }
    }
}
