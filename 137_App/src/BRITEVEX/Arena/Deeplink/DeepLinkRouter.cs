using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Clans.Arena.Commands.Params;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.InApp.API.Model;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Shared.Common;
using BRITEVEX.Shared.Common.Model;
using Core.Http;
using EventBus;
using EventBus.Events.Data;
using EventBus.Extensions.Commands;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using XLog;

namespace BRITEVEX.Arena.Deeplink
{
    /// <summary>
    /// The lobby's deep links: starts the platform's params mapper (which reads the launch intent's link and each new
    /// intent's, and tells their parameters on the root event aggregator) and hands each link's parameters to the feature
    /// that handles them once the signed-in session is ready (a link before that waits for it): a clan invite
    /// ("join_clan_id", as the clan's invite links are built) to "BRITEVEX.Clan"/"JoinClanDeeplinkProccesing" from the
    /// lobby's controller, and a link naming a feature's bus request ("topic" and "event", as "Auctions"/"OpenMainScreen")
    /// to that request, with the link's parameters as its arguments (a whole number as an int).
    /// </summary>
    public class DeepLinkRouter : IDisposable
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(DeepLinkRouter));

        private readonly IModulesOrchestrator _orchestrator;
        private readonly IThreadEnvironment _thread;
        private readonly IEventBusService _bus;
        private readonly RootEventAggregator _rootEventAggregator;
        private readonly IDisposable _sessionReady;
        private readonly List<Dictionary<string, string>> _pending = new List<Dictionary<string, string>>();
        private ControllerBase _lobby;

        public DeepLinkRouter(ILifetimeScope scope, IModulesOrchestrator orchestrator, IThreadEnvironment thread,
            IEventBusService bus, RootEventAggregator rootEventAggregator)
        {
            _orchestrator = orchestrator;
            _thread = thread;
            _bus = bus;
            _rootEventAggregator = rootEventAggregator;
            _rootEventAggregator.DeepLinkDataReceived.Subscribe(OnLinkReceived);
            _sessionReady = bus.Subscribe<GameSession>("General", "GameSessionReady", _ => OnSessionReady());
            // The mapper reads the launch intent's link at once, and each new intent's as it comes (the container owns it).
            scope.Resolve<ParamsMapperBase>();
        }

        /// <summary>Opens a link given inside the program (an in-app message's or a challenge's call to action), as a received one.</summary>
        public void Open(string link) => OnLinkReceived(UriUtil.ParseQueryString(link));

        private void OnLinkReceived(Dictionary<string, string> parameters)
        {
            lock (_pending)
            {
                if (_lobby == null || !_lobby.IsControllerAlive)
                {
                    _pending.Add(parameters);
                    return;
                }
            }
            _thread.Post(() => Route(parameters));
        }

        private void OnSessionReady()
        {
            // One lobby controller for the session: the session's end disposes it with the other feature controllers.
            var lobby = _lobby != null && _lobby.IsControllerAlive ? _lobby : new ControllerBase();
            if (lobby != _lobby)
            {
                lobby.SetViewContext(_orchestrator.RootViewContext);
                _orchestrator.AddController(lobby);
            }
            List<Dictionary<string, string>> pending;
            lock (_pending)
            {
                _lobby = lobby;
                pending = _pending.ToList();
                _pending.Clear();
            }
            pending.ForEach(Route);
        }

        private void Route(Dictionary<string, string> parameters)
        {
            try
            {
                if (parameters.TryGetValue("join_clan_id", out var clanId))
                    _orchestrator.ComponentContext.Resolve<GenericCommandProxy>().Execute("BRITEVEX.Clan", "JoinClanDeeplinkProccesing",
                        new JoinClanDeeplinkParams { Controller = _lobby, ClanId = clanId });
                else if (parameters.TryGetValue("topic", out var topic) && parameters.TryGetValue("event", out var name))
                    _bus.PublishRequest<UnitSerializable>(topic, name, new LinkArguments(parameters));
                else if (parameters.Count > 0)
                    Log.Info($"No feature handles the deep link's parameters {string.Join("&", parameters.Select(p => p.Key + "=" + p.Value))}");
            }
            catch (Exception e)
            {
                Log.Error($"The deep link could not be handed to its feature: {e.Message}");
            }
        }

        public void Dispose()
        {
            _rootEventAggregator.DeepLinkDataReceived.Unsubscribe(OnLinkReceived);
            _sessionReady.Dispose();
        }

        private sealed class LinkArguments : IFastSerializable
        {
            private readonly Dictionary<string, string> _parameters;

            public LinkArguments(Dictionary<string, string> parameters)
            {
                _parameters = parameters;
            }

            // The features' requests read their numbers as ints (Saga's "NavigationType", Dashes' "Deeplink") and a
            // parameter the link does not give as null (Saga's "ViewContextId"), as their own callers send them.
            public IDictionary<string, object> Serialize()
            {
                var arguments = new Arguments();
                foreach (var p in _parameters)
                    arguments.Add(p.Key, int.TryParse(p.Value, out var number) ? number : (object)p.Value);
                return arguments;
            }

            private sealed class Arguments : Dictionary<string, object>, IDictionary<string, object>
            {
                object IDictionary<string, object>.this[string key]
                {
                    get => TryGetValue(key, out var value) ? value : null;
                    set => this[key] = value;
                }
            }
        }
    }

    /// <summary>
    /// The in-app action that opens a deep link ("InApps"/"HandleInAppAction" with DEEP_LINK, as a challenge's call to
    /// action sends it): the link is opened as a received one.
    /// </summary>
    public class OpenInAppDeepLinkCommand : EventBusCommand<UserMessageModel>
    {
        private readonly DeepLinkRouter _router;

        public OpenInAppDeepLinkCommand(ResponseWithTopic responseWithTopic, IEventBusService busService, DeepLinkRouter router)
            : base(responseWithTopic, busService)
        {
            _router = router;
        }

        protected override Task ProcessCommand(UserMessageModel message)
        {
            if (message.Data?.Action == MessageAction.DEEP_LINK)
                _router.Open(message.Data.ActionData);
            return Task.CompletedTask;
        }
    }

    public class InAppDeepLinkCommandBinder : GenericCommandBinder
    {
        public InAppDeepLinkCommandBinder(IEventBusSubscriber subscriber) : base(subscriber, "InApps")
        {
            Bind("HandleInAppAction")
                .To<OpenInAppDeepLinkCommand>()
                .Build();
        }
    }

    public class DeepLinkRouterModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<RootEventAggregator>().AsSelf().SingleInstance();
            builder.RegisterType<DeepLinkRouter>().AsSelf().SingleInstance().AutoActivate();
            builder.RegisterType<OpenInAppDeepLinkCommand>().As<IEventBusCommand>().AsSelf();
            builder.RegisterType<InAppDeepLinkCommandBinder>().As<IEventBusCommandsBinder>().SingleInstance();
        }
    }
}
