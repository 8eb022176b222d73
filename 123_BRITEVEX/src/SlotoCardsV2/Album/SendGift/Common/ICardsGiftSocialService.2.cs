using System.Collections.Generic;
using System.Threading.Tasks;
using Monosyne;

namespace BRITEVEX.SlotoCardsV2.Album.SendGift.Common
{
    /// <summary>
    /// Invites the given receivers.
    /// </summary>
    internal interface ICardsGiftSocialService
    {
        Task<Unit> InviteFriends(IEnumerable<string> receivers);
    }
}
