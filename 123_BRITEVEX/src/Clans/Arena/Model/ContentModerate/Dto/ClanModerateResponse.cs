/*
 * Carries moderated content; the static Error instance starts with non-null content that holds
 * zero parts.
 */
namespace BRITEVEX.Clans.Arena.Model.ContentModerate.Dto
{
    public class ClanModerateResponse
    {
        public ClanModerateContentDto content;

        public static ClanModerateResponse Error = new ClanModerateResponse
        {
            content = new ClanModerateContentDto
            {
                parts = new ClanModerateContentPartDto[0]
            }
        };
    }
}
