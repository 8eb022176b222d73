// Stand-in for the framework's command (BRITEVEX.Shared.InApp.Commands.GetFilteredInAppsCommand): the in-app messages,
// among the player's, whose ids a banner lists ("1,5,9"), still valid now; they are the ones its caller opens.
using System;
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.InApp.API.Model;
using BRITEVEX.InApp.API.UserMessages;
using SF.Common.Controllers.Infra;
using SF.Common.Time;

namespace BRITEVEX.Shared.InApp.Commands
{
    public class GetFilteredInAppsCommand
    {
        private readonly IUserMessagesRepository _userMessagesRepository;
        private readonly IDateTimeService _dateTimeService;

        public GetFilteredInAppsCommand(IUserMessagesRepository userMessagesRepository, IDateTimeService dateTimeService)
        {
            _userMessagesRepository = userMessagesRepository;
            _dateTimeService = dateTimeService;
        }

        /// <summary>With onlyValid, messages that have expired are left out.</summary>
        public virtual Task<UserMessageModel[]> Execute(IControllerBase baseController, string inAppIds, bool onlyValid)
        {
            var ids = (inAppIds ?? string.Empty)
                .Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(id => long.TryParse(id.Trim(), out var value) ? value : (long?)null)
                .Where(id => id.HasValue)
                .Select(id => id.Value)
                .ToList();
            var now = _dateTimeService.UtcNow();
            var inApps = _userMessagesRepository.InApps
                .Where(m => ids.Contains(m.Id) && (!onlyValid || m.ExpirationDate > now))
                .ToArray();
            return Task.FromResult(inApps);
        }
    }
}
