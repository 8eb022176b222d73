/*
 * Item tab tutorial steps; Unknown is zero and so the default.
 */
namespace BRITEVEX.ClansMascot.Character.Tutorial.Model
{
    public enum MascotItemTabTutorialStep
    {
        Unknown,
        ItemTabDescription,
        TryIt
    }
}
