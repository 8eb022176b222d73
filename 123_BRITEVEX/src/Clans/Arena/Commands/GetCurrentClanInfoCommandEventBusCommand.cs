/*
 * Answers an event bus request with the current clan's id, logo URLs and members. The requested
 * logo width and height are passed to the clan info provider as a Size. A null answer becomes an
 * empty response, and otherwise each user is mapped into a member DTO by index.
 */
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.Clans.Arena.Contracts;
using BRITEVEX.Clans.Arena.Provider;
using BRITEVEX.EventBusExtensions.RequestCommands;

namespace BRITEVEX.Clans.Arena.Commands
{
    public class
        GetCurrentClanInfoCommandEventBusCommand : IEventBusRequestCommand<ClanInfoRequestDto, ClanInfoResponseDto>
    {
        private readonly IClanInfoProvider _clanInfoProvider;

        public GetCurrentClanInfoCommandEventBusCommand(IClanInfoProvider clanInfoProvider)
        {
            _clanInfoProvider = clanInfoProvider;
        }

        /// <summary>
        /// The request and its ClanLogoSize are read directly, so the request must not be null; the
        /// token source is not consulted.
        /// </summary>
        public async Task<ClanInfoResponseDto> Execute(ClanInfoRequestDto request, System.Threading.CancellationTokenSource token)
        {
            var clanInfo = await _clanInfoProvider.GetCurrentClanInfo(new Size(
                request.ClanLogoSize.Width,
                request.ClanLogoSize.Height));

            // With no clan the response still has non-null parts: an empty id, a default logo DTO
            // and a zero-length member array.
            if (clanInfo == null)
                return new ClanInfoResponseDto
                {
                    ClanId = string.Empty,
                    ClanInfoLogo = new ClanLogoInfoDto(),
                    ClanMembers = new ClanMemberDto[0]
                };

            // Members keep the provider's order because slot i is filled from user i.
            var members = new ClanMemberDto[clanInfo.Users.Length];

            for (int i = 0; i < clanInfo.Users.Length; ++i)
            {
                var member = clanInfo.Users[i];

                members[i] = new ClanMemberDto
                {
                    UserAvatar = member.AvatarUrl,
                    UserName = member.Name,
                    UserId = member.Id.ToString()
                };
            }

            return new ClanInfoResponseDto
            {
                ClanId = clanInfo.Id,
                ClanInfoLogo = new ClanLogoInfoDto
                {
                    BigLogoUrl = clanInfo.ClanLogo.BigLogoUrl,
                    MediumLogoUrl = clanInfo.ClanLogo.MediumLogoUrl,
                    SmallLogoUrl = clanInfo.ClanLogo.SmallLogoUrl
                },
                ClanMembers = members
            };
        }
    }
}
