/*
 * Contract that shows gift duplicates and resolves to the presenter's int array.
 */
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.API.SendGift;

namespace BRITEVEX.SlotoCardsV2.Album.SendGift.Command
{
	internal interface IShowCardsGiftDuplicatesCommand
	{
		Task<int[]> Execute(ISendCardGiftContext context);
	}
}
