// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.Merits.SpartacusConstants is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.Merits
{
    public partial class SpartacusConstants
    {
        public static dynamic AnticipationConfigs { get; set; }
        public static global::System.Collections.Generic.List<global::BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic.GameFieldGeometryModel> GameFieldGeometry { get; set; }
    }
}
