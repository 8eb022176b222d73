// Stand-in written from the program's callers: BRITEVEX.Bonuses.API.Models.SlotoCards.ISkuModelConverter is used here but not held by this program.

namespace BRITEVEX.Bonuses.API.Models.SlotoCards
{
    public partial interface ISkuModelConverter
    {
    }
}
