/*
 * Names the animation modes that the Pearl Island slot requests by string. Two lookup tables
 * choose a ball-movement mode from a combination index. The constants are the exact mode names, so
 * each value must match the name used by the animation side character for character. WinAnimations
 * and LoseAnimations are read with the same index, so the two tables must keep the same length and
 * order.
 */
namespace BRITEVEX.Machines.Slots.Games.Game352.Slot
{
    using JetBrains.Annotations;

    public class PearlIslandAnimationId
    {
        /// <summary>
        /// Each "down" mode starts from one of four ball positions: lose, regular win, small
        /// jackpot and big jackpot.
        /// </summary>
        public const string MoveBallDownFromLosePosition = "MoveBallDownFromLosePositionAnimationMode";
        public const string MoveBallDownFromRegularWinPosition = "MoveBallDownFromRegularWinPositionAnimationMode";
        public const string MoveBallDownFromSmallJackpotPosition = "MoveBallDownFromSmallJackpotPositionAnimationMode";
        public const string MoveBallDownFromBigJackpotPosition = "MoveBallDownFromBigJackpotPositionAnimationMode";

        /// <summary>
        /// Each "up" mode ends at the same position that its matching "down" mode starts from.
        /// </summary>
        public const string MoveBallUpToLosePosition = "MoveBallUpToLosePositionAnimationMode";
        public const string MoveBallUpToRegularWinPosition = "MoveBallUpToRegularWinPositionAnimationMode";
        public const string MoveBallUpToSmallJackpotPosition = "MoveBallUpToSmallJackpotPositionAnimationMode";
        public const string MoveBallUpToBigJackpotPosition = "MoveBallUpToBigJackpotPositionAnimationMode";

        /// <summary>
        /// These modes cover setup, recovery, tooltip, progress-bar blinking, value refresh and
        /// freespin transitions rather than ball movement.
        /// </summary>
        public const string Init = "InitAnimationMode";
        public const string InitFreespins = "InitFreespinsAnimationMode";
        public const string Recovery = "RecoveryAnimationMode";
        public const string HideTooltip = "HideTooltipMode";
        public const string ProgressBarOn = "BlinkProgressBarModeOn";
        public const string ProgressBarOff = "BlinkProgressBarModeOff";
        public const string UpdateWinningValues = "UpdateFeatureValuesMode";
        public const string SwitchToFreeSpins = "SwitchToFreeSpinsAnimationMode";
        public const string InitSwitchToFreeSpins = "InitSwitchToFreeSpins";
        public const string SwitchFromFreeSpins = "SwitchFromFreeSpinsAnimationMode";
        public const string ReleaseWait = "ReleaseWaitAnimationMode";
        /// <summary>
        /// The index is a combination number from 0 to 8. Index 0 only refreshes values, 1 and 2 go
        /// to the lose position, 3 to 6 to regular win, 7 to small jackpot and 8 to big jackpot.
        /// For example, index 5 selects MoveBallUpToRegularWinPosition.
        /// </summary>
        public static string[] WinAnimations =
        {
            UpdateWinningValues, //None combination,
            MoveBallUpToLosePosition, //HungAround,
            MoveBallUpToLosePosition, //ThreeFeatherStarts,
            MoveBallUpToRegularWinPosition, //ThreeRedBlossoms,
            MoveBallUpToRegularWinPosition, //ThreeOrangeBlossoms
            MoveBallUpToRegularWinPosition, //ThreeAquaBlossoms
            MoveBallUpToRegularWinPosition, //ThreeVioletBlossoms
            MoveBallUpToSmallJackpotPosition, //SmallJackpot
            MoveBallUpToBigJackpotPosition, //BigJackpot
        };

        /// <summary>
        /// This table has the same indexing as WinAnimations but holds the reverse moves. For
        /// example, index 5 selects MoveBallDownFromRegularWinPosition, and index 0 again only
        /// refreshes the values.
        /// </summary>
        public static string[] LoseAnimations =
        {
            UpdateWinningValues, //None combination,
            MoveBallDownFromLosePosition, //HungAround,
            MoveBallDownFromLosePosition, //ThreeFeatherStarts,
            MoveBallDownFromRegularWinPosition, //ThreeRedBlossoms,
            MoveBallDownFromRegularWinPosition, //ThreeOrangeBlossoms
            MoveBallDownFromRegularWinPosition, //ThreeAquaBlossoms
            MoveBallDownFromRegularWinPosition, //ThreeVioletBlossoms
            MoveBallDownFromSmallJackpotPosition, //SmallJackpot
            MoveBallDownFromBigJackpotPosition, //BigJackpot
        };
    }
}
