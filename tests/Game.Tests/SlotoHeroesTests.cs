using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.EventBusExtensions.BetInfo;
using BRITEVEX.Games.API.Games;
using BRITEVEX.Games.API.Model;
using BRITEVEX.Segmentation.API;
using EventBus;
using EventBus.Events.Data;
using EventBus.Extensions;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's SlotoHeroes (with EvteriaHeroes's half: its module, service, models and util) in the signed-in program of a
    /// player with the feature: the server's pushed messages name its machines, whose icon watermarks, bet-based chance and
    /// watermark confirms run in a machine; the lobby marks its machines; its rewards are collected.
    /// </summary>
    [Collection("App")]
    public sealed class SlotoHeroesTests : IDisposable
    {
        /// <summary>
        /// A fresh server for each test, because xUnit builds a new instance of the class for every
        /// test; canned replies and recorded requests never carry over from one test to the next.
        /// </summary>
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        /// <summary>
        /// The logged-in session's scope. The bus is resolved from it rather than from the app
        /// container, and Dispose disposes it on the host thread before the app itself.
        /// </summary>
        private readonly ILifetimeScope _session;
        /// <summary>
        /// Each bus subscription a test makes is kept here so Dispose can end it before the session
        /// goes away.
        /// </summary>
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

        /// <summary>
        /// A unique folder for each test instance (the GUID in "N" form has no hyphens); it serves
        /// as the app's content root and is deleted in Dispose.
        /// </summary>
        private readonly string _root = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "sloto-heroes-tests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Set only by the bonus-slot test; Dispose deletes the file only when this is non-null.
        /// </summary>
        private string _package;

        /// <summary>
        /// Order matters here: the content files, the canned replies and both environment variables
        /// are in place before TestApp.Start. The login comes last and is waited on synchronously,
        /// since a constructor cannot await.
        /// </summary>
        public SlotoHeroesTests()
        {
            // The widget's config (its gems currency, average bet key and format; the book's pages; the
            // pet store), in the content; the player holds 120 of the feature's gems.
            System.IO.Directory.CreateDirectory(System.IO.Path.Combine(_root, "SlotoHeroes/Widget/config/json"));
            // The format "{0} gems" here, with the balance of 120 stored below for currency 2, is
            // what later tests read back as the text "120 gems".
            System.IO.File.WriteAllText(System.IO.Path.Combine(_root, "SlotoHeroes/Widget/config/json/conf.json"), "{\"Components\":[" +
                "{\"name\":\"SlotoHeroesWidget\",\"SecondCurrencyKey\":2,\"AverageBetKey\":\"hero_avg\",\"SecondCurrencyFormat\":\"{0} gems\"}," +
                "{\"name\":\"PetBookComponent\",\"FormatType\":\"bookComponentsLikeObjs\",\"bookComponents\":[{\"name\":\"Pages\",\"MinPageCount\":1,\"MaxPageCount\":3}]}," +
                "{\"name\":\"PetStoreComponent\",\"PetStoreResourceTag\":\"heroes_store\",\"PetStoreId\":\"store-3\"}]}");
            _server.Store("ips/v2/balances", "{\"balances\":[{\"currencyId\":2,\"balance\":120}]}");
            // The book's scenes (blank), read with the content at the start.
            foreach (var scene in new[] { "PetBook/pet_book@.object", "PetBook/pet_book_info@.object" })
            {
                // Both scene paths share the PetBook folder; CreateDirectory does nothing for a
                // folder that already exists, so the second pass is harmless.
                System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(System.IO.Path.Combine(_root, scene)));
                System.IO.File.WriteAllText(System.IO.Path.Combine(_root, scene), "");
            }
            // The tutorials are on; the feature's first-time tutorial is given by the test that needs it.
            _server.Store("public/tutorials/step", "{\"tutorials\":[]}");
            // Environment variables are process-wide. The "App" collection keeps tests that set
            // them from running in parallel, and Dispose clears them.
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            // The player's segment has the gems (the second currency the widget shows).
            _session = FeatureLogin.LogIn(_app, _server, BRITEVEX.Contracts.Session.LoginMode.Standalone, new[] { GameFeature.SlotoBucks, GameFeature.FtrTutorial }, GameFeatureString.SlotoHeroes).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Resolved anew on every use from the session scope, so it is only usable while _session
        /// is alive.
        /// </summary>
        private IEventBusService Bus => _session.Resolve<IEventBusService>();

        /// <summary>
        /// The app-level games repository behind the lobby; tests fill it and query it directly.
        /// </summary>
        private IGamesRepository Games => _app.Resolve<IGamesProvider>().GamesRepository;

        /// <summary>
        /// The lobby lists machines 15 and 17 and the arena is up; the server's message of the machines the feature is on
        /// (15 and 16) is pushed again until the lobby has marked them.
        /// </summary>
        private void PushTheActiveMachines()
        {
            Games.UpdateMachinesByType(new[] { new MachineModel(new MachineDto { id = 15, name = "A" }), new MachineModel(new MachineDto { id = 17, name = "B" }) }, "lobby");
            // Starting at DateTime.MinValue makes the first poll push at once, because the elapsed
            // time is far over a second. Later polls push again at most once a second.
            var pushed = DateTime.MinValue;
            FeatureLogin.WaitUntil(() =>
            {
                // Machine 15 is both in the lobby list and in the pushed message, so its mark
                // shows the message was handled; returning here stops further pushes.
                if (Games.GetById(15).IsSlotoHeroes)
                    return true;
                if (DateTime.UtcNow - pushed > TimeSpan.FromSeconds(1))
                {
                    pushed = DateTime.UtcNow;
                    // Frame gives every push a new id. Machine 16 is in the message but not in the
                    // lobby, and 17 is in the lobby but not in the message; the lobby test relies
                    // on the second case.
                    _server.Push("messaging", Frame("slotoheroes.activemachines",
                        "{\"machines\":[15,16],\"clientConfig\":{\"watermarksIconAssetKey\":\"hero_wm\"}}"));
                }
                return false;
            });
        }

        [Fact]
        public void InAMachineOfTheFeatureItsWatermarksAreShownItsChanceFollowsTheBetAndASpinsWatermarksAreConfirmed()
        {
            // An empty reply is enough, since the test only checks that this path, ending in the
            // watermark guid and the spin guid, was requested.
            _server.Store("slotoheroes/watermarks/confirm/wm-1/spin-9", "");
            var watermarks = new BlockingCollection<string>();
            var chances = new BlockingCollection<double>();
            // Answers the app's watermark request in place of the icon-watermarks side: it records
            // the watermark key asked for and replies with an empty unit result.
            _subscriptions.Add(Bus.SubscribeRequest<Args, UnitSerializable>("BRITEVEX.IconWatermarks", "UpdateIconWatermarks",
                (asked, cts) => { watermarks.Add((string)asked.Data["WatermarkKey"]); return Task.FromResult(new UnitSerializable()); }));
            // Each probability event's value is converted to double and queued for the bet check
            // below.
            _subscriptions.Add(Bus.SubscribeDeserializableData<Args>("BRITEVEX.IconWatermarks", "UpdateWatermarksFakeReelsProbability",
                a => chances.Add(Convert.ToDouble(a.Data["fakeReelsProbavility"]))));

            // The machines come, then the bet curve of the machine started; machine 15 is ready.
            PushTheActiveMachines();
            // The curve maps a total bet of 100 to 0.2 and a bet of 500 to 0.6; the bet used below
            // falls between the two points.
            _server.Push("messaging", Frame("slotoheroes.startgame",
                "{\"probabilityDataPoints\":[{\"totalBet\":100,\"probability\":0.2},{\"totalBet\":500,\"probability\":0.6}]}"));
            // Sent after both messages. The key asserted next is the watermarksIconAssetKey from
            // the active-machines message's clientConfig.
            _app.Host.Run(() => Bus.Publish("BRITEVEX.Machines:SlotActivities", "SlotReady", 15));
            Assert.True(watermarks.TryTake(out var key, TimeSpan.FromSeconds(10)));
            Assert.Equal("hero_wm", key);

            // A bet of 300 lies half way along the curve: the fake reels show watermarks with a chance of 0.4.
            FeatureLogin.WaitUntil(() =>
            {
                // The bet is republished on every poll. Each try waits up to 300 ms for a
                // probability, and any value other than 0.4 only fails that try.
                _app.Host.Run(() => Bus.Publish("BRITEVEX.Machines:MachinesActivity", "BetInfoUpdated", new DefaultTotalBetDto(300)));
                // Worked value: 0.2 + (300 − 100) / (500 − 100) × (0.6 − 0.2) = 0.2 + 0.5 × 0.4 =
                // 0.4. The 1e-9 tolerance absorbs floating-point rounding.
                return chances.TryTake(out var chance, 300) && Math.Abs(chance - 0.4) < 1e-9;
            });

            // The spin's watermarks are confirmed at the server.
            _app.Host.Run(() => Bus.SerializeAndPublish("BRITEVEX.IconWatermarks", "ConfirmWatermarkByGuid",
                new Fields(("confirmWatermarkGuid", "wm-1"), ("clientSpinGuid", "spin-9"))));
            // Passes once the server has recorded any request to that path; the reply body is not
            // checked.
            FeatureLogin.WaitUntil(() => _server.RequestsTo("slotoheroes/watermarks/confirm/wm-1/spin-9").Any());
        }

        [Fact]
        public void TheLobbyMarksTheFeaturesMachinesOnceTheArenaIsUp()
        {
            PushTheActiveMachines();
            // Machine 17 is in the lobby but absent from the pushed machines, so it must stay
            // unmarked even after machine 15 is marked.
            Assert.False(Games.GetById(17).IsSlotoHeroes);
        }

        [Fact]
        public void ASetsRewardIsCollectedAndTheLionGameItGaveRestoresTheBooksPageOnceItCloses()
        {
            // One waiting bonus of the feature's type. Its completed set "set_red" is the key the
            // reward request below names, and its id b-2 forms the collect path.
            _server.Store("user_bonuses", "{\"bonuses\":[{\"bonusId\":\"b-2\",\"bonusType\":\"SlotoHeroes\",\"skuUnits\":[{\"skuId\":200032}]," +
                "\"bonusInfo\":{\"completedCollectionSetName\":\"set_red\"}}]}");
            _server.Store("user_bonuses/b-2/collect", "{\"bonusId\":\"b-2\",\"bonusType\":\"SlotoHeroes\",\"skuUnitResults\":[]}");
            var restored = new BlockingCollection<string>();
            // Records each page-restore event; one arrival is all the test needs.
            _subscriptions.Add(Bus.Subscribe<string>("BRITEVEX.PetBook", "BRITEVEX.PetBookRestorePageCompleteBonus", restored.Add));

            FeatureLogin.WaitUntil(() =>
            {
                // The reward request is resent on each poll. A reply that does not complete within
                // 5 s, or a collect the server has not yet recorded, means another try.
                var reply = Bus.PublishRequest<UnitSerializable>("BRITEVEX.SlotoHeroes", "ApplySlotoHeroesReward", new Fields(("RewardKey", "set_red")));
                // Task.Wait throws AggregateException when the reply task faults or is cancelled;
                // the catch turns that into a failed poll instead of a failed test.
                try { return reply.Task.Wait(TimeSpan.FromSeconds(5)) && _server.RequestsTo("user_bonuses/b-2/collect").Any(); }
                catch (AggregateException) { return false; }
            });

            // The game's close is published, with an empty field set, only after the collect is
            // confirmed.
            _app.Host.Run(() => Bus.SerializeAndPublish("BRITEVEX.SilverLion", "SilverLionTapGameClosed", new Fields()));
            Assert.True(restored.TryTake(out _, TimeSpan.FromSeconds(10)));
        }

        [Fact]
        public void TheFeaturesBookCountsItsPagesCompletionsFromTheCollectionSetItsConfigNames()
        {
            // The book's parts, with its pages' completions counted from the collection set "heroes_done".
            System.IO.File.WriteAllText(System.IO.Path.Combine(_root, "SlotoHeroes/Widget/config/json/conf.json"), "{\"Components\":[" +
                "{\"name\":\"SlotoHeroesWidget\",\"SecondCurrencyKey\":2,\"AverageBetKey\":\"hero_avg\",\"SecondCurrencyFormat\":\"{0} gems\"}," +
                "{\"name\":\"PetBookComponent\",\"FormatType\":\"bookComponentsLikeObjs\",\"bookComponents\":[" +
                "{\"name\":\"Pages\",\"MinPageCount\":1,\"MaxPageCount\":1,\"ItemsPerPageCount\":2,\"PageItemsKeyFormat\":\"pets_{0}\",\"ServerPageIds\":[\"1\"]," +
                "\"FreeSpinCountKeyFormat\":\"pet_fs_{0}\",\"DuplicateCountKeyFormat\":\"pet_dup_{0}\"}," +
                "{\"name\":\"PetBookPopupFactory\",\"PetBookResourceTag\":\"pet_book\",\"PetBookResourcePath\":\"PetBook/pet_book@.object\"," +
                "\"PetBookInfoResourcePath\":\"PetBook/pet_book_info@.object\"},{\"name\":\"PetBookChipsService\"},{\"name\":\"PetBookCollectionService\"}," +
                "{\"name\":\"PageCompleteCountFromCollections\",\"PageCompleteCountKey\":\"heroes_done\"}]}," +
                "{\"name\":\"PetStoreComponent\",\"PetStoreResourceTag\":\"heroes_store\",\"PetStoreId\":\"store-3\"}]}");
            // Canned replies for the state reads the book makes. The test inspects only what the
            // book sends, not what these replies hold.
            _server.Store("client/state", "[]");
            _server.Store("state/valuesByName", "{}");
            // The rewritten config is on disk before GiveTheWidget marks machine 15 and waits for
            // the widget's balance.
            var widget = GiveTheWidget();

            // The widget's tap opens the book, which asks for its pages' sets and the set that counts their completions.
            _app.Host.Run(() => widget._widgetBtn.Tap());
            // Body and query are joined and URL-decoded, so the set name matches whether it
            // travelled in the form body or in the query string, encoded or not.
            FeatureLogin.WaitUntil(() => _server.RequestsTo("client/state").Any(r => Uri.UnescapeDataString(r.Body + r.Query).Contains("heroes_done")));
        }

        [Fact]
        public void ASetsRewardOfTheBonusSlotIsCollectedAndStartsTheSlotTheServerOffered()
        {
            // Mirrors the lion test's bonus with its own id b-3, set "set_blue" and collect path.
            _server.Store("user_bonuses", "{\"bonuses\":[{\"bonusId\":\"b-3\",\"bonusType\":\"SlotoHeroes\",\"skuUnits\":[{\"skuId\":200007}]," +
                "\"bonusInfo\":{\"completedCollectionSetName\":\"set_blue\"}}]}");
            _server.Store("user_bonuses/b-3/collect", "{\"bonusId\":\"b-3\",\"bonusType\":\"SlotoHeroes\",\"skuUnitResults\":[]}");
            // The reward's slot, downloaded; the server's offer of it, launched (it waits for a start); asked for, the slot is
            // not free to play, so the flow ends there.
            _server.Store("mfe/13522", "{\"id\":13522,\"name\":\"Lion\",\"resourceId\":13522,\"resourceVersion\":\"1\"}");
            _server.Store("mfe-slot/mfe-status", "{\"BetValue\":0,\"SlotStatus\":\"CannotPlay\"}");
            // The app's named remote-resources directory; it may not exist yet, so it is created
            // before the package is written.
            var directory = _app.Container.ResolveNamed<Core.Storage.IDirectory>("RemoteResourcesDirectory");
            System.IO.Directory.CreateDirectory(directory.Path);
            // The empty zip is named after machine 13522 and kept in _package so Dispose removes
            // it.
            _package = System.IO.Path.Combine(directory.Path, "game13522.zip");
            System.IO.File.WriteAllText(_package, "");
            var flowsCompleted = 0;
            // Counts completions so the wait below needs exactly one. A count that has already
            // passed 1 by the time of a poll would keep the wait from passing.
            _subscriptions.Add(Bus.SubscribeSimple("MfeSlotFlow", "MfeSlotFlowCompleted", () => flowsCompleted++));
            // Built by hand rather than with Frame, so that the frame id and the payload Guid are
            // both "g-7", the guid the status request is expected to carry.
            _server.Push("messaging", "{\"id\":\"g-7\",\"type\":\"MFE\",\"payload\":{\"FeatureId\":1,\"MachineId\":13522,\"SlotStatus\":\"LAUNCHED\"," +
                "\"Guid\":\"g-7\",\"FeatureType\":\"MFE\"}}");

            FeatureLogin.WaitUntil(() =>
            {
                var reply = Bus.PublishRequest<UnitSerializable>("BRITEVEX.SlotoHeroes", "ApplySlotoHeroesReward", new Fields(("RewardKey", "set_blue")));
                try { return reply.Task.Wait(TimeSpan.FromSeconds(5)) && _server.RequestsTo("user_bonuses/b-3/collect").Any(); }
                catch (AggregateException) { return false; }
            });

            // Once collected, the offered slot's flow runs: its machine fetched, the slot asked for by the offer's guid.
            FeatureLogin.WaitUntil(() => flowsCompleted == 1, 30000);
            // Exactly one machine fetch, so the flow ran once and did not fetch again.
            Assert.Single(_server.RequestsTo("mfe/13522"));
            // Single also fails if the status was requested more than once; the one request's body
            // must carry the offer's guid.
            Assert.Contains("\"guid\":\"g-7\"", _server.RequestsTo("mfe-slot/mfe-status").Single().Body);
        }

        [Fact]
        public void AMachineOfTheFeatureGetsItsWidgetWithTheGemsBalanceWhoseTapOpensTheBook()
        {
            // The widget config's AverageBetKey "hero_avg" reads 2500 here, which the widget shows
            // as the plain text "2500".
            _server.Store("state/values", "{\"hero_avg\":2500}");
            var stores = new BlockingCollection<string>();
            var bookOpened = new BlockingCollection<bool>();
            // The pet store's init event carries the config's PetStoreId, "store-3".
            _subscriptions.Add(Bus.SubscribeDeserializableData<Args>("BRITEVEX.InGameStore", "InitInGameStore", a => stores.Add((string)a.Data["StoreId"])));
            _subscriptions.Add(Bus.SubscribeSimple("BRITEVEX.PetBook", "OpenPetBook", () => bookOpened.Add(true)));
            PushTheActiveMachines();

            // Machine 15 asks for its widgets: the feature's widget is given, and its config handed to the pet store.
            var registrator = new Registrator();
            // Published on the host thread with the lobby's root view context, asking only for the
            // SlotoHeroes widget in the MAIN flow for machine 15.
            var context = _app.Resolve<BRITEVEX.Orchestrator.Registration.IModulesOrchestrator>().RootViewContext;
            _app.Host.Run(() => Bus.Publish("Widgets", "GetWidgetContent",
                new BRITEVEX.Widgets.API.GetWidgetRequest(context, registrator, new[] { BRITEVEX.Widgets.API.WidgetType.SlotoHeroes }, BRITEVEX.Widgets.API.WidgetFlow.MAIN, 15)));
            FeatureLogin.WaitUntil(() => !registrator.Registered.IsEmpty);
            // Single fails if more than one widget was registered for the request.
            var widget = registrator.Registered.Single();
            Assert.True(stores.TryTake(out var store, TimeSpan.FromSeconds(10)));
            Assert.Equal("store-3", store);

            // Both texts are read on the host thread. "120 gems" is SecondCurrencyFormat "{0}
            // gems" filled with the balance of 120.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => widget._balance.Text) == "120 gems" && _app.Host.Run(() => widget._averageBet.Text) == "2500");
            _app.Host.Run(() => widget._widgetBtn.Tap());
            Assert.True(bookOpened.TryTake(out _, TimeSpan.FromSeconds(10)));
        }

        /// <summary>Machine 15 of the feature asks for its widgets: the feature's widget is given, its balance shown.</summary>
        private BRITEVEX.SlotoHeroes.View.SlotoHeroesWidgetView GiveTheWidget()
        {
            // Machine 15 is marked first, as the widget request below names that machine.
            PushTheActiveMachines();
            var registrator = new Registrator();
            var context = _app.Resolve<BRITEVEX.Orchestrator.Registration.IModulesOrchestrator>().RootViewContext;
            _app.Host.Run(() => Bus.Publish("Widgets", "GetWidgetContent",
                new BRITEVEX.Widgets.API.GetWidgetRequest(context, registrator, new[] { BRITEVEX.Widgets.API.WidgetType.SlotoHeroes }, BRITEVEX.Widgets.API.WidgetFlow.MAIN, 15)));
            FeatureLogin.WaitUntil(() => !registrator.Registered.IsEmpty);
            var widget = registrator.Registered.Single();
            // Waiting for the formatted balance hands callers a widget whose data has already
            // arrived before they tap or inspect it.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => widget._balance.Text) == "120 gems");
            return widget;
        }

        [Fact]
        public void WhenTheWatermarksFlyLandsWithABoxAffordableTheBuyTooltipOpensAndItsStoreButtonOpensTheBooksStore()
        {
            // Records each width the widget asks its host for; only the arrival of one is checked,
            // not its value.
            var widths = new BlockingCollection<int>();
            var storeOpened = new BlockingCollection<bool>();
            _subscriptions.Add(Bus.Subscribe<int>("Widgets", "ChangeWidgetTouchableAreaWidth", widths.Add));
            _subscriptions.Add(Bus.SubscribeSimple("BRITEVEX.PetBook", "BRITEVEX.OpenPetBookAndPetStore", () => storeOpened.Add(true)));
            var widget = GiveTheWidget();

            // The store tells a box is affordable (as its price calculator does), then the spin's watermarks land (as the
            // machine's fly component tells): the buy tooltip opens, the widget's touch area widened to take it.
            _app.Host.Run(() => Bus.SerializeAndPublish("BRITEVEX.InGameStoreTopic", "BRITEVEX.CalculatedAvailablePrice",
                new Fields(("ContainsAvailablePrice", true))));
            _app.Host.Run(() => Bus.PublishSimple("BRITEVEX.IconWatermarks", "LastFlyIconWatermarkLanded"));
            // Hidden is read on the host thread on each poll until it turns false.
            FeatureLogin.WaitUntil(() => !_app.Host.Run(() => widget._buyTooltip.Hidden));
            Assert.True(widths.TryTake(out _, TimeSpan.FromSeconds(10)));

            // The store button's tap is checked twice: the book's store opens, then the tooltip
            // hides.
            _app.Host.Run(() => widget._storeBtn.Tap());
            Assert.True(storeOpened.TryTake(out _, TimeSpan.FromSeconds(10)));
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => widget._buyTooltip.Hidden));
        }

        [Fact]
        public void APlayerOnTheFirstTimeTutorialSeesItsTooltipOnTheWidgetUntilASpinStarts()
        {
            // Replacing the constructor's empty tutorial list before GiveTheWidget puts the player
            // on step 1 of "slotoheroes_ftue" when the widget is built.
            _server.Store("public/tutorials/step", "{\"tutorials\":[{\"type\":\"slotoheroes_ftue\",\"currentStep\":" +
                "{\"position\":1,\"stepData\":{\"dataType\":\"unknown\"},\"rewards\":[]}}]}");
            var widget = GiveTheWidget();
            FeatureLogin.WaitUntil(() => !_app.Host.Run(() => widget._ftueTooltip.Hidden));

            // A spin start on the machines topic is the only event sent before the tooltip is
            // expected to hide.
            _app.Host.Run(() => Bus.PublishSimple("BRITEVEX.Machines:MachinesActivity", "SpinStarted"));
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => widget._ftueTooltip.Hidden));
        }

        [Fact]
        public void ABoxTheServerMadeInAMachineOfTheFeatureIsToldWithItsCollection()
        {
            var boxes = new BlockingCollection<string>();
            // Captures the collection name from each LootBoxCreated event.
            _subscriptions.Add(Bus.SubscribeDeserializableData<Args>("BRITEVEX.SlotoHeroes", "LootBoxCreated", a => boxes.Add((string)a.Data["Collection"])));
            PushTheActiveMachines();
            // SlotReady for machine 15 is sent before any box message, so the boxes arrive while
            // the feature's machine is the ready one.
            _app.Host.Run(() => Bus.Publish("BRITEVEX.Machines:SlotActivities", "SlotReady", 15));

            string collection = null;
            FeatureLogin.WaitUntil(() =>
            {
                // Pushed again on each poll with a fresh frame id. Each try waits up to 1000 ms,
                // and the out variable keeps the collection taken by the try that succeeds.
                _server.Push("messaging", Frame("lootbox.slotoheroes.box-created",
                    "{\"guid\":\"box-1\",\"type\":\"slotoheroes\",\"clientInfo\":{\"collection\":\"set_red\"}}"));
                return boxes.TryTake(out collection, 1000);
            });
            Assert.Equal("set_red", collection);
        }

        private sealed class Registrator : BRITEVEX.Widgets.API.IWidgetRegistrator
        {
            /// <summary>
            /// Filled from the host thread and read from the test thread, hence a concurrent queue.
            /// </summary>
            public ConcurrentQueue<BRITEVEX.SlotoHeroes.View.SlotoHeroesWidgetView> Registered { get; } = new ConcurrentQueue<BRITEVEX.SlotoHeroes.View.SlotoHeroesWidgetView>();

            public void RegisterWidget<TModel, TView>(TView view, TModel model) where TModel : BRITEVEX.Widgets.API.WidgetModelBase
                where TView : BRITEVEX.Widgets.API.WidgetViewBase<TModel>
            {
                // The model is handed to the view, with index 0, before the view is queued, so the
                // test only ever sees a bound view.
                view.SetData(model, 0);
                // The as cast gives null for a view of any other type, and Single in the tests
                // would then return that null.
                Registered.Enqueue(view as BRITEVEX.SlotoHeroes.View.SlotoHeroesWidgetView);
            }

            /// <summary>
            /// Tests never remove widgets, so this does nothing.
            /// </summary>
            public void UnregisterWidget(BRITEVEX.Widgets.API.WidgetModelBase model)
            {
            }
        }

        /// <summary>
        /// Wraps a payload in an envelope made of a new 32-digit hex id, the type, and the payload
        /// inserted as raw text, so the payload must already be valid JSON.
        /// </summary>
        private static string Frame(string type, string payload) =>
            $"{{\"id\":\"{Guid.NewGuid():N}\",\"type\":\"{type}\",\"payload\":{payload}}}";

        private sealed class Args : IFastDeserializable
        {
            /// <summary>
            /// Holds the event's data dictionary as received; handlers read values by key and cast
            /// them.
            /// </summary>
            public IDictionary<string, object> Data;

            public void Deserialize(IDictionary<string, object> data) => Data = data;
        }

        private sealed class Fields : IFastSerializable
        {
            private readonly (string Key, object Value)[] _fields;

            public Fields(params (string, object)[] fields) => _fields = fields;

            /// <summary>
            /// ToDictionary throws ArgumentException on a repeated key, so each field name may
            /// appear only once. Fields() with no arguments serializes to an empty dictionary.
            /// </summary>
            public IDictionary<string, object> Serialize() => _fields.ToDictionary(f => f.Key, f => f.Value);
        }

        public void Dispose()
        {
            // Subscriptions end first, then the session is disposed on the host thread, then the
            // app and the server. Only an IOException from deleting the temp root is ignored.
            _subscriptions.ForEach(s => s.Dispose());
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            if (_package != null)
                System.IO.File.Delete(_package);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            try { System.IO.Directory.Delete(_root, true); } catch (System.IO.IOException) { }
        }
    }
}
