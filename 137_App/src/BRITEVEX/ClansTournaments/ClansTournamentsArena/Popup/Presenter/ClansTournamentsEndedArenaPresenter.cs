using System.Threading.Tasks;
using SF.Common.UI;
using BRITEVEX.ClansTournaments.ClansTournamentsArena.Common.Interactor;
using BRITEVEX.ClansTournaments.ClansTournamentsArena.View;
using BRITEVEX.Viper;

namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.Popup.Presenter
{
    /// <summary>
    /// The arena of a tournament that has ended: the player's clan, its place on the podium (or below it), the text for
    /// winners (ranks 1 to 3), for the places just below the podium or for the others, and the members' avatars
    /// (ClansTournamentsMemberAvatarViewsPresenter). It ends with true when the player closes it.
    /// </summary>
    public class ClansTournamentsEndedArenaPresenter : PresenterBase<bool>
    {
        private const int PodiumPlaces = 3;
        private const int NearPodiumPlaces = 5;

        private readonly IClansTournamentsEndedArenaView _view;
        private readonly IViewContext _viewContext;
        private readonly IClansTournamentsEndedArenaDataInteractor _dataInteractor;

        public ClansTournamentsEndedArenaPresenter(
            IClansTournamentsEndedArenaView view,
            IViewContext viewContext,
            IClansTournamentsEndedArenaDataInteractor dataInteractor)
        {
            _view = view;
            _viewContext = viewContext;
            _dataInteractor = dataInteractor;
        }

        protected override async Task OnInitialize()
        {
            var ownClan = _dataInteractor.GetOwnClanInfoModel();
            var rank = _dataInteractor.GetOwnParticipantModel().Rank;

            _view.SetClanName(ownClan.ClanName);
            _view.SetClanLogo(ownClan.ClanImageUrl);
            _view.ShowPodiumFromRank(rank);
            if (rank > 0 && rank <= PodiumPlaces)
                _view.ShowStateForWinners();
            else if (rank > 0 && rank <= NearPodiumPlaces)
                _view.ShowNearPodiumState();
            else
                _view.ShowStateForOthers();

            var avatars = await AddChild<ClansTournamentsMemberAvatarViewsPresenter>().ObserveWithResult();
            if (Completed)
                return;
            _view.SetMemberAvatarViews(avatars);

            await _viewContext.Show(_view, DisposeToken);
            if (!Completed)
                Complete(true);
        }

        protected override void OnDispose()
        {
        }
    }
}
