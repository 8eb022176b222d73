/*
 * Immutable flag telling whether a connector was used; Empty is the shared instance with false.
 */
using BRITEVEX.BoardGame.API.Model;

namespace BRITEVEX.SlotSnakes.Board.Models.Pawn
{
    public class SlotSnakesPostPawnRanModel
    {
        public SlotSnakesPostPawnRanModel(bool connectorWasUsed)
        {
            ConnectorWasUsed = connectorWasUsed;
        }

        public static readonly SlotSnakesPostPawnRanModel Empty = new SlotSnakesPostPawnRanModel(false);

        public readonly bool ConnectorWasUsed;
    }
}
