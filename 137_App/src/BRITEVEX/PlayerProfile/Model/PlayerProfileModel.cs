using System;
using System.Collections.Generic;
using BRITEVEX.Contracts.Session;

namespace BRITEVEX.PlayerProfile.Model
{
    /// <summary>
    /// The player's profile as the profile screen shows it: the name, avatar and clan membership, how the player
    /// signed in, and the sub-features (home items and pages) in the order the server gives them. A new read of the
    /// profile is put into the shown model with UpdatePlayerInfo, which tells the views of a changed avatar or name.
    /// </summary>
    public class PlayerProfileModel
    {
        /// <summary>The model of a profile that could not be read.</summary>
        public static readonly PlayerProfileModel Empty = new PlayerProfileModel();

        public event Action<string> AvatarChanged = url => { };
        public event Action<string, bool> UserNameChanged = (name, isUserInClan) => { };

        public string Name { get; set; }
        public string AvatarName { get; set; }
        public string AvatarUrl { get; set; }
        public bool IsUserInClan { get; set; }
        public LoginMode LoginMode { get; set; }
        public List<PlayerProfileFeatureShortModel> SubFeatures { get; set; } = new List<PlayerProfileFeatureShortModel>();

        public void UpdatePlayerInfo(string avatarUrl, string avatarName, string name, bool isUserInClan)
        {
            var avatarChanged = avatarUrl != AvatarUrl || avatarName != AvatarName;
            var nameChanged = name != Name || isUserInClan != IsUserInClan;
            AvatarUrl = avatarUrl;
            AvatarName = avatarName;
            Name = name;
            IsUserInClan = isUserInClan;
            if (avatarChanged)
                AvatarChanged(avatarUrl);
            if (nameChanged)
                UserNameChanged(name, isUserInClan);
        }
    }
}
