// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.FakeReels.Config.ReelsConfig.ConfigDataSource is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.FakeReels.Config.ReelsConfig
{
    public partial class ConfigDataSource
    {
        public virtual dynamic GameConfig { get; set; }
        public static dynamic StartGameResponse { get; set; }
    }
}
