// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.LineAllocator.Builders.ConfigBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.LineAllocator.Builders
{
    public partial class ConfigBuilder
    {
        public ConfigBuilder() { }
        public virtual dynamic Build() => default;
        public ConfigBuilder(global::Monosyne.Scene.V3.ContainerNode scene, global::BRITEVEX.Machines.Slots.LineAllocator.Configs.InputConfig inputConfig) { }
    }
}
