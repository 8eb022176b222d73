/*
 * Presenter step that fetches clan member avatars and saves them to storage through the load
 * interactor, then completes with whether that worked. Failure is logged and still completes the
 * presenter, so later steps that read stored avatars may find none.
 */
using System.Threading.Tasks;
using BRITEVEX.ClansTournaments.ClansTournamentsArena.Loading.Interactor;
using BRITEVEX.Viper;
using XLog;

namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.Loading.Presenter
{
    public class ClansTournamentsLoadMemberAvatarsPresenter : PresenterBase<bool>
    {
        private static readonly XLog.Logger Log = LogManager.Default.GetLogger(nameof(ClansTournamentsLoadMemberAvatarsPresenter));
        private readonly IClansTournamentsLoadMembersAvatarsInteractor _loadMembersAvatarsInteractor;

        public ClansTournamentsLoadMemberAvatarsPresenter(
            IClansTournamentsLoadMembersAvatarsInteractor loadMembersAvatarsInteractor)
        {
            _loadMembersAvatarsInteractor = loadMembersAvatarsInteractor;
        }

        protected override async Task OnInitialize()
        {
            var hasAvatarsLoaded = await _loadMembersAvatarsInteractor.LoadAndSaveClanMemberAvatar(DisposeToken);

            if (!hasAvatarsLoaded)
                Log.Error("Clan member avatar did not loaded");

            Complete(hasAvatarsLoaded);
        }

        protected override void OnDispose()
        {
        }
    }
}
