/*
 * Builds the current super challenge model. It loads the "super-dash" time challenge, fetches its
 * rules description only when the challenge is real, and passes both to the model builder. The
 * challenge is kept in a field between the steps, so one instance must not run overlapping Execute
 * calls.
 */
using System.Threading;
using System.Threading.Tasks;
using SF.Common;
using BRITEVEX.ChallengeRules.API;
using BRITEVEX.Dashes.SuperChallenges.Api;
using BRITEVEX.Dashes.SuperChallenges.Api.Model;
using BRITEVEX.Dashes.SuperChallenges.Service;
using BRITEVEX.TimeChallenges.API.Model;

namespace BRITEVEX.Dashes.SuperChallenges.Command
{
    public class DashesSuperChallengeGetInfoCommand
    {
        private readonly ITimeChallengesServiceWrapper _timeChallengesServiceWrapper;
        private readonly IChallengeRulesProvider _challengeRulesProvider;
        private readonly DashesSuperChallengesModelBuilder _builder;

        /// <summary>
        /// Written by IsTimeChallengeValid and read by GetDescription and BuildModel, so the
        /// validity check must run before both.
        /// </summary>
        private TimeChallengeInfoModel _timeChallenge = null;

        public DashesSuperChallengeGetInfoCommand(
            ITimeChallengesServiceWrapper timeChallengesServiceWrapper,
            IChallengeRulesProvider challengeRulesProvider,
            DashesSuperChallengesModelBuilder builder)
        {
            _timeChallengesServiceWrapper = timeChallengesServiceWrapper;
            _challengeRulesProvider = challengeRulesProvider;
            _builder = builder;
        }

        public Task<DashesSuperChallengeModel> Execute(CancellationToken token)
        {
            return Observable.FromAsync(GetTimeChallengeInfo)
                             .ThenIf(IsTimeChallengeValid, () => GetDescription(token), string.Empty, token)
                             .Then(BuildModel, token);
        }

        private Task<TimeChallengeInfoModel> GetTimeChallengeInfo()
        {
            return _timeChallengesServiceWrapper.Get("super-dash");
        }

        private bool IsTimeChallengeValid(TimeChallengeInfoModel timeChallenge)
        {
            _timeChallenge = timeChallenge;
            // Validity is identity with the shared Empty instance, so a distinct object with
            // empty-looking data still counts as valid.
            return !ReferenceEquals(_timeChallenge, TimeChallengeInfoModel.Empty);
        }

        private Task<string> GetDescription(CancellationToken token)
        {
            return _challengeRulesProvider.Get(_timeChallenge, token);
        }

        private Task<DashesSuperChallengeModel> BuildModel(string description)
        {
            return Task.FromResult(_builder.Build(_timeChallenge, description));
        }
    }
}
