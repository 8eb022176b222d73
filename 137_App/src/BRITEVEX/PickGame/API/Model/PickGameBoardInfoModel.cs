using System.Collections.Generic;
using System.Linq;
using BRITEVEX.PickGame.API.Enum;

namespace BRITEVEX.PickGame.API.Model
{
    /// <summary>
    /// A pick game's board as the server gives it: its items, the set of boards it belongs to and where the player is
    /// in it, the extra picks left, its status and the coins its completion pays (-1 when none is known). Empty is the
    /// one instance of no board. The doors game keeps its play on it: the cabin of the train being played (1 to 4), the
    /// doors picked (an item not hidden is picked already) and whether door taps are taken.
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
            foreach (var item in items.Where(i => i.Type != PickGameItemType.Hidden))
            {
                _blockedDoors[item.Position] = item.Type;
            }
        }

        private readonly Dictionary<int, PickGameItemType> _blockedDoors = new Dictionary<int, PickGameItemType>();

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

        /// <summary>
        /// The board whose milestone is played for: the next board after the current one that starts a sub-cycle (it
        /// carries the reward of the sub-cycle being played), else the last board.
        /// </summary>
        public PickGameBoardShortInfoModel CurrentMilestoneBoard =>
            Boards.FirstOrDefault(b => b.Id > CurrentBoardPosition && b.IsFirstBoardInCycle)
            ?? Boards.FirstOrDefault(b => b.IsLastBoard) ?? PickGameBoardShortInfoModel.Empty;

        /// <summary>The doors game's train cabin being played, 1 for the first.</summary>
        public int CurrentActiveCabin { get; private set; } = 1;

        /// <summary>The doors on the cabin being played: one for each of the board's items.</summary>
        public int CurrentActiveCabinDoorsAmount => Items.Length;

        /// <summary>Whether door taps are refused (from the board's load until play starts, and during a pick).</summary>
        public bool AreClicksBlocked { get; private set; } = true;

        public void SetCurrentActiveCabin(int cabin) => CurrentActiveCabin = cabin;

        public void ProcessNextCabin() => CurrentActiveCabin++;

        public bool IsLastActiveCabin(int lastCabin) => CurrentActiveCabin == lastCabin;

        public void BlockAllClicks() => AreClicksBlocked = true;

        public void UnblockDoorsClicks() => AreClicksBlocked = false;

        /// <summary>A picked door (by its item's position) and what it held: it is not picked again.</summary>
        public void BlockDoor(int position, PickGameItemType type) => _blockedDoors[position] = type;

        public bool IsDoorBlocked(int position) => _blockedDoors.ContainsKey(position);
    }
}
