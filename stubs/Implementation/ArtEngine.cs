// Stand-in written from the program's callers: Implementation.ArtEngine is used here but not held by this program.

namespace Implementation
{
    public partial class ArtEngine
    {
        public ArtEngine() { }
        public ArtEngine(global::BRITEVEX.Machines.SlotEngine.Builders.DataBuilder mainBuilder, global::ArtEngine.Base.ArtEngine.Configurator.ArtEngineConfigurator artEngineConfigurator) { }
    }
}
