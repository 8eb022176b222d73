// Machine 464's constants (BRITEVEX.Machines.Games.Game464.SpartacusConstants), held by no file, written from their caller
// (464's slot components, built on 429's) in the machine's namespace (stubgen had put a copy with null members in a namespace
// its caller imports). No caller shows its anticipation targets: none; its one game field has the 5 reels of 429's.
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic;

namespace BRITEVEX.Machines.Games.Game464
{
    public static class SpartacusConstants
    {
        public static readonly IReadOnlyList<AnticipationBaseTypeConfig> AnticipationConfigs = new AnticipationBaseTypeConfig[0];
        public static readonly List<GameFieldGeometryModel> GameFieldGeometry = new List<GameFieldGeometryModel>
        {
            new GameFieldGeometryModel { GameFieldIndex = 0, ReelsAmount = 5 }
        };
    }
}
