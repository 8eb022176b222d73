// Stand-in for the framework's club model of a session (BRITEVEX.Shared.SlotoClub.SlotoClubModelRepository): raises
// SlotoClubMessageIsShowing for each message the club panel shows (ShowMessage, as the panel does).
using System;

namespace BRITEVEX.Shared.SlotoClub
{
    public class SlotoClubModelRepository
    {
        public event Action<ISlotoClubMessage> SlotoClubMessageIsShowing;

        /// <summary>Whether the player's club boosts the mega bonus, the golden spin, the special bonus (star dice): not
        /// until the club's model says so.</summary>
        public bool IsMegaBonusBoostActive { get; set; }
        public bool IsGoldenSpinBoostActive { get; set; }
        public bool IsSpecialBonusBoostActive { get; set; }

        public void ShowMessage(ISlotoClubMessage message)
        {
            SlotoClubMessageIsShowing?.Invoke(message);
        }
    }
}
