/*
 * Runs the Episodes2 booster bonus end to end in a started app that is logged in against a local
 * HTTP server, with each response stored by path before the code under test asks for it. Each test
 * stores its bonus-game, payment-page, coin and round responses, publishes the start request on
 * the event bus, finds the booster view and taps its buttons. It then checks the requests the
 * server recorded and the BoosterRewardDto published on the bonus-game topic. Dispose releases
 * everything in order: the session on the app's host first, then the app, the server, the
 * variables and the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Autofac;
using BonusGame.Api.Model.Dto;
using BRITEVEX.BoosterBonus.BonusGameContainer.Models;
using BRITEVEX.BoosterBonusEpisodes2.Views;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Segmentation.API;
using EventBus;
using Monosyne.Scene.V3.Widgets;
using Server;
using SF.Common.View.Communication;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's Episodes2 booster bonus in the signed-in program: its starter's root controller takes the feature's
    /// start request and opens the booster game, which asks the bonus game service for the game's preview; the offer's
    /// upgrade is bought with gems at the server, its round played there, and the booster won handed on; a new game's parcel
    /// round is played first and the offer it leads to taken for coins.
    /// </summary>
    [Collection("App")]
    public sealed class BoosterBonusEpisodes2Tests : IDisposable
    {
        /// <summary>
        /// A content folder for this instance only, named with a GUID in "N" format (32 hex digits,
        /// no hyphens), so separate runs never share files.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "booster-e2-tests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// xUnit builds a new class instance for each Fact, so each test gets its own server and
        /// its own request log.
        /// </summary>
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public BoosterBonusEpisodes2Tests()
        {
            // Both variables are set before TestApp.Start below, which is what points the started
            // app at this folder and this server.
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            // The player holds 50 gems.
            _server.Store("ips/v2/balances", "{\"balances\":[{\"currencyId\":2,\"balance\":50}]}");
            // Caps content downloads at 10 seconds, so a stalled download ends well before a long
            // wait would.
            _app = TestApp.Start(dynamicConfig: new Dictionary<string, object> { ["external_game:default_download_timeout_sec"] = 10 });
            // A player with the gems (the SlotoBucks segment has the second currency's balance kept).
            _session = FeatureLogin.LogIn(_app, _server, LoginMode.Standalone, new[] { GameFeature.SlotoBucks }).GetAwaiter().GetResult();
        }

        [Fact]
        public void TheStartRequestOpensTheGameWithTheServersPreview()
        {
            // A round-0 preview with no items; this test checks only that opening the game fetches
            // it.
            _server.Store("bonusgame/game/e2-1", "{\"info\":{\"roundId\":0,\"picksLeft\":1},\"items\":[],\"combinations\":[]}");
            var bus = _session.Resolve<IEventBusService>();

            // Publishing through Host.Run makes the feature's handlers run on the app's own host
            // rather than the test thread.
            _app.Host.Run(() => bus.Publish("Episodes2FeatureBonusGame", "StartBonusGameRequest",
                new BonusGameData("e2-1", 0, "SpeedBoost", BonusLaunchModes.Mfe)));

            // The check is == 1, not >= 1, so a repeated preview request makes this wait time out
            // instead of passing.
            FeatureLogin.WaitUntil(() => _server.RequestsTo("bonusgame/game/e2-1").Count == 1);
        }

        [Fact]
        public void TheUpgradeIsBoughtWithGemsAndItsRoundPlayedAtTheServerGivesTheGemsBooster()
        {
            // Round 1 offers item 17 (10 spins of booster 1) and, upgraded, item 18 (15 spins of booster 2 with 3 wilds).
            _server.Store("bonusgame/game/e2-1", "{\"info\":{\"roundId\":1},\"items\":[" + Item(17, 1) + "," + Item(18, 2) + "],\"combinations\":[" +
                Goods(1, 10, 1, 2) + "," + Goods(2, 15, 2, 3) + "]}");
            // A single upgrade option costing 20 gems (currency 2, the same currency as the stored
            // balance), with page attribute 61, which the purchase request is later checked for.
            _server.Store("payment_pages/v3/Bonus_booster", "{\"options\":[{\"cost\":20,\"pageAttributeId\":61,\"currencyId\":2," +
                "\"bundle\":{\"bundleItems\":[{\"skuData\":{\"gameType\":\"highlifemysterybooster1\"}}]}}]}");
            _server.Store("user_score/coins", "100000");
            // The purchase reply leaves 30 gems, which is 50 minus the option's cost of 20.
            _server.Store("ips/v2/purchase", "{\"currencyId\":2,\"balance\":30}");
            // Playing item 18 ends the game. Goods(2, 15, 2, 3) is the reward the test expects:
            // TotalBet 100, 15 spins, booster 2, value 3.
            _server.Store("bonusgame/game/e2-1/18", "{\"roundId\":2,\"gameOver\":true,\"info\":{\"simpleValues\":{\"boosterId\":2}}," +
                "\"selectedItems\":[" + Item(18, 2) + "],\"combinations\":[" + Goods(2, 15, 2, 3) + "]}");
            // The gems the player holds are in.
            var gems = _session.Resolve<BRITEVEX.SecondCurrency.API.ISecondCurrencyBalanceService>();
            // Waits until the 50 gems have loaded, so the store button is tapped only after the
            // balance is known.
            FeatureLogin.WaitUntil(() => gems.GetCurrencyBalance(BRITEVEX.Payments.API.Model.CurrencyId.Gems) == 50);
            var bus = _session.Resolve<IEventBusService>();
            // The booster won, as a machine's booster component takes it.
            var given = new List<BoosterRewardDto>();
            // The handler can run on a thread other than the test's, so the list is locked on each
            // add and read. The using disposes the subscription when the test ends.
            using var subscription = bus.Subscribe<object>("BRITEVEX.BonusGame", "BoosterBonusRewardGiven", r => { lock (given) given.Add((BoosterRewardDto)r); });

            _app.Host.Run(() => bus.Publish("Episodes2FeatureBonusGame", "StartBonusGameRequest",
                new BonusGameData("e2-1", 0, "HighLifeMysteryBooster1", BonusLaunchModes.Mfe)));
            // The view is assigned inside the wait's predicate, so when the wait ends it holds the
            // node that was found.
            Episodes2BoosterBonusView view = null;
            FeatureLogin.WaitUntil(() => (view = _app.Host.Run(() =>
                FeatureLogin.Find<Episodes2BoosterBonusView>(_app.Resolve<IObservableViewContext>().ViewContext.View))) != null);
            // Tapping the store button starts the gem purchase; the reward should follow without
            // any other input.
            _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(view, "btn_store").Tap());

            FeatureLogin.WaitUntil(() => { lock (given) return given.Count == 1; });
            // The one purchase body is URL-unescaped before the check, because the attribute is
            // sent form-encoded.
            Assert.Contains("page_attribute_id=61", Uri.UnescapeDataString(Assert.Single(_server.RequestsTo("ips/v2/purchase")).Body));
            Assert.Single(_server.RequestsTo("bonusgame/game/e2-1/18"));
            // All four fields come from the Goods(2, 15, 2, 3) reply, not from the cheaper item
            // 17.
            Assert.Equal((100.0, 15.0, 2, 3), (given[0].TotalBet, given[0].SpinLimit, given[0].BoosterId, given[0].BoosterValue));
        }

        [Fact]
        public void TheParcelsRoundOpensTheOfferWhoseBoosterTakenForCoinsIsGiven()
        {
            // A new game (round 0) shows the parcel; once it is opened at the server, the next preview offers round 1.
            const string offer = "{\"info\":{\"roundId\":1},\"items\":[";
            // The queued reply answers the first preview request with the round-0 parcel. Later
            // preview requests get the stored round-1 offer on the next line.
            _server.Enqueue("bonusgame/game/e2-2", 200, "{\"info\":{\"roundId\":0},\"items\":[],\"combinations\":[]}");
            _server.Store("bonusgame/game/e2-2", offer + Item(17, 1) + "," + Item(18, 2) + "],\"combinations\":[" + Goods(1, 10, 1, 2) + "," + Goods(2, 15, 2, 3) + "]}");
            // This page has no bundle. Because the offer is taken for coins, its purchase must
            // never be called.
            _server.Store("payment_pages/v3/Bonus_booster", "{\"options\":[{\"cost\":20,\"pageAttributeId\":61,\"currencyId\":2}]}");
            // Opening the parcel is a request to path 2; its reply keeps the game running so the
            // offer follows.
            _server.Store("bonusgame/game/e2-2/2", "{\"roundId\":1,\"gameOver\":false,\"info\":{},\"selectedItems\":[],\"combinations\":[]}");
            _server.Store("user_score/coins", "100000");
            // Taking item 17 ends the game with booster 1, 10 spins and value 2.
            _server.Store("bonusgame/game/e2-2/17", "{\"roundId\":2,\"gameOver\":true,\"info\":{\"simpleValues\":{\"boosterId\":1}}," +
                "\"selectedItems\":[" + Item(17, 1) + "],\"combinations\":[" + Goods(1, 10, 1, 2) + "]}");
            var bus = _session.Resolve<IEventBusService>();
            var given = new List<BoosterRewardDto>();
            using var subscription = bus.Subscribe<object>("BRITEVEX.BonusGame", "BoosterBonusRewardGiven", r => { lock (given) given.Add((BoosterRewardDto)r); });

            _app.Host.Run(() => bus.Publish("Episodes2FeatureBonusGame", "StartBonusGameRequest",
                new BonusGameData("e2-2", 0, "HighLifeMysteryBooster1", BonusLaunchModes.Mfe)));
            Episodes2BoosterBonusView view = null;
            FeatureLogin.WaitUntil(() => (view = _app.Host.Run(() =>
                FeatureLogin.Find<Episodes2BoosterBonusView>(_app.Resolve<IObservableViewContext>().ViewContext.View))) != null);
            // Tapping the intro button opens the parcel, which sends the request stored at path 2.
            _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(view, "btn_intro").Tap());
            // The offer of round 1 is shown: the coins' booster's 10 spins.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => view._amount_spins.TextRenderer.Text) == "10");
            // The play button takes the offer for coins, so no gem purchase happens.
            _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(view, "btn_play").Tap());

            FeatureLogin.WaitUntil(() => { lock (given) return given.Count == 1; });
            Assert.Single(_server.RequestsTo("bonusgame/game/e2-2/2"));
            // No purchase request, which confirms the coin path skipped the gem payment.
            Assert.Empty(_server.RequestsTo("ips/v2/purchase"));
            Assert.Equal((10.0, 1, 2), (given[0].SpinLimit, given[0].BoosterId, given[0].BoosterValue));
        }

        /// <summary>
        /// Builds one item, for example {"itemId":17,"info":{"feature":1}}. Each doubled brace is a
        /// literal brace in the interpolated string.
        /// </summary>
        private static string Item(int id, int feature) => $"{{\"itemId\":{id},\"info\":{{\"feature\":{feature}}}}}";

        /// <summary>
        /// Builds a combination whose feature id matches the items' feature, with a GOODS reward.
        /// totalBet 100 and machineId 5 are fixed; the spins, booster and value come from the
        /// arguments.
        /// </summary>
        private static string Goods(int feature, int spins, int booster, int value) =>
            $"{{\"features\":[{{\"id\":{feature}}}],\"rewards\":[{{\"type\":\"GOODS\",\"info\":{{\"totalBet\":100,\"machineId\":5," +
            $"\"spinLimit\":{spins},\"featureModeInfo\":{{\"boosterId\":{booster},\"boosterValue\":{value}}}}}}}]}}";

        public void Dispose()
        {
            // The session scope is disposed on the app's host and before the app itself, whose
            // container it belongs to.
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            // An IOException here is ignored, so a file that is still held open does not fail
            // teardown.
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
