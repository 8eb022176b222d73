using System.Threading.Tasks;

namespace BRITEVEX.SlotoCardsV2.Album.SendGift.Command
{
    /// <summary>
    /// Checks the gift-card limit.
    /// </summary>
    internal interface ICheckGiftCardLimitCommand
    {
        Task<bool> Execute();
    }
}
