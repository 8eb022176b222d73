/*
 * Supplies mission progress and description for the super challenge to the dashes feature.
 * Initialize fetches the current challenge through the info command and stores it. Progress and
 * MissionDescription read that stored model, so before Initialize finishes they reflect the Empty
 * model.
 */
using XLog;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.ChallengeRules.API;
using BRITEVEX.Dashes.Common.Data;
using BRITEVEX.Dashes.SuperChallenges.Api.Model;
using BRITEVEX.Dashes.SuperChallenges.Command;
using System.Threading.Tasks;
using SF.Common;
using SF.Common.Utils;

namespace BRITEVEX.Dashes.SuperChallenges.Provider
{
    public class DashesSuperChallengesProgressProvider : DisposableType, IDashesFeatureProgressProvider
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(DashesSuperChallengesProgressProvider));
        
        private readonly ICommandFactory _commandFactory;

        private DashesSuperChallengeModel _superChallengeModel = DashesSuperChallengeModel.Empty;
        
        public DashesSuperChallengesProgressProvider(ICommandFactory commandFactory)
        {
            _commandFactory = commandFactory;
        }

        /// <summary>
        /// Exposes the stored model's time challenge, so its value changes only when Initialize
        /// stores a new model.
        /// </summary>
        public ChallengeRulesModel Progress => _superChallengeModel.TimeChallenge;

        public MissionType MissionType => MissionType.Super;
        public string MissionDescription => _superChallengeModel.Description;

        public Task<bool> Initialize()
        {
            return GetProgress()
                .Then(ProcessProgress, DisposeToken);
        }
        
        private Task<DashesSuperChallengeModel> GetProgress()
        {
            return _commandFactory.Get<DashesSuperChallengeGetInfoCommand>().Execute(DisposeToken);
        }
        
        /// <summary>
        /// Stores the model whatever it is, then resolves to true only when the command returned
        /// something other than the Empty sentinel.
        /// </summary>
        private Task<bool> ProcessProgress(DashesSuperChallengeModel timeChallenge)
        {
            _superChallengeModel = timeChallenge;
            Log.Info($"Got time challenge {timeChallenge}");
            return Task.FromResult(_superChallengeModel != DashesSuperChallengeModel.Empty);
        }
    }
}
