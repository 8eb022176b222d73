using System.Linq;
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.SkuHandler.API.Model.Data;

namespace BRITEVEX.PickGame.API.Model
{
    /// <summary>
    /// One board of a pick game's set: its id (its place in the set), the reward its completion pays, whether it starts
    /// a cycle of boards (then it carries the reward of the cycle before it), whether it is completed and the last one.
    /// </summary>
    public class PickGameBoardShortInfoModel
    {
        public static readonly PickGameBoardShortInfoModel Empty =
            new PickGameBoardShortInfoModel(0, BundleModel.Empty, false, BundleModel.Empty, false, false);

        public PickGameBoardShortInfoModel(int id, BundleModel boardReward, bool isFirstBoardInCycle,
            BundleModel previousSubCycleReward, bool isCompleted, bool isLastBoard)
        {
            Id = id;
            BoardReward = boardReward;
            IsFirstBoardInCycle = isFirstBoardInCycle;
            PreviousSubCycleReward = previousSubCycleReward;
            IsCompleted = isCompleted;
            IsLastBoard = isLastBoard;
        }

        public int Id { get; }

        public BundleModel BoardReward { get; }

        public bool IsFirstBoardInCycle { get; }

        public BundleModel PreviousSubCycleReward { get; }

        public bool IsCompleted { get; }

        public bool IsLastBoard { get; }

        /// <summary>Whether the board starts a sub-cycle of boards (the doors game's name of IsFirstBoardInCycle).</summary>
        public bool IsFirstBoardInSubCycle => IsFirstBoardInCycle;

        /// <summary>The milestone coins (the "112" unit) that completing the board pays; 0 for none.</summary>
        public double CoinsReward =>
            (BoardReward.AllSkuUnits.FirstOrDefault(u => u.SkuId == "112")?.Data as SkuDataAmountModel)?.Amount ?? 0;
    }
}
