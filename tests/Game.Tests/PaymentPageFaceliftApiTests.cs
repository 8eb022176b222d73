using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.PaymentPageFacelift.API;
using BRITEVEX.PaymentPageFacelift.API.Banner;
using BRITEVEX.PaymentPageFacelift.Banner;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Segmentation.Extenders;
using BRITEVEX.Shared.Common.Model;
using EventBus;
using EventBus.Extensions;
using Monosyne.Scene.V3;
using Newtonsoft.Json.Linq;
using PaymentPageTemplate.API.Model;
using Server;
using SF.Common.Utils.TaskResultNode;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 086's payment page banners in the running program: features add their banner factories to the signed-in
    /// session (as 125's in-app banners do); when the payment page opens ("PaymentPageTopic"/"PaymentPageOpened") the
    /// banners of the factories that can show go into the session's banner strip and rotate, each for its time.
    /// </summary>
    [Collection("App")]
    public sealed class PaymentPageFaceliftApiTests : IDisposable
    {
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;

        public PaymentPageFaceliftApiTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
        }

        public void Dispose()
        {
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }

        /// <summary>Signs in with these banner factories in the session and has the feature modules start.</summary>
        private async Task<ILifetimeScope> LogIn(params IPaymentPageFaceliftBannerContentFactory[] factories)
        {
            _server.Store("game_features/v2", new JObject { ["segmentIds"] = new JArray(), ["featureIds"] = new JArray() }.ToString());
            var scope = _app.Container.BeginLifetimeScope("Authenticated", b =>
            {
                b.RegisterInstance(new GameSession("7", "s-1")).As<IGameSession>();
                b.RegisterType<GetGameFeaturesExtender>();
                b.RegisterType<SaveGameFeaturesExtender>();
                foreach (var factory in factories)
                    b.RegisterInstance(factory).As<IPaymentPageFaceliftBannerContentFactory>();
            });
            await new TaskResultNodeChain(scope.Resolve<GetGameFeaturesExtender>(), scope.Resolve<SaveGameFeaturesExtender>()).Execute();
            _app.Host.Run(() => scope.Resolve<IModulesOrchestrator>().StartFeatureDependentModules(scope.Resolve<IFeatureProvider>()));
            _app.Host.Idle();
            return scope;
        }

        private void OpenPaymentPage() =>
            _app.Resolve<IEventBusService>().Publish(PaymentPageEvents.Topic, PaymentPageEvents.PaymentPageOpened, new PaymentPageTemplateModel());

        private void ClosePaymentPage() =>
            _app.Resolve<IEventBusService>().PublishSimple(PaymentPageEvents.Topic, PaymentPageEvents.PaymentPageClosed);

        private BannerFactory Factory(int priority, bool canShow, params int[] rotationTimes) =>
            new BannerFactory(_app, priority, canShow, rotationTimes);

        private static List<string> Record(PaymentPageBannerStrip strip)
        {
            var shown = new List<string>();
            strip.BannerShown += banner =>
            {
                lock (shown)
                    shown.Add(banner.View.Id);
            };
            return shown;
        }

        private static string[] Snapshot(List<string> shown)
        {
            lock (shown)
                return shown.ToArray();
        }

        [Fact]
        public async Task The_banners_rotate_when_the_payment_page_opens()
        {
            var offers = Factory(1, true, 200, 200);
            var news = Factory(0, true, 200);
            using (var session = await LogIn(offers, news))
            {
                var strip = session.Resolve<PaymentPageBannerStrip>();
                var shown = Record(strip);

                OpenPaymentPage();
                FeatureLogin.WaitUntil(() => Snapshot(shown).Length >= 4);

                // The lower Priority's banners come first; after the last the first shows again.
                Assert.Equal(new[] { "p0-0", "p1-0", "p1-1", "p0-0" }, Snapshot(shown).Take(4));
                Assert.Equal(3, strip.Banners.Count);
                // One banner is in view at a time (read on the game thread, where the strip changes).
                Assert.Equal(1, _app.Host.Run(() => strip.Banners.Count(b => b.View.Visible)));
            }
        }

        [Fact]
        public async Task Only_factories_that_can_show_give_banners_and_at_most_six_are_shown()
        {
            var many = Factory(0, true, 60000, 60000, 60000, 60000, 60000, 60000, 60000);
            var hidden = Factory(-1, false, 60000);
            using (var session = await LogIn(many, hidden))
            {
                var strip = session.Resolve<PaymentPageBannerStrip>();

                OpenPaymentPage();
                FeatureLogin.WaitUntil(() => strip.Current != null);

                Assert.Equal(Enumerable.Range(0, 6).Select(i => "p0-" + i), strip.Banners.Select(b => b.View.Id));
                Assert.Equal("p0-0", strip.Current.View.Id);
                Assert.Equal(0, hidden.ViewsCreated);
            }
        }

        [Fact]
        public async Task Closing_the_page_takes_the_banners_down_and_stops_the_rotation()
        {
            var offers = Factory(0, true, 100, 100);
            using (var session = await LogIn(offers))
            {
                var strip = session.Resolve<PaymentPageBannerStrip>();
                var shown = Record(strip);
                OpenPaymentPage();
                FeatureLogin.WaitUntil(() => strip.Current != null);

                ClosePaymentPage();
                FeatureLogin.WaitUntil(() => strip.Current == null);
                var count = Snapshot(shown).Length;
                await Task.Delay(300);

                Assert.Empty(strip.Banners);
                Assert.Equal(count, Snapshot(shown).Length);
                Assert.All(offers.Views, v => Assert.False(v.Visible));
            }
        }

        /// <summary>A feature's banner factory: banner views named "p{priority}-{index}", each with its rotation time.</summary>
        private sealed class BannerFactory : IPaymentPageFaceliftBannerContentFactory
        {
            private readonly TestApp _app;
            private readonly bool _canShow;
            private readonly int[] _rotationTimes;

            public BannerFactory(TestApp app, int priority, bool canShow, int[] rotationTimes)
            {
                _app = app;
                Priority = priority;
                _canShow = canShow;
                _rotationTimes = rotationTimes;
            }

            public int Priority { get; }

            public int ViewsCreated { get; private set; }

            public List<AbstractNode> Views { get; } = new List<AbstractNode>();

            public Task<List<PaymentPageBannerModel>> CreateViews(CancellationToken token)
            {
                ViewsCreated++;
                var game = _app.Game;
                var banners = _rotationTimes.Select((time, i) =>
                {
                    var view = new ContainerNode(game) { Id = $"p{Priority}-{i}" };
                    Views.Add(view);
                    return new PaymentPageBannerModel(view, time);
                }).ToList();
                return Task.FromResult(banners);
            }

            public Task<bool> CanShow() => Task.FromResult(_canShow);
        }
    }
}
