/*
 * Builds a challenge rules request from a mission task and its progress, and returns the rules
 * provider's text for it. The goal value is checked first. If it is missing, an error is logged
 * and an empty string returned without calling the provider. Otherwise the remaining spins and the
 * task's numeric settings are passed along with the asset id and the cancellation token.
 */
using JetBrains.Annotations;
using Melretix.Missions.Models.Milestones;
using BRITEVEX.ChallengeRules.API;
using BRITEVEX.Missions.API.Models;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using XLog;

namespace BRITEVEX.Saga.Command
{
    public class SagaGetTaskDescriptionCommand
    {
        #region Logger

        private Logger Log = LogManager.Default.GetLogger("SagaGetTaskDescriptionCommand");

        #endregion

        private readonly IChallengeRulesProvider _challengeRulesProvider;

        public SagaGetTaskDescriptionCommand(IChallengeRulesProvider challengeRulesProvider)
        {
            _challengeRulesProvider = challengeRulesProvider;
        }

        public Task<string> Execute(TaskInfoModel task, RuleProgressModel progressModel, string assetId, CancellationToken stopToken)
        {
            // A null task, Goal or Values, or an empty Values, all leave goalValue null and reach
            // the early return.
            var goalValue = task?.Goal?.Values?.FirstOrDefault();
            if (goalValue == null)
            {
                Log.Error($"Can't get task goal value for task id: {task?.TaskId}");
                return Task.FromResult(string.Empty);
            }
            // Remaining spins are floored at zero, so 50 spins with 30 used gives 20, and with 60
            // used gives 0.
            var spinLimit = System.Convert.ToInt32(System.Math.Max(task.Spins - progressModel.SpinsAmount, 0.0));
            // These named parameters travel with the request alongside the positional values.
            // spinLimit appears in both.
            var taskParameters = new Dictionary<string, double>
            {
                { "spinLimit", spinLimit },
                { "threshold", task.Threshold },
                { "line", task.Line },
                { "row", task.Row }
            };
            var request = new ChallengeRulesModel(task.TaskId, progressModel.CurrentProgress, spinLimit, task.GoalValue, new[] { assetId }, taskParameters);
            return _challengeRulesProvider.Get(request, stopToken);
        }
    }
}
