/*
 * Eight facing directions valued 0 to 7, stepping clockwise from SouthEast; adding 4 modulo 8
 * gives the opposite, e.g. SouthEast 0 becomes NorthWest 4.
 */
namespace BRITEVEX.SocialLift.Character.Model
{
    public enum CharacterDirection
    {
        SouthEast = 0,
        South = 1,
        SouthWest = 2,
        West = 3,
        NorthWest = 4,
        North = 5,
        NorthEast = 6,
        East = 7
    }
}
