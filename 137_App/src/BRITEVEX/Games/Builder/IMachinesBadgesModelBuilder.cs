using System;
using System.Collections.Generic;
using BRITEVEX.GameSettings.Model.Builder;

namespace BRITEVEX.Games.Builder
{
    /// <summary>Builds the (machine id, badge type) pairs from the "badges" game setting.</summary>
    public interface IMachinesBadgesModelBuilder : IModelBuilderBase<List<Tuple<int, string>>>
    {
    }
}
