/*
 * Declares async profile server calls: a status check, reads of the own profile and of short
 * profiles by id, and saves of name and avatar (together or apart) and of the character.
 */
using System.Threading.Tasks;
using BRITEVEX.Profile.API.Model;
using BRITEVEX.Profile.Common.Model;

namespace BRITEVEX.Profile.Common.Service
{
    /// <summary>The profile server: the player's profile (name, avatar, character) and other players' short profiles.</summary>
    public interface IProfileService
    {
        Task<UserProfileStatus> GetUserProfileStatus();

        Task<ShortProfileInfoList> GetShortProfileList(string[] ids);

        Task<ProfileInfo> GetProfile();

        Task<ProfileInfo> SaveProfile(string name, string avatar, string source = "");

        Task<ProfileInfo> SaveUserName(string name, string source = "");

        Task<ProfileInfo> SaveAvatarImage(string avatarImage, string source = "");

        /// <summary>
        /// The one save that returns a CharacterModel.
        /// </summary>
        Task<CharacterModel> SaveCharacterId(string characterId, string source = "");
    }
}
