using System.Linq;
using BRITEVEX.PickGame.API.Enum;

namespace BRITEVEX.PickGame.API.Model
{
    /// <summary>
    /// A pick game's board as the server gives it: its items, the set of boards it belongs to and where the player is
    /// in it, the extra picks left, its status and the coins its completion pays (-1 when none is known). Empty is the
    /// one instance of no board.
    /// </summary>
    public class PickGameBoardInfoModel
    {
        public static readonly PickGameBoardInfoModel Empty = new PickGameBoardInfoModel(PickGameType.Unknown,
            new PickGameItemInfoModel[0], 0, string.Empty, string.Empty, 0, 0, 0, BoardStatus.Unknown, -1, false,
            new PickGameBoardShortInfoModel[0], 0, false);

        public PickGameBoardInfoModel(PickGameType type, PickGameItemInfoModel[] items, int pickGameId, string assetId,
            string finalBundleId, int currentBoardPosition, int totalBoardsAmount, int extraPicksAmount,
            BoardStatus status, double coinsRewardAmount, bool isLastBoard, PickGameBoardShortInfoModel[] boards,
            int currentBoardId, bool isFirstBoard)
        {
            Type = type;
            Items = items;
            PickGameId = pickGameId;
            AssetId = assetId;
            FinalBundleId = finalBundleId;
            CurrentBoardPosition = currentBoardPosition;
            TotalBoardsAmount = totalBoardsAmount;
            ExtraPicksAmount = extraPicksAmount;
            Status = status;
            CoinsRewardAmount = coinsRewardAmount;
            IsLastBoard = isLastBoard;
            Boards = boards;
            CurrentBoardId = currentBoardId;
            IsFirstBoard = isFirstBoard;
        }

        public PickGameType Type { get; }

        public PickGameItemInfoModel[] Items { get; }

        public int PickGameId { get; }

        public string AssetId { get; }

        public string FinalBundleId { get; }

        public int CurrentBoardPosition { get; }

        public int TotalBoardsAmount { get; }

        public int ExtraPicksAmount { get; }

        public BoardStatus Status { get; }

        public double CoinsRewardAmount { get; }

        public bool IsLastBoard { get; }

        public PickGameBoardShortInfoModel[] Boards { get; }

        public int CurrentBoardId { get; }

        public bool IsFirstBoard { get; }

        /// <summary>The board being played: the one of the set at the current position (Empty when the set has none).</summary>
        public PickGameBoardShortInfoModel CurrentBoard =>
            Boards.FirstOrDefault(b => b.Id == CurrentBoardPosition) ?? PickGameBoardShortInfoModel.Empty;
    }
}
