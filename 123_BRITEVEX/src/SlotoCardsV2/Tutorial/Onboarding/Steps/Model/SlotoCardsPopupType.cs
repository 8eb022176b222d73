/*
 * Names the current SlotoCards popup kind; None stands for neither the album nor the album set
 * popup.
 */
namespace BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.Model
{
    public enum SlotoCardsPopupType
    {
        None,
        Album,
        AlbumSet,
    }
}
