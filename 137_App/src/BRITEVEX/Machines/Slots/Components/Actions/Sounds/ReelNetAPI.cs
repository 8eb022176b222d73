// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.Actions.Sounds.ReelNetAPI is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.Actions.Sounds
{
    public partial class ReelNetAPI
    {
        public partial class Line
        {
            public virtual dynamic IconsIndexes { get; set; }
            public virtual int LineIndex { get; set; }
        }
    }
}
