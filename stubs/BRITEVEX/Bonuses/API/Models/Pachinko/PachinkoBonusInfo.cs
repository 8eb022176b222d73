// Stand-in for the bonuses framework's pachinko bonus info (BRITEVEX.Bonuses.API.Models.Pachinko): the amount a bonus
// of gems pays.
namespace BRITEVEX.Bonuses.API.Models.Pachinko
{
    public class PachinkoBonusInfo : BonusInfoBase
    {
        public long amount;
        /// <summary>The pachinko game that won the bonus (125/Pachinko collects a game's bonuses by it).</summary>
        public PachinkoGameIdInfo pachinkoGameId;
    }
}
