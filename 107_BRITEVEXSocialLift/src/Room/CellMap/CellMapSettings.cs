/*
 * Holds the cell content types treated as passable; at present only Hall.
 */
using BRITEVEX.SocialLift.Room.Model;

namespace BRITEVEX.SocialLift.Room.CellMap
{
    public class CellMapSettings
    {
        public readonly CellContentType[] PassableCellTypes = { CellContentType.Hall };
    }
}
