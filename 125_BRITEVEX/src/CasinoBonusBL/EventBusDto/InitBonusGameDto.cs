/*
 * Pairs a bonus game identifier with a guid string; the constructor stores both arguments
 * unchanged in public fields.
 */
using BRITEVEX.EventBusExtensions.Params;

namespace BRITEVEX.CasinoBonusBL.EventBusDto
{
    public class InitBonusGameDto
    {
        public CasinoBonusGameParams Identifier;
        public string Guid;

        public InitBonusGameDto(CasinoBonusGameParams identifier, string guid)
        {
            Identifier = identifier;
            Guid = guid;
        }
    }
}
