/*
 * Request data with a user id and a character id, both strings, unlike the int ids the selection
 * screen reports.
 */
namespace BRITEVEX.SocialLift.Api.Dtos.Request
{
    public  class SocialLiftUpdateProfileDto
    {
        public string userId;
        public string characterId;
    }
}
