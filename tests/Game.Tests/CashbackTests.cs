/*
 * Runs the cashback feature inside a started app against a local test server. Tests store canned
 * JSON answers on that server, then either publish the in-slot panel request on the event bus or
 * call the model command proxy, and poll until the panel, the expected requests or the payment
 * page call show up. Publishing, tapping and reads of panel nodes go through _app.Host.Run, so
 * they happen on the game thread. The constructor has to set the environment before the app starts
 * and log in before any bus call, and Dispose undoes these steps.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.Cashback.API;
using BRITEVEX.Cashback.API.Command;
using BRITEVEX.Cashback.API.Model;
using BRITEVEX.Cashback.CashbackInSlot.View;
using BRITEVEX.EventBusExtensions.Params.Cashback;
using BRITEVEX.Payments.API.Contracts.Command;
using BRITEVEX.Payments.API.Model;
using EventBus;
using Monosyne.Scene.V3;
using Server;
using SF.Common.View;
using BRITEVEX.Payments.API.Model.Result;
using BRITEVEX.PaymentPageFacelift.Contracts;
using System.Collections.Generic;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 038/039's cashback in the running program: a slot's request on "Cashback" shows the in-slot panel with the
    /// status the cashback server (the server stand-in) gives, the panel reads the balances again on an icon click and
    /// the status on a wager status push, its tooltip opens the payment page, and the model of one cashback is asked
    /// over the bus.
    /// </summary>
    [Collection("App")]
    public sealed class CashbackTests : IDisposable
    {
        private const string MessagingPath = "messaging";

        /// <summary>
        /// The random hex suffix gives each test instance its own content root, so the recursive
        /// delete in Dispose removes only this instance's folder.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "cashback-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public CashbackTests()
        {
            // These are set before TestApp.Start so the app starts with this content root and this
            // server's URL.
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            // The login is awaited synchronously, and its lifetime scope is the session that the
            // model proxy is resolved from and that Dispose ends.
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
            // Every test shares this balance answer, but only the icon-tap test counts requests
            // for it.
            _server.Store("users/v2/balance", "{\"balances\":{\"regular\":2500,\"payback\":700,\"goldenBonus\":0}}");
        }

        [Fact]
        public void ShowsThePanelInTheSlotWithTheStatusFromTheServer()
        {
            // expireIn is in milliseconds: 3600000 is one hour, so a few seconds after opening the
            // countdown reads 00:59:5x.
            _server.Store("users/v2/status", Status("Payback", "{\"type\":\"Payback\",\"expireIn\":3600000,\"balance\":700}"));

            var panel = OpenInSlot(42);

            _app.Host.Run(() =>
            {
                Assert.StartsWith("00:59:5", panel._timerNumTxt.TextLineRenderer.Text);
                Assert.True(panel._paybackIconContainer.IsInState("ShowPaybackDeluxe"));
                Assert.True(panel._secondLineTextSwitcher.IsInState("ShowCoinsAmount"));
            });
            Assert.Contains("userId=7", _server.RequestsTo("users/v2/status").Single().Query);
        }

        [Fact]
        public void APaybackEndingInMoreThanADayShowsAllItsHoursInTheCountdown()
        {
            // 90000000 ms is 25 hours, and the countdown keeps counting hours past 24 instead of
            // rolling them into days, so it reads 24:59:5x.
            _server.Store("users/v2/status", Status("Payback", "{\"type\":\"Payback\",\"expireIn\":90000000,\"balance\":700}"));

            var panel = OpenInSlot(42);

            _app.Host.Run(() => Assert.StartsWith("24:59:5", panel._timerNumTxt.TextLineRenderer.Text));
        }

        [Fact]
        public void ThePaybackCountdownRunsOutAndTheStatusIsReadAgainAtItsEnd()
        {
            // 1500 ms runs out within two one-second ticks, so the second status request comes
            // soon after the panel opens.
            _server.Store("users/v2/status", Status("Payback", "{\"type\":\"Payback\",\"expireIn\":1500,\"balance\":700}"));

            OpenInSlot(42);

            // The countdown ticks every second; once it has run out the panel asks for the status again.
            FeatureLogin.WaitUntil(() => _server.RequestsTo("users/v2/status").Count >= 2);
        }

        [Fact]
        public void AFailedStatusShowsNoPanel()
        {
            // Nothing stored: the stand-in answers 404, which the conveyor does not retry (no call outlives the test).
            Publish(42);

            // Waiting for the first request shows that the publish reached the cashback code, and
            // the 300 ms idle gives any panel creation time to finish before the test asserts that
            // no panel exists.
            FeatureLogin.WaitUntil(() => _server.RequestsTo("users/v2/status").Count > 0);
            _app.Host.Idle(300);
            Assert.Null(_app.Host.Run(FindPanel));
        }

        [Fact]
        public void ReadsTheBalancesAgainWhenThePlayerTapsTheIcon()
        {
            _server.Store("users/v2/status", Status("RegularCashback", "{\"type\":\"RegularCashback\",\"regularType\":\"PrasInClub\",\"balance\":1500}"));
            var panel = OpenInSlot(42);
            _app.Host.Run(() => Assert.True(panel._cashbackIconContainer.IsInState("ShowRegularCashback")));

            // Tap runs on the game thread like a player's touch, and both the balance request and
            // the tooltip state follow from it.
            _app.Host.Run(() => panel._cashbackBtn.Tap());

            FeatureLogin.WaitUntil(() => _server.RequestsTo("users/v2/balance").Count == 1);
            _app.Host.Run(() => Assert.True(panel._cashbackTooltip.IsInState("ShowTooltip")));
        }

        [Fact]
        public void ReadsTheStatusAgainOnlyWhenAWagerIncomeOrLossStatusChanges()
        {
            _server.Store("users/v2/status", Status("RegularCashback", "{\"type\":\"RegularCashback\",\"balance\":1500}"));
            OpenInSlot(42);

            _server.Push(MessagingPath, Frame("s1", "cashback.status.updated", "{\"type\":\"Payback\"}"));
            _server.Push(MessagingPath, Frame("s2", "cashback.status.updated", "{\"type\":\"Wager\"}"));

            // Opening the panel makes one status read; of the two pushes only the Wager one adds a
            // read, which brings the count to two, and the idle after it checks that no third read
            // arrives.
            FeatureLogin.WaitUntil(() => _server.RequestsTo("users/v2/status").Count == 2);
            _app.Host.Idle(200);
            Assert.Equal(2, _server.RequestsTo("users/v2/status").Count);
        }

        [Fact]
        public void ItsTooltipOpensThePaymentPage()
        {
            _server.Store("users/v2/status", Status("UncompletedWagerIcon", "{\"type\":\"Wager\",\"balance\":100}"));
            var panel = OpenInSlot(42);

            var opened = new List<SlotoStoreParameters>();
            // The payment page is replaced by a handler that records its parameters and returns an
            // empty result at once; the lock guards the list because the handler and the polling
            // predicate may run on different threads.
            using (_app.Resolve<IEventBusService>().SubscribeRequest<SlotoStoreParameters, PaymentPageResult>("BRITEVEX.SlotoStore", "OpenSlotoStore",
                       (parameters, cts) => { lock (opened) opened.Add(parameters); return Task.FromResult(new PaymentPageResult()); }))
            {
                _app.Host.Run(() => panel._cashbackTooltipBtn.Tap());
                FeatureLogin.WaitUntil(() => { lock (opened) return opened.Count == 1; });
            }
            Assert.Equal((int)TransactionSourceType.CashbackIcon, opened[0].TransactionSourceTypeValue);
        }

        [Fact]
        public async Task AnswersTheModelOfOneCashbackOverTheBus()
        {
            // One answer holds two statuses, and the model command returns the one whose type is
            // asked.
            _server.Store("users/v2/status", Status("RegularCashbackWithPayback",
                "{\"type\":\"RegularCashback\",\"balance\":1500,\"machines\":[42]}",
                "{\"type\":\"Payback\",\"balance\":700,\"expireIn\":5000}"));
            var proxy = _session.Resolve<GetCashbackModelCommandProxy>();

            var payback = await proxy.Execute(CashbackTopic.Topic, CashbackEvent.GetCashbackModelCommand,
                new GetCashbackModelCommandParameters { Type = CashbackType.Payback });
            var goldenBonus = await proxy.Execute(CashbackTopic.Topic, CashbackEvent.GetCashbackModelCommand,
                new GetCashbackModelCommandParameters { Type = CashbackType.GoldenBonus });

            Assert.Equal(700, payback.Balance);
            Assert.Equal(5000, payback.ExpireIn);
            // A type missing from the status gives back the shared Empty instance, which is why
            // the test checks identity with Assert.Same rather than equality.
            Assert.Same(CashbackStatusItemModel.Empty, goldenBonus);
        }

        private CashbackInSlotPanel OpenInSlot(int gameId)
        {
            Publish(gameId);
            CashbackInSlotPanel panel = null;
            // Assigning inside the predicate keeps the last panel found, so the non-null panel
            // that ends the wait is the one returned.
            FeatureLogin.WaitUntil(() => (panel = _app.Host.Run(FindPanel)) != null);
            return panel;
        }

        private void Publish(int gameId) => _app.Host.Run(() =>
        {
            // The machine's view context travels in CashbackPanelData, and FindPanel looks for the
            // panel in that same view.
            var slot = _app.Resolve<IObservableMachineViewContext>().ViewContext;
            _app.Resolve<IEventBusService>().Publish(CashbackTopic.Topic, CashbackEvent.GetCashbackInSlotController, new CashbackPanelData(slot, gameId));
        });

        private CashbackInSlotPanel FindPanel() =>
            _app.Resolve<IObservableMachineViewContext>().ViewContext.View.FindByType<CashbackInSlotPanel>().FirstOrDefault();

        /// <summary>
        /// For example, Status("Payback", x) gives {"panelType":"Payback","statuses":[x]}, and
        /// several statuses are joined with commas.
        /// </summary>
        private static string Status(string panelType, params string[] statuses) =>
            $"{{\"panelType\":\"{panelType}\",\"statuses\":[{string.Join(",", statuses)}]}}";

        /// <summary>
        /// The payload is inserted without quotes, so it has to be a JSON value itself.
        /// </summary>
        private static string Frame(string id, string type, string payload) =>
            $"{{\"id\":\"{id}\",\"type\":\"{type}\",\"payload\":{payload}}}";

        public void Dispose()
        {
            // The session ends on the game thread, as in the program, so no feature work is cut off half way.
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            // An IOException, such as a file still held open, leaves the folder in place instead
            // of failing teardown.
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
