// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine).
using System.Collections.Generic;

namespace BRITEVEX.FeatureMachineCommon.Common.Model.Models
{
    public class ReelModel
    {
        public ReelModel(IReadOnlyList<string> items)
        {
            Items = items;
        }

        public IReadOnlyList<string> Items { get; }
    }
}
