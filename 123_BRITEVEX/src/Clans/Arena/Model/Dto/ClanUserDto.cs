/*
 * Member with a numeric userId, matched as a string against user models.
 */
namespace BRITEVEX.Clans.Arena.Model.Dto
{
    public class ClanUserDto
    {
        public long userId;
        public string userRole;
    }
}
