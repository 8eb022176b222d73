// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.ShowToolTipCommand is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components
{
    public partial class ShowToolTipCommand
    {
        public ShowToolTipCommand() { }
        public virtual void Execute() { }
        public ShowToolTipCommand(global::Monosyne.Scene.V3.ControlNode arg0, global::Monosyne.Scene.V3.ContainerNode popupsScene, string arg2, string arg3) { }
    }
}
