using System.Collections.Generic;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Common.Model
{
    /// <summary>
    /// The shape of a combination: its type and the ids of the cells it is made of.
    /// </summary>
    public class BingoCombinationInfo
    {
        public BingoCombinationInfo(CombinationType type, IReadOnlyList<int> cellIds)
        {
            Type = type;
            CellIds = cellIds;
        }

        public CombinationType Type { get; }
        public IReadOnlyList<int> CellIds { get; }
    }
}
