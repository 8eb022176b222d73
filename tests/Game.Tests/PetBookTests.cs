using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.PetBook.View;
using BRITEVEX.SecondCurrency.API;
using BRITEVEX.Segmentation.API;
using EventBus;
using EventBus.Events.Data;
using EventBus.Extensions;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Server;
using SF.Common.View;
using SF.Common.View.Communication;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's pet book in the started program, started by its feature starter in the signed-in session: a slot hands
    /// it its setup ("PetBook"/InitializePetBook), which builds the album; opening it reads the pages' collection sets
    /// and chips counters from the server and shows them; the store button asks for the pet store; a completed page
    /// (found when the slot asks the book to restore its page-complete bonus) opens the album on that page and starts
    /// the page's bonus free spins. A loot box opened in the book's store is read into the pages; once the store closes,
    /// the page it completed starts its bonus, or its wild is applied to the missing pet the player picks. The book shows
    /// the player's gems (its second currency) as the server pushes them.
    /// </summary>
    [Collection("App")]
    public sealed class PetBookTests : IDisposable
    {
        private const string BookScene = "PetBook/pet_book@.object";
        private readonly string _root = Path.Combine(Path.GetTempPath(), "petbook-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private ILifetimeScope _session;

        public PetBookTests()
        {
            // The content tree is read at start: the machine that plays a page's bonus (a cash slot's content, as
            // MatrixBonusKindsTests' wheel machine has it) and the bonus game's popup (a blank scene).
            MatrixBonusKindsTests.WriteMachine23(_root);
            // Its free spins' end popup, whose button takes the player back to the game.
            Directory.CreateDirectory(Path.Combine(_root, "game23/slot/popups/freespins"));
            File.WriteAllText(Path.Combine(_root, "game23/slot/popups/freespins/win.object"), "btn_backToGame:ButtonNode");
            // Its reaction sounds, one of which a win of four total bets plays.
            File.WriteAllText(Path.Combine(_root, "game23/slot/emotions.object"), "emotion_1");
            foreach (var scene in new[] { BookScene, "PetBook/pet_book_info@.object" })
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(_root, scene)));
                File.WriteAllText(Path.Combine(_root, scene), "");
            }
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
        }

        private ContainerNode Screen => _app.Resolve<IObservableViewContext>().ViewContext is ViewContext context ? context.View : null;

        private T Find<T>(string id = null) where T : AbstractNode => _app.Host.Run(() => FeatureLogin.Find<T>(Screen, id));

        private static IDictionary<string, object> Setup() => new Dictionary<string, object>
        {
            ["PetBookResourceTag"] = "pet_book", ["PetBookResourcePath"] = BookScene, ["PetBookInfoResourcePath"] = "PetBook/pet_book_info@.object",
            ["AverageBetKey"] = "pet_avg_bet", ["AverageBetMachineId"] = 0, ["MinPageCount"] = 1, ["MaxPageCount"] = 2,
            ["FreeSpinCountKeyFormat"] = "pet_fs_{0}", ["DuplicateCountKeyFormat"] = "pet_dup_{0}", ["SecondCurrencyKey"] = 1,
            ["ItemsPerPageCount"] = 2, ["PageItemsKeyFormat"] = "pets_{0}", ["ServerPageIds"] = new[] { "1", "2" }, ["LinesCount"] = 20,
            ["BookComponents"] = new string[0], ["BonusGameType"] = "PetBookFreeSpins", ["PageCompleteCountKey"] = "pet_complete"
        };

        private static string Set(int page, string status, params (int id, int count)[] items) =>
            "{\"name\":\"pets_" + page + "\",\"status\":\"" + status + "\",\"sessionUid\":\"page-" + page + "\",\"collections\":[" +
            string.Join(",", items.Select(i => "{\"id\":" + i.id + ",\"name\":\"pet" + i.id + "\",\"count\":" + i.count + "}")) +
            "],\"rewards\":[],\"storedRewards\":[]}";

        /// <summary>Signs in (a player of the given segments) and has the slot hand the book its setup (Setup() unless
        /// given); gives the bus once the book is built.</summary>
        private async Task<IEventBusService> SignInAndInitializeTheBook(IDictionary<string, object> setup = null, params GameFeature[] segments)
        {
            _session = await FeatureLogin.LogIn(_app, _server, LoginMode.Standalone, segments);
            var bus = _session.Resolve<IEventBusService>();
            var initialized = false;
            using (bus.SubscribeSimple("BRITEVEX.PetBook", "BRITEVEX.PetBookInitialized", () => initialized = true))
            {
                _app.Host.Run(() => bus.Publish("BRITEVEX.PetBook", "BRITEVEX.InitializePetBook", setup ?? Setup()));
                FeatureLogin.WaitUntil(() => initialized);
            }
            return bus;
        }

        [Fact]
        public async Task TheOpenedBookShowsThePagesFromTheCollectionsAndItsStoreButtonAsksForThePetStore()
        {
            _server.Store("client/state", "[" + Set(1, "IN_PROGRESS", (0, 1), (1, 0)) + "," + Set(2, "IN_PROGRESS", (0, 2)) + "]");
            _server.Store("state/valuesByName", "{\"pet_fs_1\":3,\"pet_dup_1\":{\"size\":6,\"progress\":2},\"pet_fs_2\":0}");
            var bus = await SignInAndInitializeTheBook();
            var storeAsked = false;
            using var storeSubscription = bus.SubscribeSimple("BRITEVEX.PetBook", "BRITEVEX.OpenPetStore", () => storeAsked = true);

            _app.Host.Run(() => bus.PublishSimple("BRITEVEX.PetBook", "OpenPetBook"));

            FeatureLogin.WaitUntil(() => Find<PetBookPopup>() != null);
            // Both pages' sets were asked for by their names; both came back, so both pages are open.
            Assert.Contains("pets_1", Uri.UnescapeDataString(_server.RequestsTo("client/state").Last().Body + _server.RequestsTo("client/state").Last().Query));
            Assert.Equal("2", Find<BitmapTextNode>("pages_count").TextRenderer.Text);
            Assert.True(_app.Host.Run(() => Find<ControlNode>("page_0_item_0").IsInState("default")));
            Assert.True(_app.Host.Run(() => Find<ControlNode>("page_0_item_1").IsInState("hide")));

            // The pages' duplicate meters follow the chips counters, as the book tells the store.
            var duplicates = await _app.Host.Run(() => bus.PublishRequest<Duplicates>("BRITEVEX.PetBook", "GetDuplicates", new UnitSerializable())).Task;
            Assert.Equal(new[] { ("1", 6, 2), ("2", 0, 0) }, duplicates.Meters);

            _app.Host.Run(() => Find<ButtonNode>("store_btn").Tap());
            FeatureLogin.WaitUntil(() => storeAsked);
        }

        /// <summary>
        /// The page's bonus is started in the machine by its own free-spins starter: a data-driven machine (23) of a cash slot's (502's)
        /// components and `StartBonusFreeSpinComponent`. It hands the page's bonus game (the pet book's super free spins) to its bonus
        /// game manager, whose popup grants the spins; the machine plays them, asked of the server, and only once they end is the book
        /// answered that its bonus finished.
        /// </summary>
        [Fact]
        public async Task ACompletedPageOpensTheBookOnItAndItsBonusFreeSpinsArePlayedByTheMachine()
        {
            _server.Store("client/state", "[" + Set(1, "IN_PROGRESS", (0, 1)) + "," + Set(2, "COMPLETED", (0, 1), (1, 1)) + "]");
            _server.Store("state/valuesByName", "{}");
            var setup = Setup();
            setup["BonusGameType"] = BRITEVEX.HappyPawsSuperFsBonus.Registration.HappyPawsSuperFsBonusModule.BonusType;
            var bus = await SignInAndInitializeTheBook(setup);
            _app.Resolve<DynamicConfig.DynamicConfigStore>().Set("stage_data:video_slots_service_path", _server.BaseUrl + "slots/");
            _server.Store("user_messages/trigger", "{\"messages\":[]}");
            MatrixBonusKindsTests.LoadMachine(_app, _server, _session, _root, 23, 502, false, "{\"name\":\"BonusGameFreeSpinsRewardComponent\"}",
                "{\"name\":\"StartBonusFreeSpinComponent\"}", "{\"name\":\"FaceliftBottomPanelComponent\"}",
                // Its state machine goes from Idle to the free spins that a bonus game gave (a machine's package names it).
                "{\"name\":\"MultiEngineGameStateMachineWithFeatureManagerComponent\",\"stateMachineKey\":\"IdleToBeginFsGameStateMachine\"}");
            // The page's bonus game, started by the page's guid: one free spin at a total bet of 100, the last (its answer ends them).
            _server.Store("bonusgame/game/page-2", "{\"info\":{},\"items\":[],\"combinations\":[{\"combinationId\":1,\"features\":[]," +
                "\"rewards\":[{\"type\":\"FREE_SPINS\",\"info\":{\"fsmode\":2,\"amount\":1,\"totalBetValue\":100}}]}]}");
            _server.Store("bonusgame/game/page-2/0", "{\"gameOver\":true,\"selectedItems\":[],\"combinations\":[]}");
            _server.Enqueue("slots/spin", 200, "{\"spinResult\":{\"viewReels\":[[5,1,5],[6,2,6],[7,3,7],[8,4,8],[9,5,9]],\"totalBet\":100,\"linesCount\":20," +
                "\"winLines\":[],\"features\":[],\"featureStates\":[],\"totalFreeSpins\":1,\"freeSpinsAmount\":250,\"winAmount\":250,\"freeSpins\":0}," +
                "\"features\":{\"jackpot\":{}},\"GameResponseDto\":{\"BetInfoDto\":{\"TotalBet\":100}},\"userStatus\":{\"balanceInCoins\":1250}}");
            var finished = false;
            using var finishedSubscription = bus.SubscribeSimple("BRITEVEX.PetBook", "BRITEVEX.PetBookRestorePageCompleteBonusFinished", () => finished = true);

            _app.Host.Run(() => bus.Publish("BRITEVEX.PetBook", "BRITEVEX.PetBookRestorePageCompleteBonus", "restore"));

            // The book opens on the page; the bonus game's popup shows the page's free spins, and its start button (tapped until the
            // game listens) grants them.
            FeatureLogin.WaitUntil(() => Find<PetBookPopup>() != null);
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => Find<WidgetNode>("btn_start")?.Tap());
                return _server.RequestsTo("bonusgame/game/page-2/0").Count > 0;
            }, 30000);
            // The machine plays the free spin, asked of the server; its end popup's button ends the free spins, and only then is the
            // book answered.
            FeatureLogin.WaitUntil(() => Find<BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups.EndFreespinsPopup>() != null, 30000);
            Assert.Single(_server.RequestsTo("slots/spin"));
            Assert.False(finished);
            _app.Host.Run(() => Find<ButtonNode>("btn_backToGame").Tap());
            FeatureLogin.WaitUntil(() => finished, 30000);
        }

        /// <summary>
        /// Opens the book, then its store, where a loot box is opened: the pages are read again (the second page's
        /// second pet newly shown, as the loot box brought it) from the sets given; the store then closes after the
        /// purchase.
        /// </summary>
        private void OpenTheBookAndBuyALootBoxInItsStore(IEventBusService bus, string setsAfterTheLootBox)
        {
            _app.Host.Run(() => bus.PublishSimple("BRITEVEX.PetBook", "OpenPetBook"));
            FeatureLogin.WaitUntil(() => Find<PetBookPopup>() != null);
            _app.Host.Run(() => Find<ButtonNode>("store_btn").Tap());
            _server.Store("client/state", setsAfterTheLootBox);
            _app.Host.Run(() => bus.PublishSimple("BRITEVEX.InGameStoreTopic", "LootBoxOpened"));
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => Find<ControlNode>("page_1_item_1").IsInState("new")));
            _app.Host.Run(() => bus.Publish("BRITEVEX.InGameStoreTopic", "BRITEVEX.InGameStoreClosed", true));
        }

        [Fact]
        public async Task APageTheStoresLootBoxCompletesStartsItsBonusFreeSpinsInTheOpenBookOnceTheStoreCloses()
        {
            _server.Store("client/state", "[" + Set(1, "IN_PROGRESS", (0, 1)) + "," + Set(2, "IN_PROGRESS", (0, 1)) + "]");
            _server.Store("state/valuesByName", "{}");
            var bus = await SignInAndInitializeTheBook();
            BonusAsked bonus = null;
            var finished = false;
            using var bonusSubscription = bus.SubscribeRequest<BonusAsked, FreeSpinsDone>("Sm.BonusFreeSpin", "StartBonusFreeSpin",
                (asked, _) => { bonus = asked; return Task.FromResult(new FreeSpinsDone()); });
            using var finishedSubscription = bus.SubscribeSimple("BRITEVEX.PetBook", "BRITEVEX.PetBookBonusesFinished", () => finished = true);

            OpenTheBookAndBuyALootBoxInItsStore(bus, "[" + Set(1, "IN_PROGRESS", (0, 1)) + "," + Set(2, "COMPLETED", (0, 1), (1, 1)) + "]");

            FeatureLogin.WaitUntil(() => finished);
            Assert.Equal(("page-2", "PetBookFreeSpins"), (bonus.Guid, bonus.Type));
        }

        [Fact]
        public async Task AWildFromTheStoresLootBoxIsAppliedToTheMissingPetThePlayerPicks()
        {
            // The book's art: its pets are widgets the player taps.
            File.WriteAllText(Path.Combine(_root, BookScene), "game/pages/page_0_item_0\ngame/pages/page_0_item_1\ngame/pages/page_1_item_0\ngame/pages/page_1_item_1\n");
            _server.Store("client/state", "[" + Set(1, "IN_PROGRESS", (0, 1), (1, 0)) + "," + Set(2, "IN_PROGRESS", (0, 1), (1, 0)) + "]");
            _server.Store("state/valuesByName", "{}");
            var setup = Setup();
            setup["BookComponents"] = new[] { "WildItemReward" };
            var bus = await SignInAndInitializeTheBook(setup);
            var wild = ",\"storedRewards\":[{\"rewardType\":\"WILD_COLLECTION\",\"info\":{\"guid\":\"w-1\"}}]}";

            OpenTheBookAndBuyALootBoxInItsStore(bus, "[" + Set(1, "IN_PROGRESS", (0, 1), (1, 0)).Replace(",\"storedRewards\":[]}", wild) + "," +
                Set(2, "IN_PROGRESS", (0, 1), (1, 1)) + "]");

            // The first page's missing pet shines for the wild; the player taps it.
            var missing = Find<WidgetNode>("page_0_item_1");
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => missing.IsInState("shine")));
            _server.Enqueue("client/pets_1", 200, "[" + Set(1, "IN_PROGRESS", (0, 1), (1, 1)) + "]");
            _server.Store("client/state", "[" + Set(1, "IN_PROGRESS", (0, 1), (1, 1)) + "," + Set(2, "IN_PROGRESS", (0, 1), (1, 1)) + "]");
            _app.Host.Run(() => missing.Tap());

            // The wild is applied to that pet on the server, and the pet is shown collected once the pages are read again.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => missing.IsInState("default")));
            var applied = Newtonsoft.Json.Linq.JObject.Parse(_server.RequestsTo("client/pets_1").Single().Body);
            Assert.Equal(("applyWild", 1, "w-1"), ((string)applied["actionType"], (int)applied["collectionId"], (string)applied["guid"]));
        }

        /// <summary>
        /// The in-game store asks the book for its wild rewards (after a gems offer, for the box's extra piece): the book
        /// reads the pages' sets again and answers each wild stored on a page with its guid and the page's set.
        /// </summary>
        [Fact]
        public async Task TheStoreIsAnsweredTheWildsStoredOnThePagesAsTheServerHasThemNow()
        {
            _server.Store("client/state", "[" + Set(1, "IN_PROGRESS", (0, 1)) + "," + Set(2, "IN_PROGRESS", (0, 1)) + "]");
            _server.Store("state/valuesByName", "{}");
            var setup = Setup();
            setup["BookComponents"] = new[] { "WildItemReward" };
            var bus = await SignInAndInitializeTheBook(setup);
            // Since the book was built, a wild has come to the second page.
            _server.Store("client/state", "[" + Set(1, "IN_PROGRESS", (0, 1)) + "," + Set(2, "IN_PROGRESS", (0, 1))
                .Replace(",\"storedRewards\":[]}", ",\"storedRewards\":[{\"rewardType\":\"WILD_COLLECTION\",\"info\":{\"guid\":\"w-2\"}}]}") + "]");

            var wilds = await _app.Host.Run(() => bus.PublishRequest<BRITEVEX.InGameStore.Contracts.WildItemRewardsDto>("BRITEVEX.PetBook", "GetWildItemRewards")).Task;

            Assert.Equal(("pets_2", "w-2"), wilds.Rewards.Select(r => (r.CollectionSetName, r.Guid)).Single());
        }

        [Fact]
        public async Task TheBookShowsThePlayersGemsAndFollowsTheirChanges()
        {
            _server.Store("client/state", "[" + Set(1, "IN_PROGRESS", (0, 1)) + "," + Set(2, "IN_PROGRESS", (0, 1)) + "]");
            _server.Store("state/valuesByName", "{}");
            var setup = Setup();
            setup["SecondCurrencyKey"] = (int)CurrencyId.Gems;
            var bus = await SignInAndInitializeTheBook(setup, GameFeature.SlotoBucks);
            PushGems(1, 40);

            _app.Host.Run(() => bus.PublishSimple("BRITEVEX.PetBook", "OpenPetBook"));

            FeatureLogin.WaitUntil(() => Find<PetBookPopup>() != null);
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => Find<BitmapTextNode>("coins_txt").TextRenderer.Text) == "40");
            PushGems(2, 1250);
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => Find<BitmapTextNode>("coins_txt").TextRenderer.Text) == "1,250");
        }

        /// <summary>The server pushes the player's gems balance, as it does after a purchase.</summary>
        private void PushGems(int n, double balance)
        {
            _server.Push("messaging", "{\"id\":\"g" + n + "\",\"type\":\"ips.balance.update\",\"payload\":{\"delta\":0,\"newBalance\":" + balance +
                ",\"timestamp\":" + (1000 + n) + ",\"currencyId\":" + (int)CurrencyId.Gems + ",\"eventType\":\"PURCHASE\"}}");
            FeatureLogin.WaitUntil(() => _session.Resolve<ISecondCurrencyBalanceService>().GetCurrencyBalance(CurrencyId.Gems) == balance);
        }

        private sealed class Duplicates : IFastDeserializable
        {
            public (string page, int size, int progress)[] Meters;

            public void Deserialize(IDictionary<string, object> data) =>
                Meters = ((IEnumerable<object>)data["Duplicates"]).Cast<IDictionary<string, object>>()
                    .Select(d => ((string)d["PageId"], Convert.ToInt32(d["Size"]), Convert.ToInt32(d["Progress"]))).ToArray();
        }

        private sealed class BonusAsked : IFastDeserializable
        {
            public string Guid;
            public string Type;

            public void Deserialize(IDictionary<string, object> data)
            {
                Guid = (string)data["Guid"];
                Type = (string)data["Type"];
            }
        }

        private sealed class FreeSpinsDone : IFastSerializable
        {
            public IDictionary<string, object> Serialize() =>
                new Dictionary<string, object> { ["FinishCorrectly"] = true, ["ErrorMessage"] = null };
        }

        public void Dispose()
        {
            if (_session != null)
                _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Directory.Delete(_root, true);
        }
    }
}
