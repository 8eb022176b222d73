/*
 * Carries the stop token that the lobby presenter uses to abandon asset loads and tooltip setup
 * once the lobby is stopped.
 */
#region Usings

using System.Threading;

#endregion

namespace BRITEVEX.Clans.Arena.Chests.ClanLobby.Presenter
{
    public class ClanChestsLobbyPresenterParameters
    {
        public ClanChestsLobbyPresenterParameters(CancellationToken stopToken)
        {
            StopToken = stopToken;
        }

        public CancellationToken StopToken { get; }
    }
}
