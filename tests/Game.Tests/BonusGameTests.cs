using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Autofac;
using BonusGame.Api.Model.Dto;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.BonusGame.Common.Popups;
using BRITEVEX.BonusGame.Controller.Popups;
using BRITEVEX.SlotEventDispatcher.EventData;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.EventBusExtensions.Dto;
using BRITEVEX.Recovery.Api.EventBusParams;
using DynamicConfig;
using EventBus;
using EventBus.Extensions;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using ReelsEngine.BaseGame;
using Server;
using SF.Common.Model;
using SF.Common.View.Communication;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's bonus game host in the signed-in program: gifted bonus games (a daily treat's) queued and started one at a
    /// time, each when the one before has ended, by asking the bonus game service for the type's open games; a gifted
    /// game's prize credited to the balance.
    /// </summary>
    [Collection("App")]
    public sealed class BonusGameTests : IDisposable
    {
        /// <summary>
        /// A GUID in "N" form makes the folder name unique to each test instance; it becomes the
        /// content root and is deleted in Dispose.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "bonusgame-tests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// A fresh server for each instance, so answers stored by one test are never seen by
        /// another.
        /// </summary>
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;
        /// <summary>
        /// Each entry is "start guid type mode" or "none type", appended by the bus handlers; the
        /// tests compare the whole list, so its order is part of what they check.
        /// </summary>
        private readonly List<string> _events = new List<string>();
        /// <summary>
        /// Stays 0 until the recovery publishes its recoverable types, then becomes 1; it is set
        /// with Interlocked on whatever thread the bus calls the handler and read with
        /// Volatile.Read by the tests.
        /// </summary>
        private int _recovered;
        /// <summary>
        /// These are disposed first in Dispose, so no handler runs while the session and app shut
        /// down.
        /// </summary>
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

        public BonusGameTests()
        {
            // These variables are process-wide; tests in the same xUnit collection run one at a
            // time, so they don't clash, and Dispose sets them back to null.
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            // Heard before the session's controllers hear them, so the events are listed in the order they happen.
            var bus = _app.Resolve<IEventBusService>();
            _subscriptions.Add(bus.Subscribe<BonusGameData>("BRITEVEX.BonusGame", "StartBonusGame", d => _events.Add($"start {d.Guid} {d.Type} {d.LaunchMode}")));
            _subscriptions.Add(bus.Subscribe<BonusGameData>("BRITEVEX.BonusGame", "NoBonusGameStarted", d => _events.Add("none " + d.Type)));
            // The lobby's arena, once ready, has the recovery's unfinished games asked for; their answer starts a queued game.
            _subscriptions.Add(bus.Subscribe<RecoverableTypesParams>("BRITEVEX.Recovery", "PublishRecoverableTypes", d => Interlocked.Exchange(ref _recovered, 1)));
            // The async login is blocked on, so the constructor returns only with a session scope;
            // GetResult rethrows the login's own exception rather than an AggregateException.
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
        }

        [Fact]
        public void GiftedGamesStartOneAtATimeAndAGiftedPrizeIsCredited()
        {
            // Empty game lists for both types, so each start finds nothing open and ends at once
            // with "none".
            _server.Store("bonusgame/games/Macau_mfe", "{\"games\":[]}");
            _server.Store("bonusgame/games/LondonBonus", "{\"games\":[]}");
            var bus = _session.Resolve<IEventBusService>();
            // Gifts are sent only after the recovery has answered, because that answer is what
            // lets a queued game start.
            FeatureLogin.WaitUntil(() => Volatile.Read(ref _recovered) == 1);
            _app.Host.Run(() =>
            {
                // The view context is published under the top panel's name before the gift, in the
                // same Host.Run, so both reach the bus in that order.
                bus.Publish("BRITEVEX.Arena:TopPanel", "TopPanelViewContextUpdated", _app.Resolve<IObservableViewContext>().ViewContext);
                // One event carries both daily treats; each Result's gameUid and gameType reappear
                // as the start's guid and type, with launch mode SkuBonus.
                bus.Publish("BRITEVEX.Arena:GiftUserBonuses", "UserBonusCollected", new[]
                {
                    new BonusCollectedItemParams { SkuId = (int)SkuId.DailyTreat, Result = "{\"gameUid\":\"g-1\",\"gameType\":\"Macau_mfe\"}" },
                    new BonusCollectedItemParams { SkuId = (int)SkuId.DailyTreat, Result = "{\"gameUid\":\"g-2\",\"gameType\":\"LondonBonus\"}" }
                });
            });
            // Four events: two starts, each followed by its "none".
            FeatureLogin.WaitUntil(() => _events.Count == 4);

            // The service has neither game open, so each ends at once and the next starts after it.
            Assert.Equal(new[] { "start g-1 Macau_mfe SkuBonus", "none Macau_mfe", "start g-2 LondonBonus SkuBonus", "none LondonBonus" }, _events);

            // The same balance object is read before and after, so the two values can be compared
            // directly.
            var balance = _session.Resolve<IBalanceProvider>().Balance;
            var before = balance.RealBalance;
            // A SkuBonus game's prize of 500 is credited, while the Slot game's 70 below is not,
            // so the balance ends at before + 500.
            _app.Host.Run(() => bus.Publish<object>("BRITEVEX.BonusGame", "BonusGameFinishedWithPrize",
                new BonusGameWinDataDto(new BonusGameData("g-1", 0, "Macau_mfe", BonusLaunchModes.SkuBonus), 500)));
            _app.Host.Run(() => bus.Publish<object>("BRITEVEX.BonusGame", "BonusGameFinishedWithPrize",
                new BonusGameWinDataDto(new BonusGameData("s-1", 0, "Macau", BonusLaunchModes.Slot), 70)));
            // This check runs right after the publishes with no wait, so it requires the credit to
            // be made within the publish on the host thread.
            Assert.Equal(before + 500, balance.RealBalance);
        }

        /// <summary>A game gifted while the one gifted before is still starting waits for that one to end.</summary>
        [Fact]
        public void AGameGiftedWhileAnotherIsStartingStartsOnlyOnceThatOneHasEnded()
        {
            // The setup matches the first test, except that the two gifts arrive in separate
            // events.
            _server.Store("bonusgame/games/Macau_mfe", "{\"games\":[]}");
            _server.Store("bonusgame/games/LondonBonus", "{\"games\":[]}");
            var bus = _session.Resolve<IEventBusService>();
            FeatureLogin.WaitUntil(() => Volatile.Read(ref _recovered) == 1);
            _app.Host.Run(() =>
            {
                bus.Publish("BRITEVEX.Arena:TopPanel", "TopPanelViewContextUpdated", _app.Resolve<IObservableViewContext>().ViewContext);
                bus.Publish("BRITEVEX.Arena:GiftUserBonuses", "UserBonusCollected", new[]
                    { new BonusCollectedItemParams { SkuId = (int)SkuId.DailyTreat, Result = "{\"gameUid\":\"g-1\",\"gameType\":\"Macau_mfe\"}" } });
                // This second gift is published before the first game has had its answer, so it
                // must be queued behind that game.
                bus.Publish("BRITEVEX.Arena:GiftUserBonuses", "UserBonusCollected", new[]
                    { new BonusCollectedItemParams { SkuId = (int)SkuId.DailyTreat, Result = "{\"gameUid\":\"g-2\",\"gameType\":\"LondonBonus\"}" } });
            });
            FeatureLogin.WaitUntil(() => _events.Count == 4);

            // The order is the same as when both are gifted together: the second start comes only
            // after the first "none".
            Assert.Equal(new[] { "start g-1 Macau_mfe SkuBonus", "none Macau_mfe", "start g-2 LondonBonus SkuBonus", "none LondonBonus" }, _events);
        }

        /// <summary>Of the bonuses collected together, only the daily treat's game is started; the others are not bonus games.</summary>
        [Fact]
        public void OnlyTheDailyTreatOfTheBonusesCollectedTogetherIsStartedAsABonusGame()
        {
            // Only the daily treat's type has an answer stored, since no other game is expected to
            // be asked for.
            _server.Store("bonusgame/games/Macau_mfe", "{\"games\":[]}");
            var bus = _session.Resolve<IEventBusService>();
            FeatureLogin.WaitUntil(() => Volatile.Read(ref _recovered) == 1);
            _app.Host.Run(() =>
            {
                bus.Publish("BRITEVEX.Arena:TopPanel", "TopPanelViewContextUpdated", _app.Resolve<IObservableViewContext>().ViewContext);
                // The item with SkuId 7 is not a daily treat, so it must add no event.
                bus.Publish("BRITEVEX.Arena:GiftUserBonuses", "UserBonusCollected", new[]
                {
                    new BonusCollectedItemParams { SkuId = (int)SkuId.DailyTreat, Result = "{\"gameUid\":\"g-1\",\"gameType\":\"Macau_mfe\"}" },
                    new BonusCollectedItemParams { SkuId = 7, Result = "other" }
                });
            });
            // Waits for two events: the daily treat's start and its "none".
            FeatureLogin.WaitUntil(() => _events.Count == 2);

            // The list is copied inside Host.Run before it is compared.
            Assert.Equal(new[] { "start g-1 Macau_mfe SkuBonus", "none Macau_mfe" }, _app.Host.Run(() => _events.ToList()));
        }

        [Fact]
        public void AnUnfinishedBonusGameTheRecoveryListsIsStarted()
        {
            _app.Resolve<DynamicConfigStore>().Set("stage_data:recovery_service_path", _server.BaseUrl + "recovery/");
            // Two types are listed, but only Macau_mfe leads to a bonus game start; SicBo adds no
            // event.
            _server.Store("recovery/recoverableTypes", "{\"types\":[\"SicBo\",\"Macau_mfe\"]}");
            _server.Store("bonusgame/games/Macau_mfe", "{\"games\":[]}");
            var bus = _session.Resolve<IEventBusService>();
            FeatureLogin.WaitUntil(() => Volatile.Read(ref _recovered) == 1);

            // A feature asks for the recovery (as the lobby's features do); the unfinished bonus game is started, the other type left.
            _app.Host.Run(() =>
            {
                bus.Publish("BRITEVEX.Arena:TopPanel", "TopPanelViewContextUpdated", _app.Resolve<IObservableViewContext>().ViewContext);
                // PublishSimple sends the request with no payload.
                bus.PublishSimple("BRITEVEX.Recovery", "RequestRecoveryFeaturesUpdate");
            });
            FeatureLogin.WaitUntil(() => _events.Count == 2);

            // A start made from recovery has an empty guid, hence the two spaces between "start"
            // and the type.
            Assert.Equal(new[] { "start  Macau_mfe SkuBonus", "none Macau_mfe" }, _events);
        }

        [Fact]
        public void ASlotsBonusGameAskedForWithNoSlotReadyCannotStart()
        {
            var bus = _session.Resolve<IEventBusService>();
            // Set by the handler and read inside Host.Run by the wait below.
            BonusGameData cannot = null;
            // Subscribed on the host thread and listed so that Dispose releases it.
            _subscriptions.Add(_app.Host.Run(() => bus.Subscribe<BonusGameData>("BRITEVEX.BonusGame", "BonusGameCannotStart", d => cannot = d)));

            // The player is in the lobby: no slot has told it is ready, so the slot's holder is not there.
            _app.Host.Run(() => bus.Publish("BRITEVEX.BonusGame", "StartBonusGameByGuid", new BonusGameData("s-2", 0, "Macau", BonusLaunchModes.Slot)));

            // Polls until the cannot-start event arrives, then checks that it carries the
            // requested guid.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => cannot) != null);
            Assert.Equal("s-2", cannot.Guid);
        }

        [Fact]
        public void AGameWhoseServiceFailsAsksThePlayerToContactSupportAndIsToldUnavailable()
        {
            // The games-list request for this type gets a 500 answer, which the host treats as the
            // service failing.
            _server.Enqueue("bonusgame/games/LondonBonus", 500);
            var bus = _session.Resolve<IEventBusService>();
            BonusGameData unavailable = null;
            _subscriptions.Add(_app.Host.Run(() => bus.Subscribe<BonusGameData>("BRITEVEX.BonusGame", "BonusGameServiceUnavailable", d => unavailable = d)));

            // The start has a null guid and SkuBonus mode; the failure is reported with the type
            // alone.
            _app.Host.Run(() => bus.Publish("BRITEVEX.BonusGame", "StartBonusGame", new BonusGameData(null, 0, "LondonBonus", BonusLaunchModes.SkuBonus)));

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => unavailable) != null);
            Assert.Equal("LondonBonus", unavailable.Type);
            // Exactly one service popup request is made, the one asking the player to contact
            // support.
            Assert.Single(_app.Resolve<BRITEVEX.ServicePopups.ServicePopupsStandIn>().Requests);
        }

        [Fact]
        public void AGamesHelpPageAskedForByTheGameIsShownAndReleasesTheGameWhenClosed()
        {
            var bus = _session.Resolve<IEventBusService>();
            // The popup holds this WaitAction; Skip stays false while the popup is open and
            // becomes true once it is closed.
            var wait = new WaitAction();
            _app.Host.Run(() => bus.Publish("BRITEVEX.BonusGame", "ShowBonusGamePopup",
                new WaitActionAndData(new BonusGamePopupInfo("help_page", "Macau"), wait)));
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => Lobby().FindByType<RulesInfoPopup>().Any()));
            Assert.False(wait.Skip);

            // Closing through btn_close is what releases the wait and removes the popup.
            _app.Host.Run(() => Lobby().FindByType<RulesInfoPopup>().Single().BfSearch<ButtonNode>("btn_close").Tap());
            FeatureLogin.WaitUntil(() => wait.Skip);
            Assert.Empty(_app.Host.Run(() => Lobby().FindByType<RulesInfoPopup>().ToList()));
        }

        /// <summary>
        /// Resolved on each call, so it returns the view that is current at that moment.
        /// </summary>
        private ContainerNode Lobby() => _app.Resolve<IObservableViewContext>().ViewContext.View;

        public void Dispose()
        {
            _subscriptions.ForEach(s => s.Dispose());
            // The session scope is disposed on the host thread, before the app it belongs to.
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            // Nothing in this class creates the folder; a missing folder throws
            // DirectoryNotFoundException, an IOException, so it is swallowed like a folder that is
            // still locked.
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
