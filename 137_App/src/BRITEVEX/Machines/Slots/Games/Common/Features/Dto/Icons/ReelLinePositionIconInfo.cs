// Written from the program's callers (feature data builders and action sources): an icon on the reels, by reel, line,
// position on the reel strip, icon id and game field. It is a dictionary key for the builders (the cell before and after
// a replacement), so two infos of the same values are equal.
namespace BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons
{
    public class ReelLinePositionIconInfo : IIconLocation
    {
        public ReelLinePositionIconInfo() { }

        public ReelLinePositionIconInfo(int r, int l, int index, int icon, int gameFieldIndex)
        {
            ReelIndex = r;
            LineIndex = l;
            Position = index;
            IconId = icon;
            GameFieldIndex = gameFieldIndex;
        }

        public int GameFieldIndex { get; set; }
        public int IconId { get; set; }
        public int LineIndex { get; set; }
        public int Position { get; set; }
        public int ReelIndex { get; set; }

        public override bool Equals(object obj) =>
            obj is ReelLinePositionIconInfo other && other.GameFieldIndex == GameFieldIndex && other.IconId == IconId &&
            other.LineIndex == LineIndex && other.Position == Position && other.ReelIndex == ReelIndex;

        public override int GetHashCode() => System.HashCode.Combine(GameFieldIndex, IconId, LineIndex, Position, ReelIndex);
    }
}
