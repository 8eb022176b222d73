using System.Collections.Generic;

namespace BRITEVEX.HiddenObject.Api.Dto
{
    /// <summary>The player's items to collect, inside a progress message.</summary>
    public class HiddenObjectUserState
    {
        public List<HiddenObjectItemProgress> itemsToCollect;
    }
}
