using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.API.SendGift;

namespace BRITEVEX.SlotoCardsV2.Album.SendGift.Command
{
    /// <summary>
    /// Shows the gift duplicates flow and returns an int array.
    /// </summary>
    internal interface IShowCardsGiftDuplicatesCommand
    {
        Task<int[]> Execute(ISendCardGiftContext context);
    }
}
