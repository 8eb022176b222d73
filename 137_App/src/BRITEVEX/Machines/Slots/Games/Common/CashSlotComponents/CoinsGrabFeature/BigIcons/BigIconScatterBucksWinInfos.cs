// The cash slots' big-icon coin win (BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature.BigIcons.BigIconScatterBucksWinInfos),
// written from its callers (machine 480's coin grab builder makes it, its action source reads IsBigIcon): a sticky coin's
// win that tells whether the coin is a big icon.
namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature.BigIcons
{
    public partial class BigIconScatterBucksWinInfos : ScatterBucksWinInfos
    {
        public BigIconScatterBucksWinInfos(double prizePool, bool isShowPopup, int popupIndex, bool isBigIcon)
            : base(prizePool, isShowPopup, popupIndex)
        {
            IsBigIcon = isBigIcon;
        }

        public bool IsBigIcon { get; }
    }
}
