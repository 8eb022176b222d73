using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Autofac;
using BRITEVEX.ContributiveBonus.Api;
using BRITEVEX.ContributiveBonus.Configuration;
using BRITEVEX.ContributiveBonus.Model;
using BRITEVEX.ContributiveBonus.UI.TrillionaireFactory.View;
using EventBus;
using EventBus.Extensions;
using Monosyne.Scene.V3;
using Server;
using SF.Common.View;
using SF.Common.View.Communication;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125/ContributiveBonus in the signed-in program: the TrillionaireFactory bonus's container, made by the
    /// configuration its module registers, shows the wheel with its sectors' values and the jackpot stage the slot's
    /// stage component gives, the info popup from the wheel's info button, and the stage popup when the slot's spin
    /// reaches a stage, whose collect credits the stage's reward and lets the spin go on.
    /// </summary>
    [Collection("App")]
    public sealed class ContributiveBonusTests : IDisposable
    {
        private const string Topic = "BRITEVEX.ContributiveBonus";
        private readonly string _root = Path.Combine(Path.GetTempPath(), "contributive-bonus-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;
        private readonly IEventBusService _bus;

        public ContributiveBonusTests()
        {
            FeatureLogin.WritePlaceholderScenes(_root, "BRITEVEX.ContributiveBonus");
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
            _bus = _session.Resolve<IEventBusService>();
        }

        private T Shown<T>(AbstractNode view) where T : AbstractNode
        {
            T shown = null;
            FeatureLogin.WaitUntil(() => (shown = _app.Host.Run(() => FeatureLogin.Find<T>(view))) != null);
            return shown;
        }

        [Fact]
        public void TheWheelIsShownWithItsStageAndItsInfoAndStagePopups()
        {
            // The slot's stage component answers the stages' request with its model.
            var stage = new JackpotStageDataModel();
            stage.SetJackpotStageData(new JackpotStageData(3, 40, 5000));
            using var stagesRequest = _bus.SubscribeSimple(Topic, "RequestJackpotStages", () => _bus.Publish(Topic, "UpdateJackpotStagesUI", stage));
            double rewarded = 0;
            var shownStages = false;
            using var rewardSubscription = _bus.Subscribe<double>(Topic, "JackpotStagesRewarded", r => rewarded = r);
            using var shownSubscription = _bus.SubscribeSimple(Topic, "ShowingJackpotStagesUpdated", () => shownStages = true);
            var context = _app.Resolve<IObservableViewContext>();
            var view = ((ViewContext)context.ViewContext).View;
            using var container = _session.Resolve<IContributiveBonusConfiguration>().CreateBonusContainer(CancellationToken.None);
            var wheel = new ContributiveBonusState
            {
                Items = Enumerable.Range(0, 8).Select(p => new ContributiveBonusItem { Position = p, Value = 250, Type = "ADDED" }).ToList()
            };
            _app.Host.Run(() =>
            {
                container.SetViewContext(context);
                container.SubscribeForUpdates();
                _bus.Publish(Topic, "ShowMiniGame", new KeyValuePair<string, ContributiveBonusState>("Mega", wheel));
            });

            var miniGame = Shown<TrillionaireFactoryMiniGame>(view);
            Assert.Equal(("250", "3", "40%", false), _app.Host.Run(() => (
                miniGame._wheel_fun.FindById<ContainerNode>("sector_7").FindById<BitmapTextNode>("funPoint").Text,
                miniGame._txt_stage.Text, miniGame._points_percent.Text, miniGame._btn.Disabled)));

            _app.Host.Run(() => miniGame._i_btn.Tap());
            var info = Shown<TrillionaireFactoryInfoPopup>(view);
            _app.Host.Run(() => info._btn_backToGame.Tap());
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<TrillionaireFactoryInfoPopup>(view)) == null);

            stage.UpdateJackpotStageData(new JackpotStageData(4, 10, 8000));
            stage.SetJackpotStageReward(5000);
            _app.Host.Run(() => _bus.PublishSimple(Topic, "UpdateStagePointsFromSlot"));
            var stagePopup = Shown<TrillionaireFatoryStagePopup>(view);
            Assert.Equal(("3", "4"), _app.Host.Run(() => (stagePopup._counter_starttxt_counter.Text, stagePopup._counter_endtxt_counter.Text)));
            Assert.False(shownStages);
            _app.Host.Run(() => stagePopup._btn_collect.Tap());
            FeatureLogin.WaitUntil(() => shownStages);
            Assert.Equal(5000, rewarded);
            Assert.False(stage.IsStageModelChanged);
        }

        public void Dispose()
        {
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
