// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.FakeReels.Config.ReelsConfig.ReelsConfigProvider is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.FakeReels.Config.ReelsConfig
{
    public partial class ReelsConfigProvider
    {
        public ReelsConfigProvider() { }
        public virtual global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> GetStartViewReelsSource() => default;
        public ReelsConfigProvider(dynamic arg0) { }
    }
}
