// Whether the clan navigation shows the mascot items page (registered by 123's ClansArenaModule as an
// IClanNavigationButtonVerificator): only with the clan mascot feature on and a mascot running for the clan (the mascot's
// "GetMascotStatus" state is not Off), as the clan lobby's mascot controller asks it before running the mascot; a guest
// only where the mascot is offered to preview clans.
using System.Threading.Tasks;
using EventBus;
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Clans.Arena.Config;
using BRITEVEX.Clans.Arena.Contracts;
using BRITEVEX.Clans.Arena.Navigation;
using BRITEVEX.Clans.Arena.Navigation.Content.Model;
using BRITEVEX.Clans.Arena.Navigation.Content.Verificator;

namespace BRITEVEX.Clans.API.Chests.ClanChestEligibility.Service
{
    public class MascotItemsNavigationButtonVerificator : IClanNavigationButtonVerificator
    {
        private readonly IClanConfig _clanConfig;
        private readonly IEventBusService _eventBus;

        public MascotItemsNavigationButtonVerificator(IClanConfig clanConfig, IEventBusService eventBus)
        {
            _clanConfig = clanConfig;
            _eventBus = eventBus;
        }

        public ClanNavigationType Type => ClanNavigationType.MascotItems;

        public async Task<bool> IsAvailable(ClanNavigationMainData mainData)
        {
            if (!_clanConfig.IsFeatureClansMascotEnabled)
                return false;
            var status = await _eventBus.PublishRequest<GetMascotStatusResponseDto>("BRITEVEX.ClansMascot", "GetMascotStatus",
                new GetMascotStatusRequestDto { ClanId = mainData.ClanId }, mainData.StopToken).Task;
            if (status == null || status.ChallengeState == "Off")
                return false;
            return mainData.UserRole != ClanUserRole.Guest || status.IsAvailableForPreviewClans;
        }
    }
}
