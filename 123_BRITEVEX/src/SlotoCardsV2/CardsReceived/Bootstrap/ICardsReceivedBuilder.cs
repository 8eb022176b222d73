/*
 * Makes a PresentationRoot from a cards received context, or from a show context through the
 * magical-scope variant.
 */
using BRITEVEX.SlotoCardsV2.API.CardsReceived;
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsV2.CardsReceived.Bootstrap
{
	public interface ICardsReceivedBuilder
	{
		PresentationRoot Build(ICardsReceivedContext context);
		PresentationRoot BuildInMagicalScope(ICardsReceivedShowContext context);
	}
}
