/*
 * Event-bus command that fetches the current machine badges and writes them into the games
 * repository.
 */
namespace BRITEVEX.Games.Commands.Badges
{
    using API.Games;
    using API.Service;
    using EventBus;
    using EventBus.Extensions.Commands;
    using System.Threading.Tasks;

    public class UpdateMachinesBadgesCommand : EventBusCommand<IGamesRepository>
    {
        public UpdateMachinesBadgesCommand(ResponseWithTopic responseWithTopic, 
            IEventBusService busService,
            IMachinesBadgesService badgesService,
            IGamesProvider gamesProvider) 
            : base(responseWithTopic, busService)
        {
            _badgesService = badgesService;
            _gamesProvider = gamesProvider;
        }

        #region Override members

        /// <summary>
        /// The incoming parameter is not used. The repository is taken from the games provider each
        /// time the command runs.
        /// </summary>
        protected override async Task ProcessCommand(IGamesRepository param)
        {
            // If the settings request fails, the badges service returns an empty list, so the
            // repository is then updated with no badges.
            var badges = await _badgesService.GetMachinesBadges();
            _gamesProvider.GamesRepository.UpdateBadges(badges);
        }

        #endregion

        #region Member variables

        private readonly IMachinesBadgesService _badgesService;
        private readonly IGamesProvider _gamesProvider;

        #endregion
    }
}
