/*
 * Selects which tutorial, intro or item page, a call refers to.
 */
namespace BRITEVEX.ClansMascot.Character.Tutorial.Model
{
    public enum MascotTutorialType
    {
        Intro,
        ItemPage
    }
}
