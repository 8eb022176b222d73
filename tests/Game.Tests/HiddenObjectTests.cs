using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.Contracts.Session;
using BRITEVEX.FeatureOffer.View;
using BRITEVEX.HiddenObject.UI;
using BRITEVEX.HiddenObject.Widget;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Widgets.API;
using DynamicConfig;
using EventBus;
using EventBus.Events.Data;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Server;
using SF.Common.View;
using SF.Common.View.Communication;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's hidden-object event in the started program, started by its module starter in the signed-in session of a
    /// player in its segment: the lobby's feature icon shows the story's info while the machine's items are still to
    /// collect.
    /// </summary>
    [Collection("App")]
    public sealed class HiddenObjectTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "hidden-object-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private ILifetimeScope _session;

        public HiddenObjectTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            _app.Resolve<DynamicConfigStore>().Set("stage_data:hidden_object_game_path", _server.BaseUrl + "ho/");
            _app.Resolve<DynamicConfigStore>().Set("stage_data:hidden_object_triggers_path", _server.BaseUrl + "ho_triggers/");
        }

        private ContainerNode _screen;

        private ContainerNode Screen => _screen;

        private T Find<T>(string id = null) where T : AbstractNode => _app.Host.Run(() => FeatureLogin.Find<T>(Screen, id));

        /// <summary>A running event whose machine's items are all collected (or not), its story and a round (of two items unless given).</summary>
        private void StoreTheEvent(bool itemsCollected, long roundTimeLeftMs = 60000, string roundItems = "{\"id\":\"3\",\"newBadge\":true},{\"id\":\"7\"}", int hints = 2)
        {
            _server.Store("ho/state", "{\"enabled\":true,\"timeLeft\":3600000}");
            _server.Store("ho_triggers/progress", "{\"betRanges\":[{\"min\":1,\"max\":100}],\"betIndicatorMax\":10,\"hints\":2,\"toCollectItems\":[" +
                "{\"id\":\"3\",\"collected\":true},{\"id\":\"7\",\"collected\":" + (itemsCollected ? "true" : "false") + "}]}");
            _server.Store("ho/story", "{\"storyId\":\"s-1\",\"cycleNumber\":2,\"foundItemsCount\":4,\"totalItemsCount\":10}");
            _server.Store("ho/story/info", "{\"storyAssetId\":\"77\"}");
            _server.Store("assets", "[]");
            _server.Store("ho/round", "{\"items\":[" + roundItems + "],\"hints\":" + hints + ",\"timeLeft\":" + roundTimeLeftMs + "}");
            _server.Store("ho/round/start", "{}");
        }

        /// <summary>The player's segments: the event's (a test adds the tutorials').</summary>
        private GameFeature[] _segments = { GameFeature.HiddenObject };

        /// <summary>
        /// Signs in a player of those segments and taps the lobby's hidden-object icon (again each second until the
        /// view shows: the icon is heard once the event's time has come from the server).
        /// </summary>
        private async Task TapTheLobbyIconUntil(Func<bool> shown, params GameFeatureString[] features)
        {
            _session = await FeatureLogin.LogIn(_app, _server, LoginMode.Standalone, _segments, features);
            _screen = ((ViewContext)_session.Resolve<BRITEVEX.Orchestrator.Registration.IModulesOrchestrator>().RootViewContext).View;
            var bus = _session.Resolve<IEventBusService>();
            var tapped = DateTime.MinValue;
            FeatureLogin.WaitUntil(() =>
            {
                if (shown())
                    return true;
                if (DateTime.UtcNow - tapped > TimeSpan.FromSeconds(1))
                {
                    tapped = DateTime.UtcNow;
                    _app.Host.Run(() => bus.Publish("BRITEVEX.Arena", "FeatureIconClicked", GameFeature.HiddenObjectsMachine));
                }
                return false;
            });
        }

        [Fact]
        public async Task TheLobbyIconShowsTheStorysInfoWhileTheMachinesItemsAreStillToCollect()
        {
            StoreTheEvent(itemsCollected: false);
            await TapTheLobbyIconUntil(() => Find<HiddenObjectInfoPopup>() != null);

            Assert.Equal("4/10", _app.Host.Run(() => Find<HiddenObjectInfoPopup>()._colectedItemsValue.Text));
            Assert.NotEmpty(_server.RequestsTo("ho_triggers/progress"));
            Assert.Empty(_server.RequestsTo("ho/round"));
        }

        /// <summary>Taps the lobby icon with the machine's items collected and the intro's start button, until the round goes on.</summary>
        private async Task StartTheRound(string itemsAmount = "2", params GameFeatureString[] features)
        {
            await TapTheLobbyIconUntil(() => Find<HiddenObjectRoundIntroView>() != null, features);
            Assert.Equal(itemsAmount, _app.Host.Run(() => Find<HiddenObjectRoundIntroView>()._itemsAmount.Text));
            _app.Host.Run(() => Find<ButtonNode>("StartBtn").Tap());
            // The round goes on once the server has started it (the waiting overlay is gone).
            FeatureLogin.WaitUntil(() => _server.RequestsTo("ho/round/start").Any() && Find<ContainerNode>("overlay") == null);
            Assert.Null(Find<HiddenObjectRoundIntroView>());
        }

        /// <summary>Finds the round's first item; the server fails it, which ends the round with the error popup.</summary>
        private void FindAnItemTheServerFails()
        {
            _app.Host.Run(() => Find<ButtonNode>("item_3").Tap());
            FeatureLogin.WaitUntil(() => Find<HiddenObjectMinigameErrorPopup>() != null);
            Assert.NotEmpty(_server.RequestsTo("ho/round/item"));
            Assert.Null(Find<HiddenObjectGameScreenView>());
        }

        /// <summary>
        /// With the machine's items collected the icon opens the round's intro; its start button starts the round on the
        /// server and shows the game screen, where an item found is told to the server (its failed answer ends the round
        /// with the error popup).
        /// </summary>
        [Fact]
        public async Task TheIntrosStartButtonStartsTheRoundWhoseFoundItemsAreToldToTheServer()
        {
            StoreTheEvent(itemsCollected: true);
            await StartTheRound();
            Assert.Equal("0/2", _app.Host.Run(() => Find<HiddenObjectGameScreenView>()._itemsValue.Text));

            _app.Host.Run(() => Find<ButtonNode>("item_3").Tap());
            Assert.Equal("1/2", _app.Host.Run(() => Find<HiddenObjectGameScreenView>()._itemsValue.Text));
            FeatureLogin.WaitUntil(() => Find<HiddenObjectMinigameErrorPopup>() != null);
            Assert.NotEmpty(_server.RequestsTo("ho/round/item"));
            Assert.Null(Find<HiddenObjectGameScreenView>());
        }

        /// <summary>
        /// With the hidden-object tutorial due at its second step, the round's screen plays it before the round goes on:
        /// the step lifts the first item to find above the tutorial (into the screen's tutorial placeholder) and shakes
        /// it; its find proceeds the tutorial, whose end puts the item back, and the round then goes on with that find
        /// and the tutorial's hint told to the server.
        /// </summary>
        [Fact]
        public async Task TheDueTutorialLiftsAndShakesTheFirstItemToFindWhoseFindProceedsItAndIsToldOnceTheRoundGoesOn()
        {
            _segments = new[] { GameFeature.HiddenObject, GameFeature.Tutorial, GameFeature.FtrTutorial };
            _server.Store("tutorials", "{\"available\":[\"HiddenObject\"]}");
            var step = "{\"position\":2,\"stepData\":{\"dataType\":\"unknown\"},\"rewards\":[]}";
            _server.Store("tutorial/steps", "[" + step + "]");
            _server.Store("tutorial/step", step);
            _server.Store("public/v2/proceed", "{\"tutorial\":null,\"stepRewardResults\":[]}");
            _server.Store("ho/round/hint", "{}");
            _server.Store("ho/round/item", "{}");
            StoreTheEvent(itemsCollected: true);
            await TapTheLobbyIconUntil(() => Find<HiddenObjectRoundIntroView>() != null);
            // The tutorials the player has, read as the tutorial feature's update command reads them.
            await _session.Resolve<BRITEVEX.Tutorial.Api.Command.IUpdateTutorialsDataCommand>().Execute();

            _app.Host.Run(() => Find<ButtonNode>("StartBtn").Tap());

            ButtonNode item = null;
            FeatureLogin.WaitUntil(() => (item = Find<ButtonNode>("item_3")) != null &&
                _app.Host.Run(() => item.Parent == Find<HiddenObjectGameScreenView>()._tutorialPlaceholder));
            Assert.Empty(_server.RequestsTo("ho/round/start"));
            // The step shakes the item until it is found.
            FeatureLogin.WaitUntil(() => StateOf("item_3") == "MissClick");
            var placeholder = _app.Host.Run(() => item.Parent);
            _app.Host.Run(() => item.Tap());

            FeatureLogin.WaitUntil(() => _server.RequestsTo("ho/round/hint").Any() && _server.RequestsTo("ho/round/item").Any());
            Assert.Single(_server.RequestsTo("public/v2/proceed"));
            Assert.Single(_server.RequestsTo("ho/round/start"));
            Assert.NotSame(placeholder, _app.Host.Run(() => item.Parent));
            Assert.Contains("itemid=3", Uri.UnescapeDataString(_server.RequestsTo("ho/round/item").Single().Body).ToLowerInvariant());
        }

        [Fact]
        public async Task TheTutorialsFirstStepTellsARoundOfOverAnHourInWholeMinutes()
        {
            _segments = new[] { GameFeature.HiddenObject, GameFeature.Tutorial, GameFeature.FtrTutorial };
            _server.Store("tutorials", "{\"available\":[\"HiddenObject\"]}");
            var step = "{\"position\":1,\"stepData\":{\"dataType\":\"unknown\"},\"rewards\":[]}";
            _server.Store("tutorial/steps", "[" + step + "]");
            _server.Store("tutorial/step", step);
            StoreTheEvent(itemsCollected: true, roundTimeLeftMs: 3930000);
            await TapTheLobbyIconUntil(() => Find<HiddenObjectRoundIntroView>() != null);
            await _session.Resolve<BRITEVEX.Tutorial.Api.Command.IUpdateTutorialsDataCommand>().Execute();

            _app.Host.Run(() => Find<ButtonNode>("StartBtn").Tap());

            // An hour, five minutes and a half left reads as 65 minutes.
            FeatureLogin.WaitUntil(() => Find<BRITEVEX.Tutorial.View.HiddenObjects.HiddenObjectTutorialView>() is { } view &&
                (_app.Host.Run(() => view._tutorialRoundTime.TextRenderer.Text) ?? "").StartsWith("65:"));
        }

        /// <summary>
        /// A round whose time is up (the game screen's frame finds it over) is paused on the server, which offers extra
        /// time: the extra-time payment page's gem price is shown, and once the gems are spent the round is started again.
        /// </summary>
        [Fact]
        public async Task ARoundWhoseTimeIsUpOffersExtraTimeForGemsAndGoesOnOnceTheyAreSpent()
        {
            StoreTheEvent(itemsCollected: true, roundTimeLeftMs: 1);
            _server.Store("ho/round/timeIsUp", "{\"paymentPageAvailable\":true,\"boosters\":0,\"duration\":30000}");
            _server.Store("payment_pages/HiddenObjectExtraTime", "{\"cardHolders\":[{\"positionId\":1,\"cards\":[{\"options\":[" +
                "{\"pageAttributeId\":601,\"cost\":25,\"currencyId\":2}]}]}]}");
            _server.Store("second_currency/buy", "{\"result\":\"Success\"}");
            await StartTheRound();

            // The engine's frame over the game screen: the round's clock runs out.
            var screen = Find<HiddenObjectGameScreenView>();
            _app.Host.Run(() => screen.Update(new Monosyne.GameTime(), null, (Monosyne.Models.AbstractModel[])null));
            FeatureLogin.WaitUntil(() => Find<HiddenObjectRoundTimeIsUpPopup>() != null);
            Assert.Equal("+25", _app.Host.Run(() => Find<HiddenObjectRoundTimeIsUpPopup>()._payment.Text));
            Assert.Single(_server.RequestsTo("payment_pages/HiddenObjectExtraTime"));

            _app.Host.Run(() => Find<HiddenObjectRoundTimeIsUpPopup>()._paymentBtn.Tap());
            FeatureLogin.WaitUntil(() => _server.RequestsTo("ho/round/start").Count == 2 && Find<ContainerNode>("overlay") == null);
            var buy = Uri.UnescapeDataString(_server.RequestsTo("second_currency/buy").Single().Body);
            Assert.Contains("page_attribute_id=601", buy);
            Assert.Null(Find<HiddenObjectRoundTimeIsUpPopup>());
            FindAnItemTheServerFails();
        }

        private string StateOf(string itemNode) => _app.Host.Run(() => Find<ButtonNode>(itemNode).StateMachine.GetActiveStates()[0].Id);

        /// <summary>
        /// A hint points at the round's last item (the hint told to the server), whose find is told as hinted; the
        /// server's answer ends the round: the all-found popup shows the round's prize and pays it, then the story's
        /// popup shows the coins and cards of its reward bundle; out of hints, the round ends with the hints offer.
        /// </summary>
        [Fact]
        public async Task AHintedLastItemEndsTheRoundWithItsPrizeTheStorysCoinsAndCardsAndTheHintsOffer()
        {
            StoreTheEvent(itemsCollected: true, roundItems: "{\"id\":\"3\",\"found\":true},{\"id\":\"7\",\"newBadge\":true}", hints: 1);
            _server.Store("ho/story", "{\"storyId\":\"s-1\",\"cycleNumber\":2,\"foundItemsCount\":4,\"totalItemsCount\":10,\"rewardBundles\":[\"b-1\"]}");
            _server.Store("bundles", "[{\"id\":\"b-1\",\"name\":\"Story\",\"skuUnits\":[{\"id\":\"u-1\",\"skuId\":\"0\",\"multiplier\":1,\"data\":{\"amount\":5000}}," +
                "{\"id\":\"u-2\",\"skuId\":\"43\",\"multiplier\":1,\"data\":{\"packageId\":\"pack-7\"}}]}]");
            _server.Store("ho/round/hint", "{}");
            _server.Store("ho/round/item", "{\"roundResult\":{\"miniGameBasePrize\":1000,\"timeBonus\":250}," +
                "\"storyResult\":{\"storyId\":\"s-1\",\"cycleNumber\":2,\"foundItemsCount\":5,\"totalItemsCount\":10}}");
            _server.Store("payment_pages/HINT", HintsPage);
            // The cards feature answers for the story's card pack.
            using var cards = _app.Resolve<IEventBusService>().SubscribeRequest<PacksAsked, PacksInfo>("BRITEVEX.Shared.Collectibles", "GetPackagesInfo",
                (asked, cts) => Task.FromResult(new PacksInfo { Ids = asked.Ids }));
            await StartTheRound("2", GameFeatureString.HiddenObjectsHintOffer);

            _app.Host.Run(() => Find<ButtonNode>("HintBtn").Tap());
            Assert.Equal("0", _app.Host.Run(() => Find<HiddenObjectGameScreenView>()._hintsTxt.Text));
            FeatureLogin.WaitUntil(() => StateOf("item_7") == "Hint");
            _app.Host.Run(() => Find<ButtonNode>("item_7").Tap());

            FeatureLogin.WaitUntil(() => Find<HiddenObjectAllItemsFoundPopup>() != null);
            Assert.Single(_server.RequestsTo("ho/round/hint"));
            Assert.Contains("hintused=true", Uri.UnescapeDataString(_server.RequestsTo("ho/round/item").Single().Body).ToLowerInvariant());
            var prize = Find<HiddenObjectAllItemsFoundPopup>();
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => prize._coinsValue.Text) == "1,000");
            _app.Host.Run(() => prize._collectBtn.Tap());

            FeatureLogin.WaitUntil(() => Find<HiddenObjectStoryFinishPopup>() != null);
            var story = Find<HiddenObjectStoryFinishPopup>();
            Assert.Equal(("+5,000", "5", "10"), _app.Host.Run(() => (story._coins.Text, story._slotoCardsValue.Text, story._itemsValue.Text)));
            _app.Host.Run(() => story._closeBtn.Tap());

            FeatureLogin.WaitUntil(() => Find<FeatureOfferHintsBuyPopup>() != null);
            Assert.Null(Find<HiddenObjectGameScreenView>());
            Assert.NotEmpty(_server.RequestsTo("payment_pages/HINT"));
        }

        /// <summary>
        /// A story's first round (cycle 1, nothing found yet) plays the story's start video before the round's intro; the
        /// round that finds the story's last item ends with the story's popup, whose button plays the story's end video.
        /// </summary>
        [Fact]
        public async Task TheStorysStartVideoPlaysBeforeItsFirstRoundAndItsEndVideoFromTheStoryFinishPopup()
        {
            StoreTheEvent(itemsCollected: true, roundItems: "{\"id\":\"3\",\"found\":true},{\"id\":\"7\"}");
            _server.Store("ho/story", "{\"storyId\":\"s-1\",\"cycleNumber\":1,\"foundItemsCount\":0,\"totalItemsCount\":10}");
            _server.Store("assets", "[{\"id\":\"77\",\"data\":[{\"name\":\"HO_Video_StoryStart\",\"type\":4,\"data\":\"" + _server.BaseUrl + "start.mp4\"}," +
                "{\"name\":\"HO_Video_StoryEnd\",\"type\":4,\"data\":\"" + _server.BaseUrl + "end.mp4\"}]}]");
            _server.Store("ho/round/item", "{\"roundResult\":{\"miniGameBasePrize\":1000,\"timeBonus\":250}," +
                "\"storyResult\":{\"storyId\":\"s-1\",\"cycleNumber\":1,\"foundItemsCount\":10,\"totalItemsCount\":10}}");
            void CloseTheVideo() => _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(Find<ContainerNode>("InAppVideoPopup"), "CloseBtn").Tap());
            await TapTheLobbyIconUntil(() => Find<ContainerNode>("InAppVideoPopup") != null);
            Assert.Null(Find<HiddenObjectRoundIntroView>());
            CloseTheVideo();
            FeatureLogin.WaitUntil(() => Find<HiddenObjectRoundIntroView>() != null);
            _app.Host.Run(() => Find<ButtonNode>("StartBtn").Tap());
            FeatureLogin.WaitUntil(() => _server.RequestsTo("ho/round/start").Any() && Find<ContainerNode>("overlay") == null);

            _app.Host.Run(() => Find<ButtonNode>("item_7").Tap());
            FeatureLogin.WaitUntil(() => Find<HiddenObjectAllItemsFoundPopup>() != null);
            _app.Host.Run(() => Find<HiddenObjectAllItemsFoundPopup>()._collectBtn.Tap());
            FeatureLogin.WaitUntil(() => Find<HiddenObjectStoryFinishPopup>() != null);
            var story = Find<HiddenObjectStoryFinishPopup>();
            _app.Host.Run(() => story._closeBtn.Tap());

            FeatureLogin.WaitUntil(() => Find<ContainerNode>("InAppVideoPopup") != null);
            Assert.True(_app.Host.Run(() => story._closeBtn.Disabled));
            CloseTheVideo();
            FeatureLogin.WaitUntil(() => !_app.Host.Run(() => story._closeBtn.Disabled));
            Assert.NotNull(Find<HiddenObjectStoryFinishPopup>());
        }

        /// <summary>
        /// With the last hint used while two more items are to find, finding the hinted item offers more hints: the
        /// round is paused (on the server too, its items off) while the hints offer shows; once it is closed the round
        /// goes on with the hints the server gives back.
        /// </summary>
        [Fact]
        public async Task FindingTheItemOfTheLastHintPausesTheRoundWhileTheHintsOfferShowsAndGoesOnWithTheServersHints()
        {
            StoreTheEvent(itemsCollected: true, roundItems: "{\"id\":\"3\"},{\"id\":\"7\"},{\"id\":\"9\"}", hints: 1);
            _server.Store("ho/round/hint", "{}");
            _server.Store("ho/round/item", "{}");
            _server.Store("ho/round/pause", "{}");
            _server.Store("ho/round/unpause", "{\"timeLeft\":30000,\"hints\":2}");
            _server.Store("payment_pages/HINT", HintsPage);
            await StartTheRound("3", GameFeatureString.HiddenObjectsPauseFeature, GameFeatureString.HiddenObjectsAutoPoFeature,
                GameFeatureString.HiddenObjectsHintOffer);

            _app.Host.Run(() => Find<ButtonNode>("HintBtn").Tap());
            var hinted = "";
            FeatureLogin.WaitUntil(() => (hinted = new[] { "item_3", "item_7", "item_9" }.FirstOrDefault(item => StateOf(item) == "Hint")) != null);
            _app.Host.Run(() => Find<ButtonNode>(hinted).Tap());

            var offer = Find<FeatureOfferHintsBuyPopup>();
            FeatureLogin.WaitUntil(() => (offer = Find<FeatureOfferHintsBuyPopup>()) != null);
            Assert.Single(_server.RequestsTo("ho/round/pause"));
            var screen = Find<HiddenObjectGameScreenView>();
            var other = new[] { "item_3", "item_7", "item_9" }.First(item => item != hinted);
            Assert.True(_app.Host.Run(() => Find<ButtonNode>(other).Disabled));

            _app.Host.Run(() => offer._closeBtn.Tap());
            FeatureLogin.WaitUntil(() => _server.RequestsTo("ho/round/unpause").Any() && _app.Host.Run(() => screen._hintsTxt.Text) == "2");
            Assert.False(_app.Host.Run(() => Find<ButtonNode>(other).Disabled));
            Assert.Null(Find<FeatureOfferHintsBuyPopup>());
        }

        /// <summary>The hints offer's payment page: one card of hints.</summary>
        private const string HintsPage = "{\"cardHolders\":[{\"positionId\":0,\"cards\":[{\"type\":\"Coins\",\"options\":[{\"optionId\":21," +
            "\"pageAttributeId\":45,\"paymentPageId\":9,\"cost\":1.99,\"currencyId\":1,\"mobileProductName\":\"hints_1\"," +
            "\"mainBenefits\":[{\"skuId\":0,\"data\":{\"amount\":1000}}]}]}]}]}";

        /// <summary>The cards feature's ask for packs (their ids).</summary>
        private sealed class PacksAsked : IFastDeserializable
        {
            public string[] Ids;

            public void Deserialize(IDictionary<string, object> data) =>
                Ids = ((IEnumerable<IDictionary<string, object>>)data["Packages"]).Select(p => (string)p["PackageId"]).ToArray();
        }

        /// <summary>The cards feature's answer: each pack of five golden cards of three stars.</summary>
        private sealed class PacksInfo : IFastSerializable
        {
            public string[] Ids;

            public IDictionary<string, object> Serialize() => new Dictionary<string, object>
            {
                ["SlotoCardsInfo"] = Ids.Select(id => (IDictionary<string, object>)new Dictionary<string, object>
                {
                    ["PackageId"] = id, ["Rareness"] = 3, ["Count"] = 5,
                    ["CardTypes"] = new IDictionary<string, object>[] { new Dictionary<string, object> { ["Type"] = "Golden", ["Rareness"] = 3 } }
                }).ToArray()
            };
        }

        /// <summary>
        /// The machine's hidden-object widget shows the items collected, and the rule engine's progress messages of the
        /// hidden-object package and its achieved messages move it on.
        /// </summary>
        [Fact]
        public async Task TheMachinesWidgetShowsTheItemsCollectedAsTheRuleEnginesProgressMessagesTellThem()
        {
            StoreTheEvent(itemsCollected: false);
            _session = await FeatureLogin.LogIn(_app, _server, LoginMode.Standalone, new[] { GameFeature.HiddenObject });
            var bus = _session.Resolve<IEventBusService>();
            var machine = _app.Resolve<IObservableViewContext>().ViewContext;
            var registrator = new Registrator();
            var asked = DateTime.MinValue;
            FeatureLogin.WaitUntil(() =>
            {
                if (!registrator.Registered.IsEmpty)
                    return true;
                if (DateTime.UtcNow - asked > TimeSpan.FromSeconds(1))
                {
                    asked = DateTime.UtcNow;
                    _app.Host.Run(() => bus.Publish("Widgets", "GetWidgetContent",
                        new GetWidgetRequest(machine, registrator, new[] { WidgetType.HiddenObject }, WidgetFlow.MAIN, 42)));
                }
                return false;
            });
            var widget = (HiddenObjectWidgetView)registrator.Registered.Single();
            string Shown() => _app.Host.Run(() => widget._progressBarcountProgressioncounter.Text);
            Assert.Equal("1/2", Shown());

            _server.Push("messaging", Progress(true));
            FeatureLogin.WaitUntil(() => Shown() == "2/2");

            _server.Push("messaging", "{\"id\":\"m-9\",\"type\":\"hidden-objects.achieved\",\"payload\":{\"itemsToCollect\":[{\"id\":\"3\",\"collected\":true}," +
                "{\"id\":\"7\",\"collected\":true},{\"id\":\"9\",\"collected\":false}]}}");
            FeatureLogin.WaitUntil(() => Shown() == "2/3");
        }

        private static int _messages;

        private static string Progress(bool secondCollected) =>
            "{\"id\":\"m-" + ++_messages + "\",\"type\":\"RuleEngine.GoalProgressed\",\"payload\":{\"packageId\":\"hidden-objects\",\"ruleId\":\"r-1\"," +
            "\"userState\":{\"itemsToCollect\":[{\"id\":\"3\",\"collected\":true},{\"id\":\"7\",\"collected\":" + (secondCollected ? "true" : "false") + "}]}}}";

        private sealed class Registrator : IWidgetRegistrator
        {
            public ConcurrentQueue<object> Registered { get; } = new ConcurrentQueue<object>();

            public void RegisterWidget<TModel, TView>(TView view, TModel model) where TModel : WidgetModelBase where TView : WidgetViewBase<TModel> =>
                Registered.Enqueue(view);

            public void UnregisterWidget(WidgetModelBase model)
            {
            }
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
