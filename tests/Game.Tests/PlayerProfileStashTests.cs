/*
 * Drives the player profile's Stash tab end to end: each test stores the page's details as JSON
 * sources on `_server`, opens the stash through `OpenStash`, and reads the item slots of the
 * resulting panel. The constructor registers an event-bus command binder before the app starts, so
 * requests for card package info on "BRITEVEX.SlotoCards" are answered by `PackagesInfoCommand`.
 * That command records every request in the static `PacksAsked` queue. Small string builders
 * (`Details`, `SubFeature`, `Pack`) assemble the server answers, and `Dispose` tears everything
 * down in the same order as the inbox tests.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.PlayerProfile.API;
using BRITEVEX.PlayerProfile.Inbox.View.Collect;
using BRITEVEX.PlayerProfile.Stash.View;
using BRITEVEX.PlayerProfile.Stash.View.StarterKitTooltip;
using BRITEVEX.PlayerProfile.View;
using BRITEVEX.Segmentation.API;
using BRITEVEX.SlotoCards.API.Commands.Params;
using BRITEVEX.SlotoCards.API.Model;
using DynamicConfig;
using EventBus;
using EventBus.Events.Data;
using EventBus.Extensions;
using EventBus.Extensions.Commands;
using Monosyne.Scene.V3;
using Server;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using SF.Common.View.Communication;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The player profile's Stash tab (089) in the running program: the profile opened on
    /// "BRITEVEX.PlayerProfile"/"OpenPlayerProfile" and the stash tab tapped reads the page's data ("details",
    /// sub-feature "stash") and shows what the player holds; its starter kits show their artwork and the cards they give.
    /// </summary>
    [Collection("App")]
    public sealed class PlayerProfileStashTests : IDisposable
    {
        /// <summary>
        /// SlotoBucks stash source with balance 12; other tests expect this count to be shown and
        /// raised by collected amounts.
        /// </summary>
        private const string SlotoBucks = "{\"service\":{\"code\":0},\"source\":\"sloto-bucks-stash\",\"data\":{\"skuId\":200031,\"balance\":12}}";
        private const string ExtraPicks = "{\"service\":{\"code\":0},\"source\":\"blast-extra-picks\",\"data\":{\"skuId\":91,\"count\":3}}";
        /// <summary>
        /// A picks source with count 0, used to show that an item the player does not hold gets no
        /// slot.
        /// </summary>
        private const string NoDoorsPicks = "{\"service\":{\"code\":0},\"source\":\"doors-extra-picks\",\"data\":{\"skuId\":76,\"count\":0}}";

        /// <summary>
        /// Static, so it is shared by every test instance in the collection; the starter kit test
        /// drains it before opening the stash.
        /// </summary>
        private static readonly ConcurrentQueue<string[]> PacksAsked = new ConcurrentQueue<string[]>();

        private readonly string _root = Path.Combine(Path.GetTempPath(), "player-profile-stash-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        /// <summary>
        /// The logged-in scope, disposed through the host in Dispose.
        /// </summary>
        private ILifetimeScope _session;

        public PlayerProfileStashTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            // The cards feature (123's SlotoCards) is not in the build: its packs are described here, as it would.
            _app = TestApp.Start(beforeStart: b =>
            {
                // The binder is registered before the app starts. Its command is registered AsSelf
                // as well, so the binder's To<PackagesInfoCommand>() can be resolved from the
                // container.
                b.RegisterType<SlotoCardsStandInBinder>().As<IEventBusCommandsBinder>().SingleInstance();
                b.RegisterType<PackagesInfoCommand>().As<IEventBusCommand>().AsSelf();
            });
            // Logs in standalone with both PlayerProfile and Stash enabled; Inbox is also granted
            // so the inbox tab can be reached in the SlotoBucks collect test.
            _session = FeatureLogin.LogIn(_app, _server, BRITEVEX.Contracts.Session.LoginMode.Standalone,
                new[] { GameFeature.PlayerProfile, GameFeature.Stash },
                GameFeatureString.PlayerProfile, GameFeatureString.Stash, GameFeatureString.Inbox).GetAwaiter().GetResult();
            // The stash's home item is told what the player holds (the profile's layout carries it).
            _server.Store("player_profile/info", "{\"name\":\"Bob\",\"subFeatures\":[" +
                                                 SubFeature("stash", 1, "{\"data\":" + Details(SlotoBucks) + "}") + "," + SubFeature("inbox", 2, "{}") + "]}");
        }

        [Fact]
        public void The_stash_tab_shows_the_items_the_player_holds_with_their_counts()
        {
            // Three sources arrive, but NoDoorsPicks has count 0. The expected slots are therefore
            // 200031 (12), then 91 (3), and slot 2 stays in its default state.
            _server.Store("player_profile/details", Details(SlotoBucks, NoDoorsPicks, ExtraPicks));

            var items = OpenStash();

            // Exactly one details request is expected, and its query names the stash sub-feature.
            Assert.Contains("subFeature=stash", _server.RequestsTo("player_profile/details").Single().Query);
            _app.Host.Run(() =>
            {
                // Only what the player holds is shown, in the data's order, each in its SKU's own look.
                Assert.True(items._sKUitems0.IsInState("200031"));
                Assert.Equal("12", items._sKUitems0txt_sku_1.TextRenderer.Text);
                Assert.True(items._sKUitems1.IsInState("91"));
                Assert.Equal("3", items._sKUitems1txt_sku_1.TextRenderer.Text);
                Assert.True(items._sKUitems2.IsInState("default"));
            });
        }

        [Fact]
        public void A_starter_kit_shows_its_artwork_and_a_tap_opens_the_cards_its_pack_gives()
        {
            var baseUrl = _server.BaseUrl.TrimEnd('/');
            // Two asset packs: kit-art supplies the kit's case images, and cards-art supplies the
            // card image. The kit below names them as assetId and parentAssetId.
            _server.Store("assets", "[" + Pack("kit-art", ("case_big", baseUrl + "/cdn/case_big.png"), ("case_small", baseUrl + "/cdn/case_small.png")) + "," +
                                    Pack("cards-art", ("card_gold", baseUrl + "/cdn/card_gold.png")) + "]");
            _server.Store("player_profile/details", Details(
                "{\"service\":{\"code\":0},\"source\":\"starter-kit\",\"data\":{\"kits\":[{\"type\":\"MILESTONE\",\"skuId\":223,\"count\":1," +
                "\"clientInfo\":{\"assetId\":\"kit-art\",\"parentAssetId\":\"cards-art\"},\"rewards\":[{\"skuId\":43,\"skuData\":{\"packageId\":77}}]}]}}"));
            // Empties the shared queue so the Single below sees only the request made by this
            // test.
            while (PacksAsked.TryDequeue(out _))
            {
            }

            var items = OpenStash();

            // The kit's only reward has packageId 77, so exactly one package request is expected,
            // holding just "77".
            Assert.Equal(new[] { "77" }, PacksAsked.Single());
            _app.Host.Run(() =>
            {
                Assert.True(items._sKUitems0.IsInState("dynamic"));
                Assert.Equal(baseUrl + "/cdn/case_big.png", items._sKUitems0dynamicHolder.Children.OfType<WebImageNode>().Single().Url);
                var card = items._sKUitems0tooltipcardsHolder.FindByType<StashDetailedTooltipRewardItemView>().Single();
                // The count "2" is the totalCount that PackagesInfoCommand gives every package.
                Assert.Equal("2", card._txt.TextLineRenderer.Text);
                Assert.Equal(baseUrl + "/cdn/card_gold.png", card._cardHolder.Children.OfType<WebImageNode>().Single().Url);

                // The tap runs in the same Host.Run as the asserts, so the tooltip state is
                // checked right after it.
                items._sKUitems0itemBtn.Tap();
                Assert.True(items._sKUitems0tooltip.IsInState("rightTooltip"));
            });
        }

        [Fact]
        public void Two_starter_kits_each_show_their_artwork_in_their_own_slot()
        {
            var baseUrl = _server.BaseUrl.TrimEnd('/');
            _server.Store("assets", "[" + Pack("kit-art", ("case_big", baseUrl + "/cdn/case_big.png"), ("case_small", baseUrl + "/cdn/case_small.png")) + "," +
                                    Pack("cards-art", ("card_gold", baseUrl + "/cdn/card_gold.png")) + "]");
            const string kit = "{\"type\":\"MILESTONE\",\"skuId\":223,\"count\":1," +
                               "\"clientInfo\":{\"assetId\":\"kit-art\",\"parentAssetId\":\"cards-art\"},\"rewards\":[{\"skuId\":43,\"skuData\":{\"packageId\":77}}]}";
            // The same kit appears twice; both slots 0 and 1 must receive the big case image.
            _server.Store("player_profile/details", Details(
                "{\"service\":{\"code\":0},\"source\":\"starter-kit\",\"data\":{\"kits\":[" + kit + "," + kit + "]}}"));

            var items = OpenStash();

            _app.Host.Run(() =>
            {
                Assert.Equal(baseUrl + "/cdn/case_big.png", items._sKUitems0dynamicHolder.Children.OfType<WebImageNode>().Single().Url);
                Assert.Equal(baseUrl + "/cdn/case_big.png", items._sKUitems1dynamicHolder.Children.OfType<WebImageNode>().Single().Url);
            });
        }

        [Fact]
        public void Tapping_the_SlotoBucks_opens_their_info_pages()
        {
            _server.Store("player_profile/details", Details(SlotoBucks, ExtraPicks));
            var asked = new ConcurrentQueue<string>();
            // The SlotoBucks info request is answered here with Nothing, and the origin it carried
            // is recorded; the subscription ends with the using block.
            using (_app.Host.Run(() => _session.Resolve<IEventBusService>().SubscribeRequest<InfoPagesAsked, UnitSerializable>(
                       "BRITEVEX.SlotoBucks", "ShowInfoPages", (info, cts) =>
                       {
                           asked.Enqueue(info.OpenedFrom);
                           return Task.FromResult(UnitSerializable.Nothing);
                       })))
            {
                var items = OpenStash();

                // The extra picks slot is tapped first and the SlotoBucks slot second. Only one
                // info request is expected from the two taps, and it must come from the stash
                // page.
                _app.Host.Run(() => items._sKUitems1itemBtn.Tap());
                _app.Host.Run(() => items._sKUitems0itemBtn.Tap());

                FeatureLogin.WaitUntil(() => asked.Count == 1);
            }
            Assert.Equal("StashPage", asked.Single());
        }

        [Fact]
        public void The_info_button_explains_the_stash_in_a_popup()
        {
            _server.Store("player_profile/details", Details(SlotoBucks));
            OpenStash();
            var view = ProfileView();

            // The stash page is already open; the info button sits on the head item view, and the
            // popup is looked for in the main view context.
            _app.Host.Run(() => view.FindByType<StashHeadItemScrollView>().Single()._btnInfo.Tap());

            FeatureLogin.WaitUntil(() => _app.Host.Run(() =>
                _app.Resolve<IObservableViewContext>().ViewContext.View.FindByType<StashInfoPopup>().Any()));
        }

        [Fact]
        public void SlotoBucks_collected_from_an_inbox_gift_raise_the_stash_count()
        {
            // Queued answers are served in order: the stash's details request gets the balance of
            // 12, and the later inbox request gets the coins bonus.
            _server.Enqueue("player_profile/details", 200, Details(SlotoBucks));
            _server.Enqueue("player_profile/details", 200, "{\"aggregate\":[{\"service\":{\"code\":0},\"source\":\"bonus-frontend-full\",\"data\":{\"aggregate\":[" +
                "{\"bonusId\":\"b1\",\"bonusType\":\"COMPENSATION\",\"isAvailableToCollect\":false,\"skuUnits\":[{\"skuId\":\"Coins\",\"skuData\":{\"amount\":500}}]}]}}]}");
            // The collect answer grants 5 of sku 200031, the SlotoBucks sku, so the stash text is
            // expected to go from 12 to 17 without being reopened.
            _server.Store("user_bonuses/b1/collect", "{\"bonusId\":\"b1\",\"balance\":1500,\"bonusSkuId\":0,\"skuUnitResults\":[" +
                "{\"skuUnit\":{\"skuId\":200031,\"skuData\":{\"amount\":5}},\"rewardResult\":{\"result\":\"granted\"}}]}");
            var items = OpenStash();
            var view = ProfileView();

            // The stash tab's items panel is kept in items while the inbox tab is opened through
            // the same profile view.
            _app.Host.Run(() => view.FindByType<BRITEVEX.PlayerProfile.Inbox.View.InboxNavigationView>().Single()._btnTabInbox.Tap());
            InboxGroupItemView group = null;
            FeatureLogin.WaitUntil(() => (group = _app.Host.Run(() => view.FindByType<InboxGroupItemView>().FirstOrDefault())) != null);
            _app.Host.Run(() => group._expandButton.Tap());
            InboxInnerItemView gift = null;
            FeatureLogin.WaitUntil(() => (gift = _app.Host.Run(() => view.FindByType<InboxInnerItemView>().FirstOrDefault())) != null);
            _app.Host.Run(() => gift._collectBtn.Tap());

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => items._sKUitems0txt_sku_1.TextRenderer.Text) == "17");
            Assert.Single(_server.RequestsTo("user_bonuses/b1/collect"));
        }

        /// <summary>Opens the profile, taps the stash tab, and waits for the stash page's items panel.</summary>
        private StashDetailedItemScrollView OpenStash()
        {
            // Opens the profile on its Home page, then switches to the stash tab. The panel is
            // found by polling because it is built after the details answer arrives.
            _app.Host.Run(() => _session.Resolve<IEventBusService>().Publish("BRITEVEX.PlayerProfile", "OpenPlayerProfile", PlayerProfilePageType.Home));
            PlayerProfileView view = null;
            FeatureLogin.WaitUntil(() => (view = _app.Host.Run(() => ProfileView())) != null);

            _app.Host.Run(() => view.FindByType<StashNavigationScrollWithPageView>().Single()._btnTabStash.Tap());

            StashDetailedItemScrollView items = null;
            FeatureLogin.WaitUntil(() => (items = _app.Host.Run(() => view.FindByType<StashDetailedItemScrollView>().FirstOrDefault())) != null);
            return items;
        }

        /// <summary>
        /// May return null while the profile is not yet shown; callers poll or read it inside
        /// Host.Run.
        /// </summary>
        private PlayerProfileView ProfileView() =>
            _app.Resolve<IObservableViewContext>().ViewContext.View.FindByType<PlayerProfileView>().FirstOrDefault();

        /// <summary>
        /// Builds one subFeatures entry, always at position Left, with info inserted as raw JSON.
        /// </summary>
        private static string SubFeature(string name, int priority, string info) =>
            "{\"name\":\"" + name + "\",\"priority\":" + priority + ",\"position\":\"Left\",\"info\":" + info + "}";

        /// <summary>
        /// Joins raw source objects into the details aggregate; for example Details(SlotoBucks)
        /// yields an aggregate holding that one source.
        /// </summary>
        private static string Details(params string[] sources) => "{\"aggregate\":[" + string.Join(",", sources) + "]}";

        /// <summary>
        /// Builds one asset pack: an id and one image entry per (name, url) pair, with the url
        /// stored as the entry's data.
        /// </summary>
        private static string Pack(string id, params (string name, string url)[] images) =>
            "{\"id\":\"" + id + "\",\"data\":[" + string.Join(",", images.Select(i => "{\"name\":\"" + i.name + "\",\"type\":2,\"data\":\"" + i.url + "\"}")) + "]}";


        /// <summary>
        /// Reads the request's OpenedFrom value; the cast fails if the value is not a string, and
        /// the indexer fails if the key is missing.
        /// </summary>
        private sealed class InfoPagesAsked : IFastDeserializable
        {
            public string OpenedFrom;

            public void Deserialize(IDictionary<string, object> data) => OpenedFrom = (string)data["OpenedFrom"];
        }

        private class SlotoCardsStandInBinder : GenericCommandBinder
        {
            public SlotoCardsStandInBinder(IEventBusSubscriber subscriber) : base(subscriber, "BRITEVEX.SlotoCards")
            {
                // Answers GetCollectiblesPackagesInfo on the "BRITEVEX.SlotoCards" topic with
                // PackagesInfoCommand.
                Bind("GetCollectiblesPackagesInfo").To<PackagesInfoCommand>().Build();
            }
        }

        /// <summary>Each pack asked for holds two gold cards.</summary>
        private class PackagesInfoCommand : EventBusCommand<GetCollectiblesPackagesInfoCommandParams>
        {
            public PackagesInfoCommand(ResponseWithTopic responseWithTopic, IEventBusService busService)
                : base(responseWithTopic, busService)
            {
            }

            protected override Task ProcessCommand(GetCollectiblesPackagesInfoCommandParams asked)
            {
                // Records the ids before answering. Each id is parsed with long.Parse, so a
                // non-numeric package id would throw here.
                PacksAsked.Enqueue(asked.PackageIds);
                Result = new AllPackagesInfoDto
                {
                    info = asked.PackageIds.Select(id => new PackageInfoDto
                    {
                        packageId = long.Parse(id),
                        cardTypes = new[] { new CardTypeDto { typeName = "GOLD", totalCount = 2 } }
                    }).ToArray()
                };
                return Task.CompletedTask;
            }
        }

        public void Dispose()
        {
            _app.Host.Run(() => _session?.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
