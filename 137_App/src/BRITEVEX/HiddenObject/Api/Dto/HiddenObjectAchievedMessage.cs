using System.Collections.Generic;

namespace BRITEVEX.HiddenObject.Api.Dto
{
    /// <summary>The rule engine's goal-achieved message for hidden-object packages.</summary>
    public class HiddenObjectAchievedMessage
    {
        public List<HiddenObjectItemProgress> itemsToCollect;
    }
}
