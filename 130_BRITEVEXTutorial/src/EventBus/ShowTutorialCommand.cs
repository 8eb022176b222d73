/*
 * Event-bus command that starts a tutorial and finishes only when that tutorial reports
 * completion. It first checks the rules storage and builds a controller through the factory; if
 * the check fails or no controller exists for the type, it finishes at once. Otherwise it
 * subscribes to TutorialCompleted, gives the controller its view context, starts it, sets the
 * optional container and returns a task that completes when a TutorialCompleted event names the
 * same type. On completion the subscription and controller are disposed.
 */
using System;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions.Commands;
using Nito.AsyncEx;
using SF.Common.Controllers.Infra;
using BRITEVEX.EventBusExtensions.Params;
using BRITEVEX.Tutorial.Controller;
using BRITEVEX.Tutorial.RulesConfig;
using XLog;

namespace BRITEVEX.Tutorial.EventBus
{
    internal class ShowTutorialCommand : EventBusCommand<ShowTutorialParams>, IDisposable
    {
        /// <summary>
        /// One logger shared by every instance.
        /// </summary>
        private static readonly Logger Logger = LogManager.Default.GetLogger(typeof(ShowTutorialCommand).ToString());

        private readonly IEventBusService _busService;
        private readonly ITutorialRulesStorage _rulesStorage;
        private readonly IFeatureTutorialControllerFactory _tutorialControllerFactory;
        private FeatureTutorialControllerBase _tutorialController;
        private IDisposable _token;
        /// <summary>
        /// Completed by OnTutorialCompleted; ProcessCommand returns its task so the command stays
        /// pending while the tutorial runs.
        /// </summary>
        private readonly TaskCompletionSource _tutorialCompletedTask = new TaskCompletionSource();

        public ShowTutorialCommand(ResponseWithTopic responseWithTopic, IEventBusService busService,
                                   ITutorialRulesStorage rulesStorage,
                                   IFeatureTutorialControllerFactory tutorialControllerFactory)
            : base(responseWithTopic, busService)
        {
            _busService = busService;
            _rulesStorage = rulesStorage;
            _tutorialControllerFactory = tutorialControllerFactory;
        }

        protected override Task ProcessCommand(ShowTutorialParams param)
        {
            if (!_rulesStorage.IsAviable(param.TutorialType))
            {
                return Task.CompletedTask;
            }

            _tutorialController = _tutorialControllerFactory.GetTutorialController(param.TutorialType);
            if (_tutorialController == null)
            {
                Logger.Error($"Can't create tutorial controller for {param.TutorialType}");
                return Task.CompletedTask;
            }

            // Subscribing before Start means a TutorialCompleted published while Start runs, as
            // when a tutorial has no steps and is skipped, is still seen.
            _token = _busService.Subscribe<string>("BRITEVEX.Tutorial", "TutorialCompleted", passedTutorial => OnTutorialCompleted(param.TutorialType,passedTutorial));

            _tutorialController.SetViewContext(param.Context);
            _tutorialController.Start();

            // The container is optional and is handed over only after the controller has started.
            if (param.Container != null)
            {
                _tutorialController.SetViewContainer(param.Container);
            }

            return _tutorialCompletedTask.Task;
        }

        private void OnTutorialCompleted(string requestedTutorial, string passedTutorial)
        {
            // Completion events for other tutorial types are ignored.
            if (requestedTutorial == passedTutorial)
            {
                Logger.Info($"Tutorial completed {passedTutorial}");
                _token?.Dispose();
                _token = null;
                // The waiting task completes before the controller is disposed.
                _tutorialCompletedTask.SetResult();
                _tutorialController?.Dispose();
                _tutorialController = null;
            }
        }

        /// <summary>
        /// Releases the subscription and controller without completing _tutorialCompletedTask.
        /// </summary>
        public void Dispose()
        {
            _token?.Dispose();
            _tutorialController?.Dispose();
            _token = null;
            _tutorialController = null;
        }
    }
}
