/*
 * Stores the achievement model for the current regular challenge and exposes it as the feature's
 * progress. Initialize takes one of two paths. A challenge that can already be collected gets the
 * Completed model directly. Any other challenge runs the prepare-achievement command from the
 * command factory, and the result goes to ProcessProgress. Both paths end with the bool that tells
 * the caller whether a usable (non-Empty) achievement was stored. Progress and MissionDescription
 * read the stored model, so they show Empty until Initialize has completed.
 */
using System.Threading.Tasks;
using Core.Utils;
using BRITEVEX.AutofacExtensions.Factories;
using SF.Common;
using SF.Common.Utils;
using BRITEVEX.ChallengeRules.API;
using BRITEVEX.Dashes.Common.Data;
using BRITEVEX.Dashes.RegularChallenges.Api.Achievement;
using BRITEVEX.Dashes.RegularChallenges.Api.Challenges.Model;
using BRITEVEX.Dashes.RegularChallenges.Command;
using BRITEVEX.Dashes.RegularChallenges.Sync;
using XLog;

namespace BRITEVEX.Dashes.RegularChallenges.Provider
{
    public class DashesRegularChallengesProgressProvider : DisposableType, IDashesFeatureProgressProvider
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(DashesRegularChallengesProgressProvider));
        private readonly ICommandFactory _commandFactory;

        /// <summary>
        /// Starts as Empty so Progress and MissionDescription return a model before Initialize has
        /// run.
        /// </summary>
        private DashesRegularChallengeAchievementModel _achievement = DashesRegularChallengeAchievementModel.Empty;

        public DashesRegularChallengesProgressProvider(ICommandFactory commandFactory)
        {
            _commandFactory = commandFactory;
        }

        public ChallengeRulesModel Progress => _achievement;
        
        public MissionType MissionType => MissionType.Regular;
        
        public string MissionDescription => _achievement.Description;

        public Task<bool> Initialize(DashesRegularChallengeModel challenge)
        {
            // A collectable challenge skips the prepare command entirely and is treated as
            // finished.
            if (challenge.AvailableForCollect)
            {
                Log.Info($"challenge.AvailableForCollect");
                return ProcessProgress(DashesRegularChallengeAchievementModel.Completed);
            }
            // DisposeToken goes to the command and to the continuation, tying both to this
            // provider's lifetime.
            return GetProgress(challenge).Then(ProcessProgress, DisposeToken);
        }

        private Task<DashesRegularChallengeAchievementModel> GetProgress(DashesRegularChallengeModel challenge)
        {
            return _commandFactory.Get<DashesRegularChallengePrepareAchievementCommand>().Execute(challenge, DisposeToken);
        }

        private Task<bool> ProcessProgress(DashesRegularChallengeAchievementModel achievement)
        {
            _achievement = achievement;
            Log.Info($"Got achievement {achievement}");
            // The field is overwritten even with Empty, so an earlier achievement is cleared and
            // the caller gets false.
            return Task.FromResult(_achievement != DashesRegularChallengeAchievementModel.Empty);
        }
    }
}
