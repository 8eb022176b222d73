// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.FakeReels.ReelsConfig is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.FakeReels
{
    public partial class ReelsConfig
    {
        public partial class DefaultReelsConfigProvider
        {
            public DefaultReelsConfigProvider() { }
            public DefaultReelsConfigProvider(dynamic arg0) { }
        }

        public partial class InvertedReelsOrderRule
        {
        }

        public partial class ViewReelsSize
        {
            public virtual int Height { get; set; }
            public virtual int Width { get; set; }
        }
    }
}
