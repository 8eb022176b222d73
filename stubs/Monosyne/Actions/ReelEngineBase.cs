// Stand-in written from the program's callers: Monosyne.Actions.ReelEngineBase is used here but not held by this program.

namespace Monosyne.Actions
{
    public partial class ReelEngineBase
    {
        public virtual dynamic EntitiesEngine { get; set; }
        public virtual dynamic ReelConfig { get; set; }
    }
}
