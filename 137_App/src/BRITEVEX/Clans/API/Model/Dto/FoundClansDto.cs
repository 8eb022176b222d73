// Stand-in written from the program's callers: BRITEVEX.Clans.API.Model.Dto.FoundClansDto is used here but not held by this program.

namespace BRITEVEX.Clans.API.Model.Dto
{
    public enum FoundClansDto
    {
        WithError
    }
}
