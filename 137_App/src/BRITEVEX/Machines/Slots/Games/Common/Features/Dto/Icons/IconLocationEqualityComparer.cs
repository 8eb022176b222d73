// Written from the program's callers: IconLocationEqualityComparer is used here but not held by this program (the callers
// reach it through the icon locations' namespace). Two icon locations are equal when they name the same cell: the same game
// field, reel and line, whatever objects they are.
using System.Collections.Generic;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons
{
    public class IconLocationEqualityComparer : IEqualityComparer<IIconLocation>
    {
        public static readonly IconLocationEqualityComparer Instance = new IconLocationEqualityComparer();

        public bool Equals(IIconLocation x, IIconLocation y)
        {
            if (ReferenceEquals(x, y))
                return true;
            if (x == null || y == null)
                return false;
            return x.GameFieldIndex == y.GameFieldIndex && x.ReelIndex == y.ReelIndex && x.LineIndex == y.LineIndex;
        }

        public int GetHashCode(IIconLocation obj) =>
            obj == null ? 0 : (obj.GameFieldIndex * 397 ^ obj.ReelIndex) * 397 ^ obj.LineIndex;
    }
}
