/*
 * Viewer's clan id and role; both must be non-empty when converted.
 */
namespace BRITEVEX.Clans.Arena.Model.Dto
{
    public class ClanStatusDto
    {
        public string clanId;
        public string role;
    }
}
