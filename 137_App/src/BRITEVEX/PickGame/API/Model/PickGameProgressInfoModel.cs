using System;
using BRITEVEX.PickGame.API.Enum;

namespace BRITEVEX.PickGame.API.Model
{
    /// <summary>
    /// A player's progress towards a pick game of a type: the game's id and assets, the extra picks collected, when
    /// it ends, the achievement that fills it, its status and its progress (1 is full). Empty is the one instance of
    /// no progress.
    /// </summary>
    public class PickGameProgressInfoModel
    {
        public static readonly PickGameProgressInfoModel Empty = new PickGameProgressInfoModel(PickGameType.Unknown, 0,
            string.Empty, 0, DateTime.MinValue, string.Empty, ProgressStatus.Unknown, 0);

        public PickGameProgressInfoModel(PickGameType type, int pickGameId, string assetId, int extraPicksAmount,
            DateTime finishTime, string guid, ProgressStatus status, float currentProgress)
        {
            Type = type;
            PickGameId = pickGameId;
            AssetId = assetId;
            ExtraPicksAmount = extraPicksAmount;
            FinishTime = finishTime;
            Guid = guid;
            Status = status;
            CurrentProgress = currentProgress;
        }

        public PickGameType Type { get; }

        public int PickGameId { get; }

        public string AssetId { get; }

        public int ExtraPicksAmount { get; }

        /// <summary>When the game ends (UTC).</summary>
        public DateTime FinishTime { get; }

        /// <summary>The guid of the achievement goal that fills it (pushed progress names it).</summary>
        public string Guid { get; }

        public ProgressStatus Status { get; }

        public float CurrentProgress { get; }

        public bool IsProgressCompleted => CurrentProgress >= 1;
    }
}
