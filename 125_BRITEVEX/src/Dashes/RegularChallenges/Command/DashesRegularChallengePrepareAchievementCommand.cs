/*
 * Builds the achievement view model for the current regular challenge, or returns
 * DashesRegularChallengeAchievementModel.Empty when a step yields nothing. Execute fetches
 * achievement info for the challenge's AchievementId. IsAchievementValid decides whether to
 * continue and stores the first result in _achievement. PrepareAchievement builds the model from
 * that stored value and asks the rules provider for a description. PrepareAchievement is public
 * but reads _achievement, so it only gives a meaningful result after IsAchievementValid has set
 * it.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using SF.Common;
using BRITEVEX.Achievements.API.Model;
using BRITEVEX.Achievements.API.Service;
using BRITEVEX.ChallengeRules.API;
using BRITEVEX.Dashes.RegularChallenges.Api.Achievement;
using BRITEVEX.Dashes.RegularChallenges.Api.Challenges.Model;
using XLog;

namespace BRITEVEX.Dashes.RegularChallenges.Command
{
    public class DashesRegularChallengePrepareAchievementCommand
    {
        private readonly IChallengeRulesProvider _rulesProvider;
        private readonly IAchievementsService _achievementsService;
        private readonly DashesRegularChallengeAchievementModelsBuilder _builder;
        
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(DashesRegularChallengePrepareAchievementCommand));

        /// <summary>
        /// Shared between IsAchievementValid and PrepareAchievement; starts as Empty and is
        /// overwritten only when a non-empty result arrives.
        /// </summary>
        private AchievementsInfoModel _achievement = AchievementsInfoModel.Empty;
        public DashesRegularChallengePrepareAchievementCommand(IChallengeRulesProvider rulesProvider,
            IAchievementsService achievementsService,
            DashesRegularChallengeAchievementModelsBuilder builder)
        {
            _rulesProvider = rulesProvider;
            _achievementsService = achievementsService;
            _builder = builder;
        }
        
        public Task<DashesRegularChallengeAchievementModel> Execute(DashesRegularChallengeModel currentChallenge, CancellationToken token)
        {
            return Observable
                .FromAsync(() => GetAchievementForCurrentChallenge(currentChallenge))
                .ThenIf(IsAchievementValid, () => PrepareAchievement(currentChallenge, token), DashesRegularChallengeAchievementModel.Empty, token);
        }

        private Task<AchievementsInfoModel[]> GetAchievementForCurrentChallenge(DashesRegularChallengeModel currentChallenge)
        {
            // A null or empty id skips the service call; the empty array then makes
            // IsAchievementValid log an error and, on a fresh instance, return false.
            if (string.IsNullOrEmpty(currentChallenge.AchievementId))
            {
                Log.Error("Current challenge has no achievement");
                return Task.FromResult(new AchievementsInfoModel[0]);
            }
            return _achievementsService.GetAchievementsInfo(new[] { currentChallenge.AchievementId });
        } 
        
        private bool IsAchievementValid(AchievementsInfoModel[] models)
        {
            if (models.Length == 0) 
            {
                Log.Error("Can't get achievement for current challenge");
            }
            else
            {
                _achievement = models.First();
            }

            // On an empty array this compares whatever _achievement already held, so an instance
            // that once loaded an achievement still reports true.
            return _achievement != AchievementsInfoModel.Empty;
        }

        public Task<DashesRegularChallengeAchievementModel> PrepareAchievement(DashesRegularChallengeModel challengeModel, CancellationToken token)
        {
            var dashAchievement = _builder.Build(_achievement, challengeModel);
            return dashAchievement == DashesRegularChallengeAchievementModel.Empty
                ? Task.FromResult(dashAchievement)
                : _rulesProvider.Get(dashAchievement, token).Then(d => ProcessResult(d, dashAchievement), token);
        }

        private Task<DashesRegularChallengeAchievementModel> ProcessResult(string description, DashesRegularChallengeAchievementModel achievementRulesModel)
        {
            // A null or empty description from the rules provider leaves the built description as
            // it was; the same model instance is returned either way.
            if (!string.IsNullOrEmpty(description))
            {
                achievementRulesModel.UpdateDescription(description);
            }

            return Task.FromResult(achievementRulesModel);
        }
    }
}
