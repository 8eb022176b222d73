// Written from the program's callers (feature data builders): where an icon stands, by game field, reel and line; made with
// a game field and a reel only, it names the whole reel (line -1). Two locations of the same cell are equal.
namespace BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons
{
    public class IconLocation : IIconLocation
    {
        public IconLocation() { }

        public IconLocation(int gameFieldIndex, int reelIndex) : this(gameFieldIndex, reelIndex, -1) { }

        public IconLocation(int gameFieldIndex, int reelIndex, int lineIndex)
        {
            GameFieldIndex = gameFieldIndex;
            ReelIndex = reelIndex;
            LineIndex = lineIndex;
        }

        public int GameFieldIndex { get; set; }
        public int ReelIndex { get; set; }
        public int LineIndex { get; set; }

        public override bool Equals(object obj) =>
            obj is IconLocation other && other.GameFieldIndex == GameFieldIndex && other.ReelIndex == ReelIndex && other.LineIndex == LineIndex;

        public override int GetHashCode() => System.HashCode.Combine(GameFieldIndex, ReelIndex, LineIndex);
    }
}
