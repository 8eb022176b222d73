// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.Number.ViewReelsSize is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model.Number
{
    public partial class ViewReelsSize : global::BRITEVEX.Machines.Slots.Components.FakeReels.ReelsConfig.ViewReelsSize
    {
        public virtual int Height { get; set; }
        public virtual int Width { get; set; }
    }
}
