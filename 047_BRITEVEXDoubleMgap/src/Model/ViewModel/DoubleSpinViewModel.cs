/*
 * Immutable view models handed to the view: one holds a spin's multiplier and reel layout, the
 * other the final win figures shown after the game. Both only copy their constructor arguments
 * into readonly fields.
 */
namespace BRITEVEX.DoubleMgap.Model.ViewModel
{
    public class DoubleSpinViewModel
    {
        public readonly double Multiplier;
        /// <summary>
        /// readonly fixes only the array reference; whoever holds the nested reel arrays can still
        /// change their contents.
        /// </summary>
        public readonly int[][] Reels;

        public DoubleSpinViewModel(double multiplier, int[][] reels)
        {
            Multiplier = multiplier;
            Reels = reels;
        }
    }

    public class DoubleWinViewModel
    {
        public readonly double FinalWinAmount;
        public readonly double WinMultiplier;
        public readonly int SrPoints;
        public readonly double OrigTransactionAmount;
        public readonly double OrigTransactionCost;
        public readonly string SharedCouponEvidenceToken;

        public DoubleWinViewModel(double finalWinAmount, double winMultiplier, int srPoints,
            double origTransactionAmount, double origTransactionCost, string sharedCouponEvidenceToken)
        {
            FinalWinAmount = finalWinAmount;
            WinMultiplier = winMultiplier;
            SrPoints = srPoints;
            OrigTransactionAmount = origTransactionAmount;
            OrigTransactionCost = origTransactionCost;
            SharedCouponEvidenceToken = sharedCouponEvidenceToken;
        }

        /// <summary>
        /// A shared default with every number zero and an empty evidence token.
        /// </summary>
        public static DoubleWinViewModel Empty =
            new DoubleWinViewModel(0, 0, 0, 0, 0, string.Empty);
    }
}
