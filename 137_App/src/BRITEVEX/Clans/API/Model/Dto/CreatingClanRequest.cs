// The body of a request that creates (POST public/v2/clans) or edits (PUT public/v2/clans/{id}) a clan, sent as JSON;
// an edit sends no name.
namespace BRITEVEX.Clans.API.Model.Dto
{
    public class CreatingClanRequest
    {
        public string name;
        public string description;
        public ClanJoinRestrictionsDto joinRestrictions;
        public string avatarId;
        public string type;
    }
}
