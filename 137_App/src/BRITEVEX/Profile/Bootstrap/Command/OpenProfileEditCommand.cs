using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions.Commands;
using BRITEVEX.Profile.API.Events.Params;

namespace BRITEVEX.Profile.Bootstrap.Command
{
    /// <summary>
    /// "BRITEVEX.Profile"/"OpenProfile": opens the profile editor on the caller's view context and answers with how it
    /// ended (a ProfileOpeningResult).
    /// </summary>
    public class OpenProfileEditCommand : EventBusCommand<ProfileOpeningParams>
    {
        private readonly IProfileBuilder _profileBuilder;

        public OpenProfileEditCommand(ResponseWithTopic responseWithTopic, IEventBusService busService, IProfileBuilder profileBuilder)
            : base(responseWithTopic, busService)
        {
            _profileBuilder = profileBuilder;
        }

        protected override async Task ProcessCommand(ProfileOpeningParams openingParams)
        {
            Result = await _profileBuilder.Build(openingParams).ObserveWithResult();
        }
    }
}
