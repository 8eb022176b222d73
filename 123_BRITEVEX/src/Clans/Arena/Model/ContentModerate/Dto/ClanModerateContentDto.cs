/*
 * Holds named replacement strings; parts starts as an empty array, so a new instance never holds
 * null there.
 */
namespace BRITEVEX.Clans.Arena.Model.ContentModerate.Dto
{
    public class ClanModerateContentDto
    {
        public ClanModerateContentPartDto[] parts = new ClanModerateContentPartDto[0];
    }

    public class ClanModerateContentPartDto
    {
        public string name;
        public string replacement;
    }
}
