/*
 * SocialLiftUserProfileDto puts a user id around SocialLiftUserProfileSubDto, which holds name,
 * custom avatar image, photo url and character id; JoinedUsersDto reuses the sub part.
 */
namespace BRITEVEX.SocialLift.Api.Dtos.Response.Profile
{
    public class SocialLiftUserProfileDto
    {
        public string userId;
        public SocialLiftUserProfileSubDto profile;
    }

    public class SocialLiftUserProfileSubDto
    {
        public string userName;
        public string avatarImageCustom;
        public string photoUrl;
        public string characterId;
    }
}
