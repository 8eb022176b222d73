// The program's own model, written from its callers: the state of one contributive bonus wheel (its sector items).
using System.Collections.Generic;

namespace BRITEVEX.ContributiveBonus.Model
{
    public class ContributiveBonusState
    {
        public List<ContributiveBonusItem> Items { get; set; } = new List<ContributiveBonusItem>();
    }
}
