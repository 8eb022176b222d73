// Stand-in for the framework's OneConnect deep-link handling at start (BRITEVEX.Arena.Arena.Deeplink
// .OneConnectDeeplinkingController): started before the login runs, it takes the deep links this run has received
// (DeepLinkHistoryStorage) that come back from the OneConnect account service (their text names "oneconnect") and keeps
// them as OneConnectLinks, so they are processed before login and not taken for game deep links.
using System;
using System.Collections.Generic;
using System.Linq;
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Network.RequestConveyors;
using BRITEVEX.Shared.Deeplinking;
using SF.Common.Controllers.Infra;
using XLog;

namespace BRITEVEX.Arena.Arena.Deeplink
{
    public class OneConnectDeeplinkingController : ControllerBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(OneConnectDeeplinkingController));

        private readonly DeepLinkHistoryStorage _history;
        private readonly List<string> _oneConnectLinks = new List<string>();

        public OneConnectDeeplinkingController(DeepLinkHistoryStorage history)
        {
            _history = history;
        }

        public IReadOnlyList<string> OneConnectLinks => _oneConnectLinks;

        protected override void OnStart()
        {
            foreach (var link in _history.Links.Where(IsOneConnectLink).Except(_oneConnectLinks).ToList())
            {
                Log.Info($"OneConnect deep link received before login: {link}");
                _oneConnectLinks.Add(link);
            }
        }

        private static bool IsOneConnectLink(string link) =>
            link != null && link.IndexOf("oneconnect", StringComparison.OrdinalIgnoreCase) >= 0;
    }

    /// <summary>Registers the controllers the login adds before it runs (deep links, maintenance check) and the run's deep-link history.</summary>
    public class LoginStartControllersModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<DeepLinkHistoryStorage>().AsSelf().SingleInstance().IfNotRegistered(typeof(DeepLinkHistoryStorage));
            builder.RegisterType<OneConnectDeeplinkingController>().ExternallyOwned();
            builder.RegisterType<MaintenanceModeController>().ExternallyOwned();
        }
    }
}
