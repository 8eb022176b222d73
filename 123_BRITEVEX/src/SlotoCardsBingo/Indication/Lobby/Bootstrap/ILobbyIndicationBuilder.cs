/*
 * Builds the lobby indication PresentationRoot from a bingo indication context.
 */
using BRITEVEX.SlotoCardsBingo.API.Context;
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsBingo.Indication.Lobby.Bootstrap
{
	public interface ILobbyIndicationBuilder
	{
        PresentationRoot Build(BingoIndicationContext indicationContext);
    }
}
