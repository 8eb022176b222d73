// Stand-in for the framework's club model of a session (BRITEVEX.Shared.SlotoClub.SlotoClubModelRepository): raises
// SlotoClubMessageIsShowing for each message the club panel shows (ShowMessage, as the panel does).
using System;

namespace BRITEVEX.Shared.SlotoClub
{
    public class SlotoClubModelRepository
    {
        public event Action<ISlotoClubMessage> SlotoClubMessageIsShowing;

        public void ShowMessage(ISlotoClubMessage message)
        {
            SlotoClubMessageIsShowing?.Invoke(message);
        }
    }
}
