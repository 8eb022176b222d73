// Stand-in for the framework's coin-fly animation controller (not in the tree; 125's CoinsFlyFixedAnimationController is
// the other, fixed animation, and hears only CoinsFlyFixedAnimationParameters): from the program's start it hears
// "BRITEVEX.Arena:Coins"/"StartCoinsAnimation" with CoinsFlyAnimationSettings (coins flying from a world point), draws
// nothing, keeps each request (Requests) and tells "BRITEVEX.Arena:Coins"/"CoinsAnimationFinished" at once, as when the
// animation has ended, so the callers that wait for the end go on.
using System;
using System.Collections.Generic;
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.CoinsFlyAnimation.Api.Settings;
using EventBus;
using EventBus.Extensions;

namespace BRITEVEX.CoinsFlyAnimation
{
    public class CoinsFlyAnimationStandIn : IDisposable
    {
        private const string Topic = "BRITEVEX.Arena:Coins";
        private readonly IEventBusService _eventBusService;
        private readonly IDisposable _subscription;
        private readonly List<CoinsFlyAnimationSettings> _requests = new List<CoinsFlyAnimationSettings>();

        public CoinsFlyAnimationStandIn(IEventBusService eventBusService)
        {
            _eventBusService = eventBusService;
            _subscription = _eventBusService.Subscribe<CoinsFlyAnimationSettings>(Topic, "StartCoinsAnimation", Play);
        }

        public IReadOnlyList<CoinsFlyAnimationSettings> Requests
        {
            get { lock (_requests) return _requests.ToArray(); }
        }

        private void Play(CoinsFlyAnimationSettings settings)
        {
            lock (_requests)
                _requests.Add(settings);
            _eventBusService.PublishSimple(Topic, "CoinsAnimationFinished");
        }

        public void Dispose() => _subscription.Dispose();
    }

    public class CoinsFlyAnimationStandInModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<CoinsFlyAnimationStandIn>().AsSelf().SingleInstance().AutoActivate();
        }
    }
}
