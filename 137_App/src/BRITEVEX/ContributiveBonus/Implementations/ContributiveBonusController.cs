using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.ContributiveBonus.Api;
using BRITEVEX.ContributiveBonus.Configuration;
using BRITEVEX.ContributiveBonus.Model;
using BRITEVEX.ContributiveBonus.ServerApi;
using BRITEVEX.ContributiveBonus.UI;
using Core.Utils;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using SF.Common.Controllers.Infra;
using SF.Common.Utils;
using SF.Common.View.Communication;

namespace BRITEVEX.ContributiveBonus.Implementations
{
    /// <summary>
    /// The program's own class, written from its callers (TrillionaireFactoryComponent, the bonus's container): the
    /// contributive bonus in the signed-in session. A slot's "InitContributiveBonusFeature" reads the wheels' states of
    /// its feature from the server and, when they come, makes the bonus's notifier and container (its views on the view
    /// context on top) for the machine and answers "Initialized.&lt;feature&gt;" (Fail when the server gave nothing).
    /// The slot's "ChangeIndicator" picks the wheel; "OpenMiniGame" (stands for the indicator's spin button, which no
    /// file shows: guessed) shows the picked wheel; the wheel's "Play" is played at the server on the machine and its
    /// win answered ("Played"), and the states read again, as they are on the slot's "UpdateState". A play the server
    /// does not answer tells the slot ("ServiceUnavailable"). The slot's end ("SlotDisposed") ends the bonus's views.
    /// </summary>
    public class ContributiveBonusController : ControllerBase
    {
        private const string Topic = "BRITEVEX.ContributiveBonus";
        private readonly IEventBusService _eventBusService;
        private readonly IContributiveBonusApi _api;
        private readonly IContributiveBonusConfiguration _configuration;
        private readonly IExecutionStrategies _executionStrategies;
        private readonly IObservableViewContext _viewContext;
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();
        private ContributiveBonusInputModel _input;
        private Dictionary<string, ContributiveBonusState> _states;
        private string _actualWheel;
        private CancellationTokenSource _featureTokenSource;
        private IContributeBonusContainer _container;
        private IContributiveBonusNotifier _notifier;

        public ContributiveBonusController(IEventBusService eventBusService, IContributiveBonusApi api,
            IContributiveBonusConfiguration configuration, IExecutionStrategies executionStrategies, IObservableViewContext viewContext)
        {
            _eventBusService = eventBusService;
            _api = api;
            _configuration = configuration;
            _executionStrategies = executionStrategies;
            _viewContext = viewContext;
        }

        protected override void OnInitialize()
        {
            _subscriptions.Add(_eventBusService.Subscribe<ContributiveBonusInputModel>(Topic, "InitContributiveBonusFeature", Init));
            _subscriptions.Add(_eventBusService.Subscribe<string>(Topic, "ChangeIndicator", wheel => _actualWheel = wheel));
            _subscriptions.Add(_eventBusService.SubscribeSimple(Topic, "OpenMiniGame", OpenMiniGame));
            _subscriptions.Add(_eventBusService.Subscribe<string>(Topic, "Play", Play));
            _subscriptions.Add(_eventBusService.SubscribeSimple(Topic, "UpdateState", () => { _ = ReadStates(); }));
            _subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.Machines:SlotActivities", "SlotDisposed", EndFeature));
        }

        protected override void OnDispose()
        {
            EndFeature();
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
        }

        private async void Init(ContributiveBonusInputModel input)
        {
            var states = await Call(() => _api.GetBonusState(input.FeatureName));
            if (!IsControllerAlive)
                return;
            if (states == null)
            {
                _eventBusService.Publish(Topic, "Initialized." + input.FeatureName, InitializeType.Fail);
                return;
            }
            EndFeature();
            _input = input;
            _states = states;
            _featureTokenSource = CancellationTokenSource.CreateLinkedTokenSource(DisposeToken);
            _notifier = _configuration.CreateNotifier(new[] { input.MachineId });
            _notifier.SubscribeOnUpdate();
            _container = _configuration.CreateBonusContainer(_featureTokenSource.Token);
            _container.SetViewContext(_viewContext);
            _container.SubscribeForUpdates();
            _eventBusService.Publish(Topic, "Initialized." + input.FeatureName, InitializeType.Initialized);
        }

        private void OpenMiniGame()
        {
            var wheel = _states?.FirstOrDefault(s => string.Equals(s.Key, _actualWheel, StringComparison.OrdinalIgnoreCase));
            if (wheel?.Key != null)
                _eventBusService.Publish(Topic, "ShowMiniGame", wheel.Value);
        }

        private async void Play(string bonusName)
        {
            var input = _input;
            if (input == null)
                return;
            var win = await Call(() => _api.Play(bonusName, input.FeatureName, input.MachineId));
            if (!IsControllerAlive || input != _input)
                return;
            if (win == null)
            {
                _eventBusService.PublishSimple(Topic, "ServiceUnavailable");
                return;
            }
            _eventBusService.Publish(Topic, "Played", win);
            await ReadStates();
        }

        private async Task ReadStates()
        {
            var input = _input;
            if (input == null)
                return;
            var states = await Call(() => _api.GetBonusState(input.FeatureName));
            if (states != null && input == _input)
                _states = states;
        }

        private void EndFeature()
        {
            _featureTokenSource?.Cancel();
            _featureTokenSource = null;
            _container?.Dispose();
            _container = null;
            _notifier?.Dispose();
            _notifier = null;
            _input = null;
            _states = null;
        }

        private async Task<T> Call<T>(Func<Task<T>> call) where T : class
        {
            return await Exec.AsyncBlock(call)
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, null as T))
                .Build();
        }
    }
}
