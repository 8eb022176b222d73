/*
 * Maps a clan info response into a ClanInfoModel, taking the medium logo URL and copying each
 * member's id, name and avatar. ClanMembers is a deferred LINQ Select over the response's member
 * list. That list is therefore enumerated again each time the property is iterated.
 */
using System.Linq;
using BRITEVEX.SlotoCardsV2.Contracts;

namespace BRITEVEX.SlotoCardsV2.Clans.CardsReceived.Storage
{
    public class ClanInfoModelBuilder : IClanInfoModelBuilder
    {
        public ClanInfoModel Create(ClanInfoResponseDto clanInfoResponseDto)
        {
            return new ClanInfoModel
            {
                ClanId = clanInfoResponseDto.ClanId,
                ClanLogo = clanInfoResponseDto.ClanInfoLogo.MediumLogoUrl,
                ClanMembers = clanInfoResponseDto.ClanMembers.Select(x => new ClanMemberInfoModel
                {
                    Avatar = x.UserAvatar,
                    UserId = x.UserId,
                    UserName = x.UserName

                })
            };
        }
    }
}
