/*
 * Runs the in-game stores inside a started app against a local test server, driving them only
 * through the event bus and their popups. Each test first stores the server's answers, signs in
 * and pushes a currency balance, then opens a store by publishing an init request and, where
 * needed, asks it to show. Taps and bus publishes go through the host's Run so they happen on the
 * game thread, and WaitUntil polling covers the asynchronous steps in between. Assertions read the
 * requests the server recorded, such as purchase bodies, and the events the store published back
 * on the bus.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.SecondCurrency.API;
using BRITEVEX.Segmentation.API;
using EventBus;
using EventBus.Events.Data;
using EventBus.Extensions;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 057's in-game stores in the started program: once the player has signed in, a store opened over the bus loads
    /// its page of offers from the payment page service of the server stand-in and answers whether anything in it
    /// is affordable with the player's balance of its currency.
    /// </summary>
    [Collection("App")]
    public sealed class InGameStoreTests : IDisposable
    {
        /// <summary>
        /// Payment page the pet store loads its offers from; tests store an answer under this path
        /// before opening that store.
        /// </summary>
        private const string PetPage = "payment_pages/Pets_Shop_Happy_Paws";

        /// <summary>
        /// A unique temporary content root per test instance, handed to the app and deleted with
        /// everything under it in Dispose.
        /// </summary>
        private readonly string _root = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "in-game-store-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;

        public InGameStoreTests()
        {
            // Both variables are set before the app starts so the app reads them; the App
            // collection keeps tests that share these process-wide variables from running at the
            // same time.
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
        }

        public void Dispose()
        {
            // The app is disposed before the server it talks to; then both variables are cleared
            // and the temporary content root is removed.
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            System.IO.Directory.Delete(_root, true);
        }

        /// <summary>A page of three boxes (the pet store's three, at places 1 to 3), each an option priced in the currency.</summary>
        private static string Page(CurrencyId currency, params double[] costs) =>
            "{\"cardHolders\":[" + string.Join(",", costs.Select((cost, i) =>
                "{\"positionId\":" + (i + 1) + ",\"cards\":[{\"options\":[{\"pageAttributeId\":" + (101 + i) + ",\"paymentPageId\":7,\"cost\":" + cost +
                ",\"currencyId\":" + (int)currency + "}]}]}")) + "]}";

        private async Task<ILifetimeScope> LogInWithGreenGems(double balance)
        {
            // Signs in standalone with only the listed feature enabled; the returned scope is the
            // signed-in session, which each caller disposes through a using block.
            var session = await FeatureLogin.LogIn(_app, _server, LoginMode.Standalone, new[] { GameFeature.SlotoBucks });
            var balances = session.Resolve<ISecondCurrencyBalanceService>();
            // The store's own currency reaches the balance as the server pushes it.
            _server.Push("messaging", "{\"id\":\"m1\",\"type\":\"ips.balance.update\",\"payload\":{\"delta\":0,\"newBalance\":" + balance +
                ",\"timestamp\":1000,\"currencyId\":" + (int)CurrencyId.GreenGems + ",\"eventType\":\"PURCHASE\"}}");
            // Waits until the balance service shows exactly the pushed amount, so a store opened
            // next sees it; this push uses timestamp 1000, and the later PushBalance calls use
            // larger ones.
            FeatureLogin.WaitUntil(() => balances.GetCurrencyBalance(CurrencyId.GreenGems) == balance);
            return session;
        }

        /// <summary>
        /// Publishes the init request on the host's thread with the store id doubling as the assets
        /// tag; each test stores the payment page for the store id it opens.
        /// </summary>
        private void OpenStore(string storeId) =>
            _app.Host.Run(() => _app.Resolve<IEventBusService>().SerializeAndPublish("BRITEVEX.InGameStoreTopic", "BRITEVEX.InitInGameStore",
                new InitRequest { StoreId = storeId, AssetsTag = storeId }));

        /// <summary>Asks "is anything affordable?" until the opened store answers.</summary>
        private AvailablePriceReply AskAffordable()
        {
            // Reset to null inside the loop on a missing subscriber, so only a real reply ends the
            // wait.
            AvailablePriceReply reply = null;
            FeatureLogin.WaitUntil(() =>
            {
                try
                {
                    // Blocks on the request's task inside the poll. Until the opened store has
                    // subscribed to CheckAvailablePrice, the bus throws because nobody is
                    // listening, and the poll simply tries again.
                    reply = _app.Resolve<IEventBusService>()
                        .PublishRequest<AvailablePriceReply>("BRITEVEX.InGameStoreTopic", "BRITEVEX.CheckAvailablePrice").Task.GetAwaiter().GetResult();
                }
                catch (EventBus.Request.Exceptions.EventBusNoSubscribersException)
                {
                    reply = null;
                }
                return reply != null;
            });
            return reply;
        }

        [Fact]
        public async Task An_opened_store_answers_whether_its_cheapest_offer_is_affordable()
        {
            // Page builds card holders at positions 1 to 3 with attributes 101 to 103, here
            // costing 30, 80 and 0 in green gems; with a balance of 50, the 30 option is within
            // reach, so both flags are expected to be true.
            _server.Store(PetPage, Page(CurrencyId.GreenGems, 30, 80, 0));

            using (await LogInWithGreenGems(50))
            {
                OpenStore("PetStore");

                var reply = AskAffordable();

                Assert.True(reply.ContainsAvailablePrice);
                Assert.True(reply.ContainsAvailableOfferByCurrency);
                // The store loaded its page with a GET to the stored path.
                Assert.Contains(_server.RequestsTo(PetPage), r => r.Method == "GET");
            }
        }

        [Fact]
        public async Task A_box_bought_in_the_shown_pet_store_with_gems_is_opened_and_the_store_tells_it_closed()
        {
            // Gem-priced boxes at 30, 80 and 120 with a gem balance of 150 from the balances
            // endpoint, so the first box (attribute 101, cost 30) can be bought.
            _server.Store(PetPage, Page(CurrencyId.Gems, 30, 80, 120));
            _server.Store("ips/v2/balances", "{\"balances\":[{\"currencyId\":" + (int)CurrencyId.Gems + ",\"balance\":150}]}");
            // An empty offer page here; the next test stores a real offer under the same path and
            // takes it.
            _server.Store("payment_pages/Pets_Shop_Gems_Offer", "{\"cardHolders\":[]}");
            _server.Store("second_currency/buy", "{\"result\":\"Success\"}");
            // The opened box yields one new piece; the open endpoint is expected to get exactly
            // one POST for box g-1.
            _server.Store("box/g-1/open", "{\"contents\":[{\"id\":3,\"collectionSetName\":\"pets_1\",\"isNew\":true}],\"additionalInfo\":{\"completedSets\":[]}}");

            using (await LogInWithGreenGems(50))
            {
                var bus = _app.Resolve<IEventBusService>();
                // Counters written from bus handlers and read in the WaitUntil polls below.
                var opened = 0;
                var closed = new List<bool>();
                // The pet book (125, not in the build) answers the store's questions about its pages.
                using (bus.SubscribeRequest<UnitSerializable, PetBookPages>("BRITEVEX.PetBook", "GetAvailablePageServerIds",
                           (_, token) => Task.FromResult(new PetBookPages { Available = new[] { "1" }, All = new[] { "1", "2" } })))
                using (bus.SubscribeRequest<UnitSerializable, PetBookDuplicates>("BRITEVEX.PetBook", "GetDuplicates",
                           (_, token) => Task.FromResult(new PetBookDuplicates())))
                using (bus.SubscribeSimple("BRITEVEX.InGameStoreTopic", "LootBoxOpened", () => opened++))
                using (bus.Subscribe<bool>("BRITEVEX.InGameStoreTopic", "BRITEVEX.InGameStoreClosed", closed.Add))
                {
                    OpenStore("PetStore");
                    // The affordable answer shows the store has finished opening before the box
                    // lookup is awaited.
                    AskAffordable();
                    // The store looked for a box left unopened by an earlier purchase: there is none.
                    FeatureLogin.WaitUntil(() => _server.RequestsTo("feature/happyPaws/box/all").Any());
                    // The box list is stored only after the first lookup, so that lookup finds
                    // nothing, while the box opened after the purchase is g-1.
                    _server.Store("feature/happyPaws/box/all", "[{\"guid\":\"g-1\",\"type\":\"happy_paws_box_bunny\"}]");

                    // Showing is a separate publish from init; the popup is then looked up in the
                    // observable view context until it appears.
                    _app.Host.Run(() => bus.SerializeAndPublish("BRITEVEX.InGameStore", "ShowInGameStoreDirectly", new UnitSerializable()));
                    var popup = WaitForView<BRITEVEX.InGameStore.View.PetStore.PetStorePopup>();
                    TapBoxUntilBought(popup, "item_0");

                    FeatureLogin.WaitUntil(() => opened == 1);
                    // The buy body is URL-decoded before matching; it should name the first box's
                    // attribute 101, its cost written as 30.0, and the gem currency id.
                    var buy = Uri.UnescapeDataString(Assert.Single(_server.RequestsTo("second_currency/buy")).Body);
                    Assert.Contains("page_attribute_id=101", buy);
                    Assert.Contains("cost=30.0", buy);
                    Assert.Contains("currency_id=" + (int)CurrencyId.Gems, buy);
                    Assert.Equal("POST", Assert.Single(_server.RequestsTo("box/g-1/open")).Method);

                    // Pressing back closes the store, which publishes InGameStoreClosed; after a
                    // purchase the last value is expected to be true, whereas the no-offers test
                    // expects false.
                    _app.Host.Run(() => popup.BackButton());
                    FeatureLogin.WaitUntil(() => closed.Count > 0);
                    Assert.True(closed.Last());
                }
            }
        }

        [Fact]
        public async Task The_gems_offer_after_a_bought_box_is_paid_with_gems_when_the_player_takes_it()
        {
            _server.Store(PetPage, Page(CurrencyId.Gems, 30, 80, 120));
            _server.Store("ips/v2/balances", "{\"balances\":[{\"currencyId\":" + (int)CurrencyId.Gems + ",\"balance\":150}]}");
            // The offer's gem option stands at the place of the real-money kind (1).
            _server.Store("payment_pages/Pets_Shop_Gems_Offer", "{\"cardHolders\":[{\"positionId\":1,\"cards\":[{\"options\":" +
                "[{\"pageAttributeId\":500,\"paymentPageId\":8,\"cost\":20,\"currencyId\":" + (int)CurrencyId.Gems + "}]}]}]}");
            // One successful buy answer serves both purchases in this test: the box and then the
            // offer.
            _server.Store("second_currency/buy", "{\"result\":\"Success\"}");
            _server.Store("box/g-1/open", "{\"contents\":[{\"id\":3,\"collectionSetName\":\"pets_1\",\"isNew\":true}],\"additionalInfo\":{\"completedSets\":[]}}");

            using (await LogInWithGreenGems(50))
            {
                var bus = _app.Resolve<IEventBusService>();
                var opened = 0;
                using (bus.SubscribeRequest<UnitSerializable, PetBookPages>("BRITEVEX.PetBook", "GetAvailablePageServerIds",
                           (_, token) => Task.FromResult(new PetBookPages { Available = new[] { "1" }, All = new[] { "1", "2" } })))
                using (bus.SubscribeRequest<UnitSerializable, PetBookDuplicates>("BRITEVEX.PetBook", "GetDuplicates",
                           (_, token) => Task.FromResult(new PetBookDuplicates())))
                using (bus.SubscribeSimple("BRITEVEX.InGameStoreTopic", "LootBoxOpened", () => opened++))
                {
                    OpenStore("PetStore");
                    AskAffordable();
                    // As in the previous test, the box list stays empty until the store's first
                    // lookup and then lists g-1.
                    FeatureLogin.WaitUntil(() => _server.RequestsTo("feature/happyPaws/box/all").Any());
                    _server.Store("feature/happyPaws/box/all", "[{\"guid\":\"g-1\",\"type\":\"happy_paws_box_bunny\"}]");

                    _app.Host.Run(() => bus.SerializeAndPublish("BRITEVEX.InGameStore", "ShowInGameStoreDirectly", new UnitSerializable()));
                    var popup = WaitForView<BRITEVEX.InGameStore.View.PetStore.PetStorePopup>();
                    TapBoxUntilBought(popup, "item_0");

                    // The offer hides the store's close button while it asks.
                    var close = _app.Host.Run(() => FeatureLogin.Find<Monosyne.Scene.V3.Widgets.ButtonNode>(popup, "closed_btn"));
                    // The close button is found once and its visibility is read on the host thread
                    // each poll; the yes button is tapped only after the close button hides.
                    FeatureLogin.WaitUntil(() => !_app.Host.Run(() => close.Visible));
                    _app.Host.Run(() => FeatureLogin.Find<Monosyne.Scene.V3.Widgets.ButtonNode>(popup, "btn_yes").Tap());

                    FeatureLogin.WaitUntil(() => opened == 1);
                    var buys = _server.RequestsTo("second_currency/buy").Select(r => Uri.UnescapeDataString(r.Body)).ToList();
                    // Two purchases are expected: the first box, then the offer at attribute 500
                    // and cost 20, tagged with the offer's source.
                    Assert.Equal(2, buys.Count);
                    Assert.Contains("page_attribute_id=500", buys[1]);
                    Assert.Contains("cost=20.0", buys[1]);
                    Assert.Contains("source=PetStoreGemsOffer", buys[1]);
                }
            }
        }

        [Fact]
        public async Task A_box_left_unopened_in_the_puzzle_store_is_opened_with_the_wild_piece_the_pet_book_gives_after_the_gems_offer()
        {
            // Puzzle-fragment prices on the puzzle store's page, with the gem pack offer at
            // attribute 600 stored under its own page.
            _server.Store("payment_pages/PuzzleStore", Page(CurrencyId.PuzzleFragment, 30, 80, 120));
            _server.Store("ips/v2/balances", "{\"balances\":[{\"currencyId\":" + (int)CurrencyId.Gems + ",\"balance\":150}]}");
            _server.Store("payment_pages/PackSpecialOffer", "{\"cardHolders\":[{\"positionId\":1,\"cards\":[{\"options\":" +
                "[{\"pageAttributeId\":600,\"paymentPageId\":9,\"cost\":20,\"currencyId\":" + (int)CurrencyId.Gems + "}]}]}]}");
            _server.Store("second_currency/buy", "{\"result\":\"Success\"}");
            // A box bought earlier and never opened, which the store resumes when it is shown.
            _server.Store("feature/cubs_and_joeys/box/all", "[{\"guid\":\"g-7\",\"type\":\"cubs_and_joeys_box_panda\"}]");
            _server.Store("box/g-7/open", "{\"contents\":[{\"id\":3,\"collectionSetName\":\"cubs_1\",\"isNew\":true}],\"additionalInfo\":{\"completedSets\":[]}}");

            using (await LogInWithGreenGems(50))
            {
                var bus = _app.Resolve<IEventBusService>();
                // resumed counts OpenPetBookAndPetStore publishes and wildAsked counts wild reward
                // requests; the polls below read both.
                var resumed = 0;
                var wildAsked = 0;
                using (bus.SubscribeRequest<UnitSerializable, PetBookPages>("BRITEVEX.PetBook", "GetAvailablePageServerIds",
                           (_, token) => Task.FromResult(new PetBookPages { Available = new[] { "1", "2" }, All = new[] { "1", "2" } })))
                using (bus.SubscribeRequest<UnitSerializable, PetBookDuplicates>("BRITEVEX.PetBook", "GetDuplicates",
                           (_, token) => Task.FromResult(new PetBookDuplicates())))
                using (bus.SubscribeRequest<UnitSerializable, WildRewards>("BRITEVEX.PetBook", "GetWildItemRewards",
                           (_, token) => { wildAsked++; return Task.FromResult(new WildRewards { SetName = "cubs_2" }); }))
                using (bus.SubscribeSimple("BRITEVEX.PetBook", "BRITEVEX.OpenPetBookAndPetStore", () => resumed++))
                {
                    OpenStore("PuzzleStore");
                    // With a box left over from before, the store is expected to publish
                    // OpenPetBookAndPetStore after opening, without any tap.
                    FeatureLogin.WaitUntil(() => resumed == 1);

                    _app.Host.Run(() => bus.SerializeAndPublish("BRITEVEX.InGameStore", "ShowInGameStoreDirectly", new UnitSerializable()));
                    var popup = WaitForView<BRITEVEX.InGameStore.View.PuzzleStore.PuzzleStorePopup>();
                    var yes = _app.Host.Run(() => FeatureLogin.Find<Monosyne.Scene.V3.Widgets.ButtonNode>(popup, "btn_yes"));
                    // yes is tapped again on each poll until a purchase request is recorded, as
                    // the boxes are in TapBoxUntilBought.
                    FeatureLogin.WaitUntil(() =>
                    {
                        _app.Host.Run(() => yes.Tap());
                        return _server.RequestsTo("second_currency/buy").Any();
                    });

                    // The wild piece of the pet book's page 2 joins the box's pieces.
                    var extra = _app.Host.Run(() => FeatureLogin.Find<Monosyne.Scene.V3.MultilineBitmapTextNode>(popup, "txt_extra_item"));
                    // The text is read on the host thread on each poll; afterwards, the wild
                    // rewards request is expected to have been made exactly once.
                    FeatureLogin.WaitUntil(() => _app.Host.Run(() => extra.TextRenderer.Text) == "2");
                    Assert.Equal(1, wildAsked);
                    // The only buy is the pack offer at attribute 600, and box g-7 is opened once
                    // with a POST.
                    Assert.Contains("page_attribute_id=600", Uri.UnescapeDataString(Assert.Single(_server.RequestsTo("second_currency/buy")).Body));
                    Assert.Equal("POST", Assert.Single(_server.RequestsTo("box/g-7/open")).Method);
                }
            }
        }

        [Fact]
        public async Task A_store_asked_to_show_without_offers_tells_it_closed_with_nothing_bought()
        {
            // An empty page gives the store no offers, which the test expects to surface as a
            // critical error on the bus.
            _server.Store("payment_pages/EvroTec_FunPoints", "{\"cardHolders\":[]}");

            using (await LogInWithGreenGems(50))
            {
                var bus = _app.Resolve<IEventBusService>();
                var failed = 0;
                var closed = new List<bool>();
                using (bus.SubscribeSimple("BRITEVEX.InGameStoreTopic", "BRITEVEX.InGameStoreCriticalError", () => failed++))
                using (bus.Subscribe<bool>("BRITEVEX.InGameStoreTopic", "BRITEVEX.InGameStoreClosed", closed.Add))
                {
                    OpenStore("EvroTecStore");
                    FeatureLogin.WaitUntil(() => failed > 0);

                    _app.Host.Run(() => bus.SerializeAndPublish("BRITEVEX.InGameStore", "ShowInGameStoreDirectly", new UnitSerializable()));

                    FeatureLogin.WaitUntil(() => closed.Count > 0);
                    // Exactly one close is expected, carrying false, since nothing was bought.
                    Assert.False(Assert.Single(closed));
                }
            }
        }

        [Fact]
        public async Task An_opened_game_mania_store_tells_its_cheapest_fun_points_price()
        {
            // Four offers (its fun-time and game-mania pages); the one at no cost is no offer.
            _server.Store("payment_pages/EvroTec_FunPoints", Page(CurrencyId.Fun, 50, 20, 70, 0));

            using (await LogInWithGreenGems(50))
            {
                var prices = new List<double>();
                // Subscribed before the store opens, so a price published while the store is
                // opening is still caught.
                using (_app.Resolve<IEventBusService>().Subscribe<double>("BRITEVEX.InGameStoreTopic", "BRITEVEX.MinFunPointsPrice", prices.Add))
                {
                    OpenStore("EvroTecStore");

                    FeatureLogin.WaitUntil(() => prices.Count > 0);
                    Assert.Equal(20, Assert.Single(prices));
                }
            }
        }

        /// <summary>Opens the star-points store with its page of two offers, once its price is told, and shows it.</summary>
        private Monosyne.Scene.V3.AbstractNode ShowStarPointsStore(IEventBusService bus)
        {
            // The price subscription lives only until the first price arrives, which is taken as
            // the sign that the store is ready to show.
            var prices = new List<double>();
            using (bus.Subscribe<double>("BRITEVEX.InGameStoreTopic", "BRITEVEX.MinFunPointsPrice", prices.Add))
            {
                OpenStore("AstrologyStarPointsStore");
                FeatureLogin.WaitUntil(() => prices.Count > 0);
            }
            _app.Host.Run(() => bus.SerializeAndPublish("BRITEVEX.InGameStore", "ShowInGameStoreDirectly", new UnitSerializable()));
            // Unlike the pet and puzzle stores, it shows in the view context the program started it in.
            var root = ((SF.Common.View.ViewContext)_app.Resolve<BRITEVEX.Orchestrator.Registration.IModulesOrchestrator>().RootViewContext).View;
            BRITEVEX.InGameStore.View.StarPointsStore.AstrologyStarPointsStorePopup popup = null;
            // Polls on the host thread until the popup turns up somewhere under the root view.
            FeatureLogin.WaitUntil(() => (popup = _app.Host.Run(() =>
                FeatureLogin.Find<BRITEVEX.InGameStore.View.StarPointsStore.AstrologyStarPointsStorePopup>(root))) != null);
            return popup;
        }

        /// <summary>The server pushes the player's balance of a currency, as it does for the store's own.</summary>
        private void PushBalance(ILifetimeScope session, CurrencyId currency, double balance, int n)
        {
            // n keeps each push's id distinct and sets its timestamp to 2000 plus n, above the
            // login push's 1000.
            _server.Push("messaging", "{\"id\":\"b" + n + "\",\"type\":\"ips.balance.update\",\"payload\":{\"delta\":0,\"newBalance\":" + balance +
                ",\"timestamp\":" + (2000 + n) + ",\"currencyId\":" + (int)currency + ",\"eventType\":\"PURCHASE\"}}");
            // Waits until the session's balance service shows exactly this amount for the
            // currency.
            FeatureLogin.WaitUntil(() => session.Resolve<ISecondCurrencyBalanceService>().GetCurrencyBalance(currency) == balance);
        }

        private void TapUntilBought(Monosyne.Scene.V3.AbstractNode popup, string button, int buys)
        {
            // Found once; each poll taps it and compares the total number of recorded buys,
            // earlier purchases included, so buys is a running total rather than a count for this
            // call alone.
            var node = _app.Host.Run(() => FeatureLogin.Find<Monosyne.Scene.V3.Widgets.WidgetNode>(popup, button));
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => node.Tap());
                return _server.RequestsTo("second_currency/buy").Count >= buys;
            });
        }

        [Fact]
        public async Task Game_mania_bought_with_star_points_is_told_to_the_calendar()
        {
            // Two offers in the Black currency at 30 and 40 (attributes 101 and 102), with a Black
            // balance of 100 pushed after login.
            _server.Store("payment_pages/AstrologyPts", Page(CurrencyId.Black, 30, 40));
            _server.Store("second_currency/buy", "{\"result\":\"Success\"}");

            using (var session = await LogInWithGreenGems(50))
            {
                PushBalance(session, CurrencyId.Black, 100, 1);
                var bus = _app.Resolve<IEventBusService>();
                var bought = new List<bool>();
                using (bus.Subscribe<bool>("BRITEVEX.InGameStoreTopic", "BRITEVEX.GameManiaBought", bought.Add))
                {
                    var popup = ShowStarPointsStore(bus);
                    // Taps until the first purchase is recorded; the store should then publish
                    // GameManiaBought with true for the 30 option.
                    TapUntilBought(popup, "btn_gameMania", 1);

                    FeatureLogin.WaitUntil(() => bought.Count == 1);
                    Assert.True(bought[0]);
                    var buy = Uri.UnescapeDataString(Assert.Single(_server.RequestsTo("second_currency/buy")).Body);
                    Assert.Contains("cost=30.0", buy);
                    Assert.Contains("currency_id=" + (int)CurrencyId.Black, buy);
                }
            }
        }

        [Fact]
        public async Task A_week_bought_with_gems_in_the_star_points_store_brings_the_limited_offer_that_the_player_takes()
        {
            // The left side's week is sold for money on its second page; the limited offer's six options are in star points.
            _server.Store("payment_pages/AstrologyPts", "{\"cardHolders\":[" +
                "{\"positionId\":1,\"cards\":[{\"options\":[{\"pageAttributeId\":201,\"paymentPageId\":7,\"cost\":5,\"currencyId\":" + (int)CurrencyId.Real + "}]}]}," +
                "{\"positionId\":2,\"cards\":[{\"options\":[{\"pageAttributeId\":202,\"paymentPageId\":7,\"cost\":40,\"currencyId\":" + (int)CurrencyId.Black + "}]}]}]}");
            // Six Black-priced options at 10 to 60, with attributes 101 to 106.
            _server.Store("payment_pages/AstrologyGems", Page(CurrencyId.Black, 10, 20, 30, 40, 50, 60));
            _server.Store("second_currency/buy", "{\"result\":\"Success\"}");

            using (var session = await LogInWithGreenGems(50))
            {
                PushBalance(session, CurrencyId.Black, 100, 1);
                var bus = _app.Resolve<IEventBusService>();
                var popup = ShowStarPointsStore(bus);
                // The open store takes the player's gems under the Free currency, as the server pushes them.
                PushBalance(session, CurrencyId.Free, 12, 2);
                // The first purchase is expected to be the week at attribute 201.
                TapUntilBought(popup, "btn_funTime", 1);

                // The limited offer is up once the store reloads its page after it.
                FeatureLogin.WaitUntil(() => _server.RequestsTo("payment_pages/AstrologyGems").Any() && _server.RequestsTo("payment_pages/AstrologyPts").Count >= 2);
                // Buys must reach two in total, the first being the week, so this waits for the
                // limited offer's own purchase.
                TapUntilBought(popup, "btn_FT_dialog", 2);

                var buys = _server.RequestsTo("second_currency/buy").Select(r => Uri.UnescapeDataString(r.Body)).ToList();
                Assert.Contains("page_attribute_id=201", buys[0]);
                // The second buy is the first limited option, attribute 101 at a cost of 10,
                // tagged with the second-page source.
                Assert.Contains("page_attribute_id=101", buys[1]);
                Assert.Contains("cost=10.0", buys[1]);
                Assert.Contains("source=AstrologyFUNTIMESecondPage", buys[1]);
            }
        }

        [Fact]
        public async Task The_store_closes_when_the_slot_is_disposed()
        {
            // Green-gem boxes at 30, 80 and 120, with attributes 101 to 103.
            _server.Store(PetPage, Page(CurrencyId.GreenGems, 30, 80, 120));

            using (await LogInWithGreenGems(50))
            {
                OpenStore("PetStore");
                AskAffordable();

                // Slot disposal is published on the slot activities topic on the host thread.
                _app.Host.Run(() => _app.Resolve<IEventBusService>().PublishSimple("BRITEVEX.Machines:SlotActivities", "SlotDisposed"));

                // The store and its answers are gone with the slot.
                await Assert.ThrowsAsync<EventBus.Request.Exceptions.EventBusNoSubscribersException>(() => _app.Resolve<IEventBusService>()
                    .PublishRequest<AvailablePriceReply>("BRITEVEX.InGameStoreTopic", "BRITEVEX.CheckAvailablePrice").Task);
            }
        }

        /// <summary>
        /// Taps the box as a player would until its purchase starts: the boxes take taps once the popup's show
        /// animation has played, and the first purchase stops them taking more.
        /// </summary>
        private void TapBoxUntilBought(Monosyne.Scene.V3.AbstractNode popup, string box)
        {
            // Found once on the host thread; each poll taps it and stops at the first recorded
            // purchase of any kind.
            var node = _app.Host.Run(() => FeatureLogin.Find<Monosyne.Scene.V3.Widgets.WidgetNode>(popup, box));
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => node.Tap());
                return _server.RequestsTo("second_currency/buy").Any();
            });
        }

        private T WaitForView<T>() where T : Monosyne.Scene.V3.AbstractNode
        {
            T view = null;
            // Searches the observable view context's current view on the host thread each poll,
            // until a node of type T turns up.
            FeatureLogin.WaitUntil(() => (view = _app.Host.Run(() =>
                FeatureLogin.Find<T>(_app.Resolve<SF.Common.View.Communication.IObservableViewContext>().ViewContext.View))) != null);
            return view;
        }

        /// <summary>
        /// Answer to the page question, serialized under AvailablePageServerIds and PageServerIds,
        /// the field names of the pet book's own DTO.
        /// </summary>
        private sealed class PetBookPages : IFastSerializable
        {
            public string[] Available;
            public string[] All;

            public IDictionary<string, object> Serialize() =>
                new Dictionary<string, object> { { "AvailablePageServerIds", Available }, { "PageServerIds", All } };
        }

        /// <summary>
        /// A fixed answer with one duplicate entry: page 1, size 6, progress 2.
        /// </summary>
        private sealed class PetBookDuplicates : IFastSerializable
        {
            public IDictionary<string, object> Serialize() =>
                new Dictionary<string, object>
                {
                    { "Duplicates", new List<IDictionary<string, object>> { new Dictionary<string, object> { { "PageId", "1" }, { "Size", 6 }, { "Progress", 2 } } } }
                };
        }

        /// <summary>
        /// One wild reward from the set named by SetName, with guid w-1.
        /// </summary>
        private sealed class WildRewards : IFastSerializable
        {
            public string SetName;

            public IDictionary<string, object> Serialize() =>
                new Dictionary<string, object>
                {
                    { "Rewards", new IDictionary<string, object>[] { new Dictionary<string, object> { { "CollectionSetName", SetName }, { "Guid", "w-1" } } } }
                };
        }

        /// <summary>
        /// Payload of the init request: the store id and the assets tag.
        /// </summary>
        private sealed class InitRequest : IFastSerializable
        {
            public string StoreId;
            public string AssetsTag;

            public IDictionary<string, object> Serialize() => new Dictionary<string, object> { { "StoreId", StoreId }, { "AssetsTag", AssetsTag } };
        }

        /// <summary>
        /// Reads both flags straight from the reply dictionary, casting each value to bool.
        /// </summary>
        private sealed class AvailablePriceReply : IFastDeserializable
        {
            public bool ContainsAvailablePrice;
            public bool ContainsAvailableOfferByCurrency;

            public void Deserialize(IDictionary<string, object> data)
            {
                ContainsAvailablePrice = (bool)data["ContainsAvailablePrice"];
                ContainsAvailableOfferByCurrency = (bool)data["ContainsAvailableOfferByCurrency"];
            }
        }
    }
}
