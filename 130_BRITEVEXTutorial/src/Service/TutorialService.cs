/*
 * Client-side layer over the tutorial API. Every request goes through ExecuteSafe, which skips the
 * call when tutorials are disabled and replaces an AppException with a logged null result; the
 * builder then turns each DTO into a model. RetrieveTutorials caches a summary model that
 * HasAvailable reads. GetTutorials and Proceed keep a per-type cache of active tutorials and a
 * list of fetched types, both read by IsStepAvailable. GetTutorials answers from the cache without
 * a request when every asked type has been fetched before.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core;
using Core.Utils;
using SF.Common.Logging;
using SF.Common.Utils;
using BRITEVEX.Tutorial.Api;
using BRITEVEX.Tutorial.Api.Dto;
using BRITEVEX.Tutorial.Api.Model;
using XLog;

namespace BRITEVEX.Tutorial.Service
{
    public class TutorialService : ITutorialService, IOptimizedTutorialService
    {
        private static readonly Logger Log =
            LogManager.Default.GetLogger(nameof(TutorialService));

        /// <summary>
        /// Active tutorial models keyed by type; a type is absent when the last stored state for it
        /// held no tutorial.
        /// </summary>
        private readonly Dictionary<string, TutorialModel> _activeTutorials =
            new Dictionary<string, TutorialModel>();
        private readonly ITutorialApi _tutorialApi;
        private readonly IExecutionStrategies _executionStrategies;
        private readonly ITutorialModelsBuilder _modelsBuilder;
        private readonly ITutorialSettings _settings;

        /// <summary>
        /// Types whose state has been stored by UpdateActiveTutorials; it only grows, and
        /// GetTutorials skips the API once all asked types are in it.
        /// </summary>
        private string[] _fetchedTutorials = new string[0];

        /// <summary>
        /// Starts as TutorialsModel.Empty rather than null, so HasAvailable can run before any
        /// retrieval.
        /// </summary>
        private TutorialsModel _tutorialsModel = TutorialsModel.Empty;

        public TutorialService(
            ITutorialApi tutorialApi,
            IExecutionStrategies executionStrategies,
            ITutorialModelsBuilder modelsBuilder,
            ITutorialSettings settings)
        {
            _tutorialApi = tutorialApi;
            _executionStrategies = executionStrategies;
            _modelsBuilder = modelsBuilder;
            _settings = settings;
        }

        public async Task RetrieveTutorials()
        {
            var dto = await ExecuteSafe(() => _tutorialApi.GetTutorials());
            _tutorialsModel = _modelsBuilder.Build(dto);
        }

        public async Task<TutorialStepModel[]> GetSteps(string tutorialType)
        {
            var dto = await ExecuteSafe(() => _tutorialApi.GetSteps(tutorialType));
            return _modelsBuilder.Build(dto);
        }

        public async Task<TutorialStepModel> GetActiveStep(string tutorialType)
        {
            var dto = await ExecuteSafe(() => _tutorialApi.GetStep(tutorialType));
            return _modelsBuilder.Build(dto);
        }

        public async Task Skip(string tutorialType)
        {
            await ExecuteSafe(() => _tutorialApi.Skip(tutorialType));
        }

        public bool HasAvailable(string tutorialType)
        {
            return _tutorialsModel.HasAvailable(tutorialType);
        }

        /// <summary>
        /// A position of -1 accepts any step; for example, IsStepAvailable("X", 2) is true only if
        /// X is cached and its step's Position is 2.
        /// </summary>
        public bool IsStepAvailable(string type, int position = -1)
        {
            return
                _activeTutorials.ContainsKey(type) &&
                (position == -1 || _activeTutorials[type].Step.Position == position);
        }

        public async Task<bool> GetTutorials(string[] tutorialTypes)
        {
            // Cache path with no request: the answer comes only from _activeTutorials. An empty
            // type array also lands here, because All is true and Any is false, so it returns
            // false.
            if (tutorialTypes.All(t => _fetchedTutorials.Contains(t)))
            {
                return tutorialTypes.Any(type => IsStepAvailable(type));
            }

            var dto = await ExecuteSafe(() => _tutorialApi.GetTutorialsState(tutorialTypes));
            var model = _modelsBuilder.Build(dto);
            // An invalid model leaves both caches unchanged, so the same types are requested again
            // on the next call.
            if (model.IsValid)
            {
                UpdateActiveTutorials(tutorialTypes, model.Tutorials);
            }


            return tutorialTypes.Any(type => IsStepAvailable(type));
        }

        private void UpdateActiveTutorials(string[] tutorialTypes, TutorialModel[] tutorials)
        {
            _fetchedTutorials =
                _fetchedTutorials
                    .Concat(tutorialTypes)
                    .Distinct()
                    .ToArray();

            // Every requested type is removed first, so types the server no longer reports drop
            // out; then the returned models are added, including any type outside the request.
            tutorialTypes.Each(t => _activeTutorials.Remove(t));
            tutorials.Each(model => _activeTutorials[model.Type] = model);
        }

        public async Task<RewardModel[]> Proceed(string tutorialType)
        {
            var dto = await ExecuteSafe(() => _tutorialApi.Proceed(tutorialType));
            var model = _modelsBuilder.Build(dto);
            // A non-empty result refreshes only this type. An Empty Tutorial removes the type from
            // the active cache but still marks it fetched, so IsStepAvailable turns false for it
            // without a new request.
            if (model != TutorialProceedModel.Empty)
            {
                var tutorials = model.Tutorial != TutorialModel.Empty ? new[] { model.Tutorial } : new TutorialModel[0];
                UpdateActiveTutorials(new[] { tutorialType }, tutorials);
            }

            return model.Rewards;
        }

        /// <summary>
        /// When settings disable tutorials, returns a completed null result without calling the
        /// API. Otherwise it runs the call with AppException logged and replaced by the null
        /// default, which is why T must be a reference type.
        /// </summary>
        private Task<T> ExecuteSafe<T>(
            Func<Task<T>> taskFunc)
            where T : class
        {
            if (!_settings.IsEnabled)
            {
                return Task.FromResult<T>(null);
            }

            return Exec.AsyncBlock(taskFunc)
                .With(func => _executionStrategies.IgnoreException<AppException, T>(func, null as T, ex =>
                {
                    Log.Error(LogCategory.Api | LogCategory.Feature,
                        $"Error on request to tutorial service",
                        ex);
                    return true;
                }))

                .Build();
        }
    }
}
