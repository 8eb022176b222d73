using System;
using System.Collections.Generic;
using System.ComponentModel;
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
using EventBus.Extensions;
using EventBus.Extensions.Commands;
using EventBus.Extensions.RemoteApi;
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
    /// lobby's controller, and a link naming a topic and event ("topic" and "event", as "Auctions"/"OpenMainScreen") to what
    /// listens there, in the form it listens in (see Hand).
    /// </summary>
    public class DeepLinkRouter : IDisposable
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(DeepLinkRouter));

        private readonly IModulesOrchestrator _orchestrator;
        private readonly IThreadEnvironment _thread;
        private readonly EventBusService _bus;
        private readonly RootEventAggregator _rootEventAggregator;
        private readonly IDisposable _sessionReady;
        private readonly List<Dictionary<string, string>> _pending = new List<Dictionary<string, string>>();
        private ControllerBase _lobby;

        public DeepLinkRouter(ILifetimeScope scope, IModulesOrchestrator orchestrator, IThreadEnvironment thread,
            EventBusService bus, RootEventAggregator rootEventAggregator)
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
                    Hand(topic, name, parameters);
                else if (parameters.Count > 0)
                    Log.Info($"No feature handles the deep link's parameters {string.Join("&", parameters.Select(p => p.Key + "=" + p.Value))}");
            }
            catch (Exception e)
            {
                Log.Error($"The deep link could not be handed to its feature: {e.Message}");
            }
        }

        /// <summary>
        /// Hands the link to what listens on its topic and event, in the form that it listens in: a request listener gets
        /// the request with the link's parameters as its arguments, a command binder gets the command, a simple event is
        /// published simple, and a typed event gets its payload made from the link's parameters (the first subscriber's
        /// whose payload they make).
        /// </summary>
        private void Hand(string topic, string name, Dictionary<string, string> parameters)
        {
            foreach (var type in _bus.GetSubscriptionTypes(topic, name).Distinct())
            {
                if (type == typeof(Dictionary<string, object>))
                    _bus.PublishRequest<UnitSerializable>(topic, name, new LinkArguments(parameters));
                else if (type == typeof(GuidableObject<PayloadWithFactory>))
                    ExecuteCommand(topic, name, parameters);
                else if (type == typeof(SimpleData))
                    _bus.PublishSimple(topic, name);
                else if (MakePayload(type, parameters) is object payload)
                    typeof(IEventBusPublisher).GetMethod(nameof(IEventBusPublisher.Publish)).MakeGenericMethod(type)
                        .Invoke(_bus, new[] { topic, name, payload });
                else
                    continue;
                return;
            }
            Log.Info($"Nothing listens on {topic}/{name} for the deep link's parameters {string.Join("&", parameters.Select(p => p.Key + "=" + p.Value))}");
        }

        /// <summary>Sends the command bound on the topic and event, with the payload its command takes made from the link's parameters.</summary>
        private void ExecuteCommand(string topic, string name, Dictionary<string, string> parameters)
        {
            var binding = _orchestrator.ComponentContext.Resolve<IEnumerable<IEventBusCommandsBinder>>().SelectMany(b => b.Bindings)
                .First(b => b.Topic == topic && b.EventName == name);
            var command = binding.CommandTypes.First();
            while (!command.IsGenericType || command.GetGenericTypeDefinition() != typeof(EventBusCommand<>))
                command = command.BaseType;
            _orchestrator.ComponentContext.Resolve<GenericCommandProxy>().Execute(topic, name, MakePayload(command.GetGenericArguments()[0], parameters));
        }

        /// <summary>
        /// The payload of the type that the link's parameters make, or null: the lobby's controller, view context or stop
        /// token for a type of theirs; an enum or a plain value by name or number from the parameter that its type's name
        /// ends with ("PageType" for a PlayerProfilePageType); the link's arguments for a dictionary, as a request's; a
        /// class (an interface's one implementation) whose constructor's or properties' names name each of the link's
        /// parameters (or that reads a dictionary), made from them, with the lobby's for the rest.
        /// </summary>
        private object MakePayload(Type type, Dictionary<string, string> parameters)
        {
            var given = parameters.Where(p => p.Key != "topic" && p.Key != "event")
                .ToDictionary(p => p.Key, p => p.Value, StringComparer.OrdinalIgnoreCase);
            if (FromLobby(type) is object own)
                return own;
            if (type.IsEnum || type.IsPrimitive || type == typeof(string))
                return given.Where(p => type.Name.EndsWith(p.Key, StringComparison.OrdinalIgnoreCase)).Select(p => Value(type, p.Value)).FirstOrDefault(v => v != null);
            if (type.IsAssignableFrom(typeof(LinkArguments.Arguments)))
                return new LinkArguments(parameters).Serialize();
            var made = type.IsInterface ? type.Assembly.GetTypes().Where(c => c.IsClass && !c.IsAbstract && type.IsAssignableFrom(c)).ToArray() : new[] { type };
            var constructor = made.Length == 1 ? made[0].GetConstructors().OrderByDescending(c => c.GetParameters().Length).FirstOrDefault() : null;
            var properties = constructor?.DeclaringType.GetProperties().Where(p => p.CanWrite).ToArray();
            if (constructor == null || !typeof(IFastDeserializable).IsAssignableFrom(made[0]) && !given.Keys.All(key =>
                    constructor.GetParameters().Any(p => key.Equals(p.Name, StringComparison.OrdinalIgnoreCase)) || properties.Any(p => key.Equals(p.Name, StringComparison.OrdinalIgnoreCase))))
                return null;
            object Argument(Type argumentType, string argumentName) =>
                given.TryGetValue(argumentName, out var text) ? Value(argumentType, text) : FromLobby(argumentType);
            var payload = constructor.Invoke(constructor.GetParameters().Select(p => Argument(p.ParameterType, p.Name)
                ?? (p.HasDefaultValue ? p.DefaultValue : p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null)).ToArray());
            foreach (var property in properties)
                if (Argument(property.PropertyType, property.Name) is object value)
                    property.SetValue(payload, value);
            (payload as IFastDeserializable)?.Deserialize(new LinkArguments(parameters).Serialize());
            return payload;
        }

        private object FromLobby(Type type) => new object[] { _lobby, _lobby.ViewContext, _lobby.StopToken }.FirstOrDefault(type.IsInstanceOfType);

        /// <summary>A parameter's text as the type: an enum's member by name or number, or a value its converter reads; null when it reads none.</summary>
        private static object Value(Type type, string text)
        {
            if (type.IsEnum)
                return Enum.TryParse(type, text, true, out var member) && Enum.IsDefined(type, member) ? member : null;
            var converter = TypeDescriptor.GetConverter(type);
            return converter.CanConvertFrom(typeof(string)) && converter.IsValid(text) ? converter.ConvertFromInvariantString(text) : null;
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

            internal sealed class Arguments : Dictionary<string, object>, IDictionary<string, object>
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
