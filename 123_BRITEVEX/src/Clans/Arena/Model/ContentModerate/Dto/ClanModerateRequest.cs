/*
 * Wraps a ClanContentDto as the single content field of a request.
 */
namespace BRITEVEX.Clans.Arena.Model.ContentModerate.Dto
{
    public class ClanModerateRequest
    {
        public ClanContentDto content;
    }
}
