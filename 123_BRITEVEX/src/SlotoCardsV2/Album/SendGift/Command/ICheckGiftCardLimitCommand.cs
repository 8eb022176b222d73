/*
 * Contract for the async limit check; true means the limit is reached.
 */
using System.Threading.Tasks;

namespace BRITEVEX.SlotoCardsV2.Album.SendGift.Command
{
    internal interface ICheckGiftCardLimitCommand
    {
        Task<bool> Execute();
    }
}
