/*
 * Marks a shiny set as Locked or Unlocked; Locked is 0, so a default value reads as Locked.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Shiny.Model
{
    public enum ShinySetActivityState
    {
        Locked,
        Unlocked
    }
}
