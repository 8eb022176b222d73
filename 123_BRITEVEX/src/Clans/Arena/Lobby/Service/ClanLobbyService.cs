/*
 * Loads the lobby data for one clan. WithClanId selects the clan, and RefreshClanLobbyModel then
 * fetches the clan details, user list, chests and invite availability in parallel. The refresh
 * replaces ClanLobbyModel with a combined model, the not-found placeholder or the error
 * placeholder, raising ClanLobbyModelChanged in each case. Before the first completed refresh, the
 * model is Empty.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.Clans.API.Chests.Model;
using BRITEVEX.Clans.API.Interfaces.Service;
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Clans.Arena.Lobby.ViewModel;
using XLog;
using BRITEVEX.Clans.Arena.Chests.Service;
using BRITEVEX.Clans.Arena.Config;
using BRITEVEX.DynamicAssets.API;

namespace BRITEVEX.Clans.Arena.Lobby.Service
{
    public class ClanLobbyService : IClanLobbyService
    {
		private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ClanLobbyService));
        
        public event Action ClanLobbyModelChanged = () => { /* Do nothing */ };

        private readonly IClansService _clansService;
        private readonly IClanChestsService _clanChestsService;
        private readonly IClanConfig _clanConfig;
        private readonly IDynamicAssetsService _dynamicAssetsService;
        private readonly Size _userAvatarSize;

        private const string InviteButtonShowState = "show";

        /// <summary>
        /// Used unchanged by every refresh until WithClanId sets another id.
        /// </summary>
        private string _clanId = string.Empty;

        public ClanLobbyModel ClanLobbyModel { get; private set; } = ClanLobbyModel.Empty;

        public ClanLobbyService(IClansService clansService, IClanChestsService clanChestsService,
			IClanConfig clanConfig, IDynamicAssetsService dynamicAssetsService)
        {
            _clansService = clansService;
            _clanChestsService = clanChestsService;
            _clanConfig = clanConfig;
            _dynamicAssetsService = dynamicAssetsService;
            _userAvatarSize = clanConfig.DefaultAvatarSize;
        }

        public void WithClanId(string clanId)
        {
            _clanId = clanId;
        }

        public async Task RefreshClanLobbyModel()
        {
            var getClanModelTask = _clansService.GetClanModel(_clanId);
            var getClanUserListTask = _clansService.GetClanUserList(_clanId, _userAvatarSize);
            var chestsTask = _clanChestsService.GetChests(_clanId);
            var inviteTask = GetInviteAvailability();
            // All four requests are already running at this point; WhenAll only waits for them
            // together.
            var gettingTasks = Task.WhenAll(getClanModelTask, getClanUserListTask, chestsTask, inviteTask);

            // If any request faults, this await rethrows, so the method exits without replacing
            // the model or raising the event.
            await gettingTasks;

            // Not-found is checked before errors, so a missing clan yields ClanNotFound even when
            // the user list request also failed.
            if (getClanModelTask.Result == ClanModel.ClanNotFound)
            {
                Log.Warn($"RefreshClanLobbyModel. Clan {_clanId} is not found.");
                ClanLobbyModel = ClanLobbyModel.ClanNotFound;
                ClanLobbyModelChanged();
                return;
            }
            
            if(gettingTasks.Status != TaskStatus.RanToCompletion ||
                getClanModelTask.Result == ClanModel.WithError ||
                getClanUserListTask.Result == ClanUserListModel.WithError)
            {
                Log.Warn($"RefreshClanLobbyModel. Can not get correct a data from a server about the clan. Clan id = {_clanId}");
                
                ClanLobbyModel = ClanLobbyModel.WithError;
                ClanLobbyModelChanged();
                return;
            }

            // Reached only when both the clan and the user list are valid; the chests and the
            // invite flag are used as returned.
            ClanLobbyModel = new ClanLobbyModel(getClanModelTask.Result, getClanUserListTask.Result, chestsTask.Result, inviteTask.Result);

            ClanLobbyModelChanged();
        }

        private async Task<bool> GetInviteAvailability()
        {
	        // Reads the text asset named "inviteButtonAvailable" from the clan assets through the
	        // service's cache.
	        var value = await _dynamicAssetsService.GetTextAssetWithCache(
		        _clanConfig.ClansAssetsId, "inviteButtonAvailable");
            
	        // Needs an exact, case-sensitive "show"; any other text, including null, means invites
	        // are off.
	        return value == InviteButtonShowState;
        }
    }
}
