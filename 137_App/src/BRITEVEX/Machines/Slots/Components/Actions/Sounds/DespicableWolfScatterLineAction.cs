// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.Actions.Sounds.DespicableWolfScatterLineAction is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.Actions.Sounds
{
    public partial class DespicableWolfScatterLineAction
    {
        public DespicableWolfScatterLineAction() { }
        public DespicableWolfScatterLineAction(dynamic reelEngine, dynamic viewReels, dynamic winLines, dynamic lineModel, dynamic lineRenderObject, dynamic arg5, string arg6, dynamic arg7, dynamic arg8, global::System.Collections.Generic.List<int> scatterIcons, dynamic arg10, dynamic wildActivator) { }
    }
}
