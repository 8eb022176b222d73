/*
 * Contract for inviting the given receivers, resolving to Unit when finished.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Monosyne;

namespace BRITEVEX.SlotoCardsV2.Album.SendGift.Common
{
    internal interface ICardsGiftSocialService
    {
        Task<Unit> InviteFriends(IEnumerable<string> receivers);
    }
}
