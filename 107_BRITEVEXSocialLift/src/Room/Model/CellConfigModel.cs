/*
 * Holds one configured cell of a room map: its position, a numeric id, its content type, an index
 * within that type and whether it is a room entry. Empty is a shared placeholder with position
 * Empty, id 0 and Unknown type.
 */
using BRITEVEX.SocialLift.Room.CellMap.Model;

namespace BRITEVEX.SocialLift.Room.Model
{
    public class CellConfigModel
    {
        public static readonly CellConfigModel Empty =
            new CellConfigModel(CellPosition.Empty, 0, CellContentType.Unknown, 0);

        public CellPosition Position;
        public readonly int PositionId;
        public readonly CellContentType Type;
        public readonly int PositionTypeIndex;
        public readonly bool IsRoomEntry;

        public CellConfigModel(CellPosition position, int positionId, CellContentType type, int positionTypeIndex,
            bool isRoomEntry = false)
        {
            // Position is built anew from the given row and column instead of being assigned
            // directly.
            Position = new CellPosition(position.RowId, position.ColumnId);
            PositionId = positionId;
            Type = type;
            PositionTypeIndex = positionTypeIndex;
            IsRoomEntry = isRoomEntry;
        }
    }
}
