/*
 * Loads the cards received assets under a stop token and returns a bool.
 */
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Command
{
	public interface ILoadCardsReceivedAssetsCommand
	{
		Task<bool> Execute(CancellationToken stopToken);
	}
}
