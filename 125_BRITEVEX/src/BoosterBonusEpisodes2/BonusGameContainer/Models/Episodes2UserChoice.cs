/*
 * User choices with explicit values; None is -1, so default(Episodes2UserChoice) is 0,
 * SelectionPopupMissOutBtn, not None.
 */
namespace BRITEVEX.BoosterBonusEpisodes2.BonusGameContainer.Models
{
    public enum Episodes2UserChoice
    {
        None = -1,
        SelectionPopupMissOutBtn = 0,
        SelectionPopupMissOutNoBtn = 1,
        ParcelBtn = 2,
        SelectionPopupMissOutYesBtn = 16,
        SelectionPopupPlayBtn = 17,
        SelectionPopupGemsBtn = 18,
    }
}
