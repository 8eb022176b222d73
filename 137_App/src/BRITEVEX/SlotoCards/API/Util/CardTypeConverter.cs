// Stand-in written from the program's callers: BRITEVEX.SlotoCards.API.Util.CardTypeConverter is used here but not held by this program.

namespace BRITEVEX.SlotoCards.API.Util
{
    public partial class CardTypeConverter
    {
        public virtual dynamic ConvertToCardType(string typeName) => default;
    }
}
