using BRITEVEX.PickGame.API.Enum;

namespace BRITEVEX.PickGame.API.Model
{
    /// <summary>A pushed notice that a pick game of a type now has this many extra picks. Empty is no notice.</summary>
    public class PickGameExtraPicksAddedMessageModel
    {
        public static readonly PickGameExtraPicksAddedMessageModel Empty =
            new PickGameExtraPicksAddedMessageModel(PickGameType.Unknown, 0);

        public PickGameExtraPicksAddedMessageModel(PickGameType gameType, int picksAmount)
        {
            GameType = gameType;
            PicksAmount = picksAmount;
        }

        public PickGameType GameType { get; }

        public int PicksAmount { get; }
    }
}
