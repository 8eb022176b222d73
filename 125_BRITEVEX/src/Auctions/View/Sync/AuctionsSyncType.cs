/*
 * Integer-backed keys for auction sync waits.
 */
namespace BRITEVEX.Auctions.View.Sync
{
    public enum AuctionsSyncType
    {
        /// <summary>
        /// Unknown is 0 and the default; later members take 1 to 9 by position.
        /// </summary>
        Unknown = 0,
        MachineInit,
        SpinInMachine,
        BetSelectionPopup,

        IntroductionFlow,
        CollectFlow,
        RecoveryFlow,

        WidgetAnimation,
        OrientationChange,
        InApps
    }
}
