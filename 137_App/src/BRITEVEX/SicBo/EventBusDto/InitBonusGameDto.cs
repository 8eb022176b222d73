using BRITEVEX.EventBusExtensions.Params;

namespace BRITEVEX.SicBo.EventBusDto
{
    /// <summary>
    /// Pairs a sic bo game's parameters with the guid used for its API calls (as 125/CasinoBonusBL's InitBonusGameDto).
    /// </summary>
    public class InitBonusGameDto
    {
        public SicBoGameParams Identifier;
        public string Guid;

        public InitBonusGameDto(SicBoGameParams identifier, string guid)
        {
            Identifier = identifier;
            Guid = guid;
        }
    }
}
