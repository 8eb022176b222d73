/*
 * Marks a shiny card as Active or Inactive; Active is 0 and so the default value.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Shiny.Model
{
    public enum ShinyCardActivityState
    {
        Active,
        Inactive
    }
}
