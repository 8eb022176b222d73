// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.IconReels.Renderers.StoreIconSource is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.IconReels.Renderers
{
    public partial class StoreIconSource
    {
        public StoreIconSource() { }
        public virtual dynamic Dimensions { get; set; }
        public StoreIconSource(global::Monosyne.Size iconSize, int invalidIconId, dynamic iconModel) { }
        public virtual void StoreIcon(int reel, int line, int iconIdToReplace) { }
    }
}
