/*
 * Four mascot states; Unknown comes first, so it is the default value.
 */
namespace BRITEVEX.ClansMascot.Character.State.Model
{
    internal enum MascotState
    {
        Unknown,
        Spaceship,
        MascotActive,
        Hidden
    }
}
