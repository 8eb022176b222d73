// Stand-in written from the program's callers: BRITEVEX.MAAS.Machines.Components.CyroDexCG.Watermarks.CyroDexWatermarksFakeReelsProvider is used here but not held by this program.

namespace BRITEVEX.MAAS.Machines.Components.CyroDexCG.Watermarks
{
    public partial class CyroDexWatermarksFakeReelsProvider
    {
        public CyroDexWatermarksFakeReelsProvider() { }
        public CyroDexWatermarksFakeReelsProvider(global::BRITEVEX.Machines.Networking.Model.StartGameResponseEx startGameResponse, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse) { }
        public virtual void OnReelsStop(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx current) { }
        public virtual bool ShouldRenderWatermarkOnFakeReelIcon(global::BRITEVEX.Machines.Networking.Model.SpinResponseEx currentResponse, uint enumIndex) => default;
    }
}
