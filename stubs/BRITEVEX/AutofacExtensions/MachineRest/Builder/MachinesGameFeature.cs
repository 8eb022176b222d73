// Stand-in written from the program's callers: BRITEVEX.AutofacExtensions.MachineRest.Builder.MachinesGameFeature is used here but not held by this program.
// The play-on-low-bet popup's feature is the segment's PlayOnLowBet (before, None, which no player has).

namespace BRITEVEX.AutofacExtensions.MachineRest.Builder
{
    public partial class MachinesGameFeature
    {
        public static global::BRITEVEX.Segmentation.API.GameFeature PlayOnLowBetPopup { get; set; } = global::BRITEVEX.Segmentation.API.GameFeature.PlayOnLowBet;
    }
}
