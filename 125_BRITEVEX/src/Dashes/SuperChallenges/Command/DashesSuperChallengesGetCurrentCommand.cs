/*
 * Answers an event bus request for the current super challenge's description. When the feature is
 * enabled it runs the get-info command with the caller's token; otherwise, or when the token is
 * cancelled by the time the model returns, it answers with an empty description.
 */
using System.Threading;
using System.Threading.Tasks;
using EventBus.Events.Data;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Dashes.SuperChallenges.Contracts;
using BRITEVEX.Dashes.SuperChallenges.Settings;
using BRITEVEX.EventBusExtensions.RequestCommands;
using SF.Common.Controllers.Infra;

namespace BRITEVEX.Dashes.SuperChallenges.Command
{
    public class DashesSuperChallengesGetCurrentCommand : IEventBusRequestCommand<UnitSerializable, CurrentChallengeData>
    {
        private readonly ICommandFactory _commandFactory;
        private readonly DashesSuperChallengesSettings _settings;

        public DashesSuperChallengesGetCurrentCommand(ICommandFactory commandFactory, DashesSuperChallengesSettings settings)
        {
            _commandFactory = commandFactory;
            _settings = settings;
        }

        public async Task<CurrentChallengeData> Execute(UnitSerializable request, CancellationTokenSource cts)
        {
            var result = new CurrentChallengeData();
            if (_settings.IsFeatureEnabled)
            {
                // A new get-info command is requested on each call, which matters because that
                // command keeps per-run state in a field.
                var model = await _commandFactory.Get<DashesSuperChallengeGetInfoCommand>().Execute(cts.Token);
                // The model is awaited even under cancellation, and then its description is
                // replaced with an empty string instead of being passed on.
                result.Description = cts.Token.IsCancellationRequested ? string.Empty : model.Description;
            }
            else
            {
                result.Description = string.Empty;
            }

            return result;
        }
    }
}
