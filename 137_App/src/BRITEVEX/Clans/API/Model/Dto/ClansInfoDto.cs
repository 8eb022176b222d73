// Stand-in written from the program's callers: BRITEVEX.Clans.API.Model.Dto.ClansInfoDto is used here but not held by this program.

namespace BRITEVEX.Clans.API.Model.Dto
{
    public partial class ClansInfoDto
    {
        public virtual global::BRITEVEX.Clans.API.Model.Dto.ClanDto[] clans { get; set; }
    }
}
