// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature.BigIcons.BigIconScatterBucksWinInfos is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature.BigIcons
{
    public partial class BigIconScatterBucksWinInfos
    {
        public BigIconScatterBucksWinInfos() { }
        public BigIconScatterBucksWinInfos(double prizePool, bool isShowPopup, int popupIndex, bool isBigIcon) { }
    }
}
