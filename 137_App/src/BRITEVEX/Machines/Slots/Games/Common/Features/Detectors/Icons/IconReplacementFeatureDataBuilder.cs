// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.Icons.IconReplacementFeatureDataBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.Icons
{
    public partial class IconReplacementFeatureDataBuilder
    {
        public IconReplacementFeatureDataBuilder() { }
        public IconReplacementFeatureDataBuilder(dynamic arg0) { }
    }
}
