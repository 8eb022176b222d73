/*
 * Bonus info that carries an evidence token with the base fields.
 */
using BRITEVEX.Bonuses.API.Models;

namespace BRITEVEX.MegaBonus.Model.Sharing
{
    public class MegaBonusCollectInfo : BonusInfoBase
    {
        public string EvidenceToken;
    }
}
