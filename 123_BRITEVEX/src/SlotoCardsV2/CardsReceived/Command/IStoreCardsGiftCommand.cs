/*
 * Stores cards gifts through one parameterless async Execute.
 */
using System.Threading.Tasks;

namespace BRITEVEX.SlotoCardsV2.CardsReceived.Command
{
	interface IStoreCardsGiftCommand
	{
		Task Execute();
	}
}
