/*
 * Error response body; code defaults to an empty string rather than null.
 */
using Core.Utils;

namespace BRITEVEX.Clans.Arena.Model.Dto
{
    public class ClanResponseWithErrorCodeDto
    {
        public string message;
        public string incidentId;

        public string code = string.Empty;
    }
}
