/*
 * Runs the contributive bonus feature in a signed-in session, reaching it only through one event
 * bus topic and watching the view tree for the screens it shows. The constructor writes an empty
 * popup scene into a temporary content root and points the content and server URL settings at that
 * root and GameServerStandIn. It then starts the app and signs in synchronously, so both tests
 * begin with a session and its bus. One test plays the slot's stage component by publishing stage
 * messages by hand. The other plays a machine's start against stored server state and play
 * responses. Shown polls the view tree through the host until a screen of the wanted type appears.
 */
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
using BRITEVEX.Machines.EventBus;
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
    /// reaches a stage, whose collect credits the stage's reward and lets the spin go on. A machine's TrillionaireFactory
    /// start reads the wheels' states from the server, and the picked wheel's spin is played there and its win credited.
    /// </summary>
    [Collection("App")]
    public sealed class ContributiveBonusTests : IDisposable
    {
        /// <summary>
        /// The one topic that every publish, request and subscription in these tests uses.
        /// </summary>
        private const string Topic = "BRITEVEX.ContributiveBonus";
        private readonly string _root = Path.Combine(Path.GetTempPath(), "contributive-bonus-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;
        private readonly IEventBusService _bus;

        public ContributiveBonusTests()
        {
            // The win popup's scene (its path is a pattern of the popup's tag).
            File.WriteAllText(Path.Combine(Directory.CreateDirectory(Path.Combine(_root, "ContributiveBonus/TrillionaireFactory/Popup_0")).FullName, "scene.object"), "");
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            // A constructor can't await, so the login is waited on synchronously; the session
            // supplies the bus and is disposed in Dispose.
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
            _bus = _session.Resolve<IEventBusService>();
        }

        private T Shown<T>(AbstractNode view, int timeoutMillis = 15000) where T : AbstractNode
        {
            T shown = null;
            // Each poll runs Find through the host, and the assignment inside the lambda keeps the
            // found node to return. The wheel-spin test raises the default timeout of 15 s.
            FeatureLogin.WaitUntil(() => (shown = _app.Host.Run(() => FeatureLogin.Find<T>(view))) != null, timeoutMillis);
            return shown;
        }

        [Fact]
        public void TheWheelIsShownWithItsStageAndItsInfoAndStagePopups()
        {
            // The slot's stage component answers the stages' request with its model.
            var stage = new JackpotStageDataModel();
            // Stage 3 and the value 40 are what the stage texts below show, as "3" and "40%".
            stage.SetJackpotStageData(new JackpotStageData(3, 40, 5000));
            // Answers each RequestJackpotStages by publishing the model, as the slot's component
            // would; the using declaration ends the subscription with the test.
            using var stagesRequest = _bus.SubscribeSimple(Topic, "RequestJackpotStages", () => _bus.Publish(Topic, "UpdateJackpotStagesUI", stage));
            double rewarded = 0;
            var shownStages = false;
            using var rewardSubscription = _bus.Subscribe<double>(Topic, "JackpotStagesRewarded", r => rewarded = r);
            using var shownSubscription = _bus.SubscribeSimple(Topic, "ShowingJackpotStagesUpdated", () => shownStages = true);
            var context = _app.Resolve<IObservableViewContext>();
            var view = ((ViewContext)context.ViewContext).View;
            // The container comes from the configuration in the session and is disposed at the end
            // of the test.
            using var container = _session.Resolve<IContributiveBonusConfiguration>().CreateBonusContainer(CancellationToken.None);
            var wheel = new ContributiveBonusState
            {
                Items = Enumerable.Range(0, 8).Select(p => new ContributiveBonusItem { Position = p, Value = 250, Type = "ADDED" }).ToList()
            };
            // The container must be subscribed through SubscribeForUpdates before ShowMiniGame is
            // published, or it would not receive the message.
            _app.Host.Run(() =>
            {
                container.SetViewContext(context);
                container.SubscribeForUpdates();
                _bus.Publish(Topic, "ShowMiniGame", new KeyValuePair<string, ContributiveBonusState>("Mega", wheel));
            });

            var miniGame = Shown<TrillionaireFactoryMiniGame>(view);
            // sector_7 shows its item's value of 250, the stage texts show 3 and 40%, and the spin
            // button is enabled.
            Assert.Equal(("250", "3", "40%", false), _app.Host.Run(() => (
                miniGame._wheel_fun.FindById<ContainerNode>("sector_7").FindById<BitmapTextNode>("funPoint").Text,
                miniGame._txt_stage.Text, miniGame._points_percent.Text, miniGame._btn.Disabled)));

            _app.Host.Run(() => miniGame._i_btn.Tap());
            var info = Shown<TrillionaireFactoryInfoPopup>(view);
            _app.Host.Run(() => info._btn_backToGame.Tap());
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<TrillionaireFactoryInfoPopup>(view)) == null);

            // Moving the model to stage 4 with a reward of 5000 and then publishing
            // UpdateStagePointsFromSlot brings up the stage popup, counting from 3 to 4.
            stage.UpdateJackpotStageData(new JackpotStageData(4, 10, 8000));
            stage.SetJackpotStageReward(5000);
            _app.Host.Run(() => _bus.PublishSimple(Topic, "UpdateStagePointsFromSlot"));
            var stagePopup = Shown<TrillionaireFatoryStagePopup>(view);
            Assert.Equal(("3", "4"), _app.Host.Run(() => (stagePopup._counter_starttxt_counter.Text, stagePopup._counter_endtxt_counter.Text)));
            // ShowingJackpotStagesUpdated has not been sent while the popup waits; it arrives only
            // after collect, together with the 5000 reward.
            Assert.False(shownStages);
            _app.Host.Run(() => stagePopup._btn_collect.Tap());
            FeatureLogin.WaitUntil(() => shownStages);
            Assert.Equal(5000, rewarded);
            // Collect also clears the model's changed flag.
            Assert.False(stage.IsStageModelChanged);
        }

        [Fact]
        public void AMachinesWheelFromTheServerIsSpunThereAndItsWinRewarded()
        {
            // Eight items with values 100 to 107 by position, so sector_7 shows 107.
            var items = string.Join(",", Enumerable.Range(0, 8).Select(p => "{\"position\":" + p + ",\"value\":" + (100 + p) + ",\"type\":\"ADDED\"}"));
            _server.Store("contributivebonus/state", "{\"Mega\":{\"items\":[" + items + "]}}");
            // The play answer wins 7500 at position 3, the amount the win popup shows and Rewarded
            // later carries.
            _server.Store("contributivebonus/play", "{\"position\":3,\"type\":\"ADDED\",\"value\":7500}");
            double rewarded = 0;
            using var rewardSubscription = _bus.Subscribe<double>(Topic, "Rewarded", r => rewarded = r);
            var view = ((ViewContext)_app.Resolve<IObservableViewContext>().ViewContext).View;

            // As the machine's TrillionaireFactory component starts the feature and picks its wheel.
            var initialized = _app.Host.Run(() => _bus.RequestWithResult<ContributiveBonusInputModel, InitializeType>(Topic,
                "InitContributiveBonusFeature", "Initialized.TrillionaireFactory", new ContributiveBonusInputModel("TrillionaireFactory", 15, 0)));
            FeatureLogin.WaitUntil(() => initialized.IsCompleted);
            Assert.Equal(InitializeType.Initialized, initialized.Result);
            _app.Host.Run(() =>
            {
                // The indicator value "mega" picks the wheel stored under Mega, whose name reaches
                // the play request as bonusName=Mega.
                _bus.Publish(Topic, "ChangeIndicator", "mega");
                _bus.PublishSimple(Topic, "OpenMiniGame");
            });

            var miniGame = Shown<TrillionaireFactoryMiniGame>(view);
            Assert.Equal("107", _app.Host.Run(() => miniGame._wheel_fun.FindById<ContainerNode>("sector_7").FindById<BitmapTextNode>("funPoint").Text));
            _app.Host.Run(() => miniGame._btn.Tap());
            // Once the wheel has turned and stopped on the won sector (seconds, as the wheel's braking takes).
            var popup = Shown<TrillionaireFactoryPopup>(view, 60000);
            Assert.Equal("7500", _app.Host.Run(() => popup._popups.FindById<BitmapTextNode>("txt_mega").Text));
            // Nothing is credited while the win popup is open; the reward follows its back-to-game
            // tap.
            Assert.Equal(0, rewarded);
            _app.Host.Run(() => popup._popupsbtn_backToGame.Tap());

            FeatureLogin.WaitUntil(() => rewarded == 7500);
            var play = Assert.Single(_server.RequestsTo("contributivebonus/play"));
            Assert.Contains("bonusName=Mega", play.Body);
            Assert.Contains("machineId=15", play.Body);
            // The state is read a second time after the play, making two state requests in total.
            FeatureLogin.WaitUntil(() => _server.RequestsTo("contributivebonus/state").Count == 2);
        }

        public void Dispose()
        {
            // The session is disposed through the host before the app stops. The folder delete
            // ignores IOException, so a failed cleanup doesn't fail the test.
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
