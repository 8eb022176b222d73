using System.Collections.Generic;

namespace BRITEVEX.PersonalJackpots.API.Data
{
    /// <summary>
    /// A jackpot's value formula: the expression over named operands and the operands' values, either one prize pool
    /// (prizePoolType, prizePool) or several (prizePoolData), and the total bet.
    /// </summary>
    public class PrizePoolItemDto
    {
        public string expression;
        public string prizePoolType;
        public PersonalJackpotsType prizePool;
        public PrizePoolDataItemDto[] prizePoolData;
        public PersonalJackpotsType totalBet;

        /// <summary>
        /// The operands as "name=value" pairs separated by spaces, e.g. "prizePool=100 totalBet=5".
        /// </summary>
        public override string ToString()
        {
            var pairs = new List<string>();
            if (prizePool != null)
                pairs.Add("prizePool=" + prizePool);
            if (totalBet != null)
                pairs.Add("totalBet=" + totalBet);
            if (prizePoolData != null)
            {
                foreach (var data in prizePoolData)
                    pairs.Add(data.prizePoolType + "=" + data.value);
            }
            return string.Join(" ", pairs);
        }
    }
}
