using System.Collections.Generic;

namespace BRITEVEX.RaldaLin.Bingo.Completion.Model
{
    /// <summary>
    /// Bonuses earned on one completed board.
    /// </summary>
    public class BingoBoardReward
    {
        public BingoBoardReward(IEnumerable<RaldaLinUserBonus> bonuses)
        {
            Bonuses = bonuses;
        }
        /// <summary>
        /// Stored as passed; it may be enumerated more than once.
        /// </summary>
        public IEnumerable<RaldaLinUserBonus> Bonuses { get; }
    }
}
