/*
 * Fetches the current clan's info over the event bus, takes each member's avatar and saves the
 * array to the mutable avatar storage, returning true only when that save happens. A null
 * response, a cancelled request or stop token, or an empty member list returns false without
 * calling the storage.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.ClansTournaments.Common.Storage;
using Monosyne.Ext;
using EventBus;
using BRITEVEX.ClansTournaments.Contracts;
using XLog;

namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.Loading.Interactor
{
    public class ClansTournamentsLoadMembersAvatarsInteractor : IClansTournamentsLoadMembersAvatarsInteractor
    {
        /// <summary>
        /// Used for both width and height of the requested clan logo, giving a 75 by 75 size.
        /// </summary>
        private const int LogoSize = 75;
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ClansTournamentsLoadMembersAvatarsInteractor));
        private readonly IEventBusService _eventBusService;
        private readonly ITournamentsMembersAvatarsStorageMutable _membersAvatarsStorageMutable;

        public ClansTournamentsLoadMembersAvatarsInteractor(IEventBusService eventBusService,
            ITournamentsMembersAvatarsStorageMutable membersAvatarsStorageMutable)
        {
            _eventBusService = eventBusService;
            _membersAvatarsStorageMutable = membersAvatarsStorageMutable;
        }

        public async Task<bool> LoadAndSaveClanMemberAvatar(CancellationToken stopToken)
        {
            var getClanInfoRequestDto = new ClanInfoRequestDto
            {
                ClanLogoSize = new ClanLogoSizeDto
                {
                    Width = LogoSize, Height = LogoSize
                }
            };
            
            // Publishes a GetCurrentClanInfo request on the event bus and awaits its task; the
            // stop token is not passed to the request and is only checked after the response
            // arrives.
            var request = _eventBusService.PublishRequest<ClanInfoResponseDto>("BRITEVEX.Clans", "GetCurrentClanInfo", getClanInfoRequestDto);
            var clanInfo = await request.Task;
            if (clanInfo == null)
            {
                Log.Error("Can't get clan info, because response is null");

                return false;
            }

            // Checked after the null test, so a cancelled request that still produced a response
            // is rejected here, before any avatar is saved.
            if (request.IsCanceled || stopToken.IsCancellationRequested)
            {
                Log.Info("StopToken cancellation requested or request.IsCanceled.");
                return false;
            }

            // The null-conditional gives null when ClanMembers is null, and the check below
            // handles that the same way as an empty list.
            var membersAvatars = clanInfo.ClanMembers?.Select(member => member.UserAvatar).ToArray();

            if (membersAvatars.IsNullOrEmpty())
            {
                Log.Error("Can't get images for clan members because is IsNullOrEmpty");
                return false;
            }

            _membersAvatarsStorageMutable.SaveAvatarImages(membersAvatars);

            return true;
        }
    }
}
