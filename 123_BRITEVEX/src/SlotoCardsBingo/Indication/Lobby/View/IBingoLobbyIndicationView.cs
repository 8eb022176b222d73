/*
 * Extends the indication view with a container node that holds the timer.
 */
using BRITEVEX.SlotoCardsBingo.Indication.Common.View;
using Monosyne.Scene.V3;


namespace BRITEVEX.SlotoCardsBingo.Indication.Lobby.View
{
    public interface IBingoLobbyIndicationView: IBingoIndicationView
	{
		ContainerNode TimerContainer { get; }
	}
}
