/*
 * Shows cards received for a given show context, completing as a plain Task.
 */
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.API.CardsReceived;

namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Command
{
	public interface IShowCardsReceivedCommand
	{
		Task Execute(ICardsReceivedShowContext context);
	}
}
