using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Autofac;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.Segmentation.API;
using BRITEVEX.StampCards.Api;
using BRITEVEX.StampCards.Api.Events;
using BRITEVEX.StampCards.Storage;
using BRITEVEX.StampCards.View.PaymentPageFacelift;
using EventBus;
using EventBus.Events.Data;
using EventBus.Extensions;
using Monosyne.Scene.V3;
using Server;
using SF.Common.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125/StampCards in the signed-in program: a player in the stamp cards' segment whose purchase brought the card's
    /// expiration from the server (`stamp`) sees the card in a payment page's extra benefits box, when the box asks for it
    /// ("StampCards"/"InitStampsExtraBenefitsBox"): a stamp for each place on the card, the earned ones filled (a
    /// golden stamp where the server says so), the coin last; the box is then told the stamps are shown (a card expired since is not). With the
    /// stamp mini-game on, a game the server pushes as ready ("stamps.minigame") is fetched from the bonus game service
    /// and kept, its usable tiles only, for its popup.
    /// </summary>
    [Collection("App")]
    public sealed class StampCardsTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "stampcards-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public StampCardsTests()
        {
            FeatureLogin.WritePlaceholderScenes(_root, "BRITEVEX.StampCards");
            var multiScene = (MultiSceneResourceAttribute)typeof(StampCardProgressIndicationView)
                .GetCustomAttributes(typeof(MultiSceneResourceAttribute), false).Single();
            foreach (var path in multiScene.Paths)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(_root, path)));
                File.WriteAllText(Path.Combine(_root, path), "");
            }
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            _session = FeatureLogin.SignIn(_app, _server, LoginMode.Standalone, new[] { GameFeature.StampCards_PaymentFacelift }, GameFeatureString.StampCardMiniGame).GetAwaiter().GetResult();
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => _app.Resolve<ModulesOrchestrator>().GetByTag("StampCardsRootController")) != null);
        }

        private IEventBusService Bus => _app.Resolve<IEventBusService>();

        [Fact]
        public void A_purchase_s_stamp_card_is_shown_in_the_extra_benefits_box_with_its_earned_stamps()
        {
            _server.Store("stamp", "{\"cards\":[{\"targetStampsCount\":6,\"reachedStampsCount\":2,\"rewardAmount\":50000," +
                                   "\"bonusMultiplier\":1,\"expireIn\":3600000,\"stampTypes\":[\"REGULAR\",\"GOLDEN\"]}]}");
            var indication = _session.Resolve<IStampCardsIndicationService>();
            indication.UpdateExpirationTime().GetAwaiter().GetResult();
            Assert.True(indication.IsIndicationEnabled);

            var shown = new List<int>();
            Bus.SubscribeDeserializableData<StampsShown>("BRITEVEX.StampCards", "ExtraBenefitsBoxStampsShown", s => shown.Add(s.PaymentPageType));
            var container = _app.Host.Run(() =>
            {
                var node = new ContainerNode(_app.Game);
                Bus.Publish("StampCards", "InitStampsExtraBenefitsBox",
                    new ExtraBenefitsBoxStampCardProgressEventData(node, PaymentPageType.GemOffer, CancellationToken.None));
                return node;
            });

            FeatureLogin.WaitUntil(() => shown.Count == 1);
            Assert.Equal((int)PaymentPageType.GemOffer, shown[0]);
            _app.Host.Run(() =>
            {
                var card = Assert.IsType<StampCardProgressIndicationView>(container.Children.Single());
                var stamps = card.StampContainer.Children;
                Assert.Equal(7, stamps.Count);
                Assert.Single(stamps.OfType<PaymentPageFaceliftGoldenStampView>());
                Assert.Equal(5, stamps.OfType<PaymentPageFaceliftStampView>().Count());
                Assert.IsType<PaymentPageFaceliftStampCoinView>(stamps.Last());
            });
        }

        [Fact]
        public void A_card_that_has_expired_since_the_purchase_is_not_shown_in_the_box()
        {
            _server.Store("stamp", "{\"cards\":[{\"targetStampsCount\":6,\"reachedStampsCount\":2,\"rewardAmount\":50000," +
                                   "\"bonusMultiplier\":1,\"expireIn\":50,\"stampTypes\":[\"REGULAR\",\"REGULAR\"]}]}");
            var indication = _session.Resolve<IStampCardsIndicationService>();
            indication.UpdateExpirationTime().GetAwaiter().GetResult();
            Thread.Sleep(100);
            Assert.False(indication.IsIndicationEnabled);

            var shown = new List<int>();
            Bus.SubscribeDeserializableData<StampsShown>("BRITEVEX.StampCards", "ExtraBenefitsBoxStampsShown", s => shown.Add(s.PaymentPageType));
            var container = _app.Host.Run(() =>
            {
                var node = new ContainerNode(_app.Game);
                Bus.Publish("StampCards", "InitStampsExtraBenefitsBox",
                    new ExtraBenefitsBoxStampCardProgressEventData(node, PaymentPageType.GemOffer, CancellationToken.None));
                return node;
            });

            _app.Host.Idle(300);
            Assert.Empty(shown);
            Assert.Empty(_app.Host.Run(() => container.Children.ToList()));
        }

        [Fact]
        public void A_ready_mini_game_pushed_by_the_server_is_kept_with_its_tiles_until_its_popup_plays_it()
        {
            _server.Store("bonusgame/game/stamp-game-1", "{\"items\":[" +
                "{\"itemId\":1,\"itemType\":\"GOLD\",\"rewards\":[{\"skuId\":\"0\",\"skuData\":{\"amount\":250000}}]}," +
                "{\"itemId\":2,\"itemType\":\"REGULAR\",\"rewards\":[{\"skuId\":\"0\",\"skuData\":{\"amount\":40000}}]}," +
                "{\"itemId\":3,\"itemType\":\"MYSTERY\",\"rewards\":[{\"skuId\":\"0\",\"skuData\":{\"amount\":1}}]}]}");
            var storage = _session.Resolve<IStampMiniGamesStorage>();

            _server.Push("messaging", "{\"id\":\"m1\",\"type\":\"stamps.minigame\",\"payload\":{\"previousStampsAmount\":5," +
                                      "\"grantedStampsAmount\":1,\"targetStampsAmount\":6,\"bonusMultiplier\":2,\"stampTypes\":[\"GOLDEN\"]," +
                                      "\"expireIn\":60000,\"minigamePreview\":{\"gameId\":\"stamp-game-1\"}}}");

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => storage.HasGame));
            var game = _app.Host.Run(() => storage.GetGame());
            Assert.Equal("stamp-game-1", game.MinigameId);
            Assert.Equal(new[] { StampType.Golden }, game.StampTypes);
            Assert.Equal(new[] { 1, 2 }, game.CurrentGame.Items.Select(i => i.ItemId));
            Assert.Equal(250000, game.CurrentGame.Items[0].GetCoinsRewardAmount());
        }

        /// <summary>In a machine, a ready game pushed by the server shows its popup; once its bottom panel has moved in (the scene's cue), the
        /// stamp button plays it at the bonus game service (pick 0).</summary>
        [Fact]
        public void A_ready_mini_game_s_popup_is_shown_and_its_stamp_button_plays_it()
        {
            _server.Store("bonusgame/game/stamp-game-1", "{\"items\":[" +
                "{\"itemId\":1,\"itemType\":\"GOLD\",\"rewards\":[{\"skuId\":\"0\",\"skuData\":{\"amount\":250000}}]}," +
                "{\"itemId\":2,\"itemType\":\"REGULAR\",\"rewards\":[{\"skuId\":\"0\",\"skuData\":{\"amount\":40000}}]}]}");
            _server.Store("bonusgame/game/stamp-game-1/0", "{\"winItemId\":2}");
            // A machine's slot is open: its composite controller (064) adds the stamp cards' reward controller.
            var context = _app.Host.Run(() => _app.Resolve<SF.Common.View.Communication.IObservableViewContext>().ViewContext);
            var slotStamps = _app.Host.Run(() => _session.Resolve<IStampCardsStarter>().GetStampCardsRewardController(context));
            _app.Host.Run(() => slotStamps.Start());

            _server.Push("messaging", "{\"id\":\"m1\",\"type\":\"stamps.minigame\",\"payload\":{\"previousStampsAmount\":5," +
                                      "\"grantedStampsAmount\":1,\"targetStampsAmount\":6,\"bonusMultiplier\":2,\"stampTypes\":[\"GOLDEN\"]," +
                                      "\"expireIn\":60000,\"minigamePreview\":{\"gameId\":\"stamp-game-1\"}}}");

            BRITEVEX.StampCards.View.Reward.PaymentPageFaceliftStampMiniGamePopupView Popup() => _app.Host.Run(() =>
                FeatureLogin.Find<BRITEVEX.StampCards.View.Reward.PaymentPageFaceliftStampMiniGamePopupView>(((SF.Common.View.ViewContext)context).View));
            FeatureLogin.WaitUntil(() => Popup() != null, 30000);
            _app.Host.Run(() => SF.Common.UI.EventFilter.SceneEvents.Raise(Popup()._botPanelStates, "showBotPanelTransition"));
            // The button answers once its text has moved to "press play" (it is disabled meanwhile).
            FeatureLogin.WaitUntil(() =>
            {
                _app.Host.Run(() => Popup()?._stampBtn.Tap());
                Thread.Sleep(300);
                return _server.RequestsTo("bonusgame/game/stamp-game-1/0").Any();
            }, 30000);
            _app.Host.Run(() => slotStamps.Dispose());
        }

        /// <summary>Once the lobby is up (the arena's "ArenaReady"), the recovery names the stamp mini-game among its types; its unfinished
        /// game at the bonus game service is read and kept for its popup.</summary>
        [Fact]
        public void An_unfinished_mini_game_the_recovery_names_is_restored_once_the_lobby_is_ready()
        {
            _app.Resolve<DynamicConfig.DynamicConfigStore>().Set("stage_data:recovery_service_path", _server.BaseUrl + "recovery/");
            _server.Store("recovery/recoverableTypes", "{\"types\":[\"StampCardsMiniGame\"]}");
            _server.Store("bonusgame/games/StampCardsMiniGame", "{\"games\":[{\"gameId\":\"stamp-game-2\"}]}");
            _server.Store("bonusgame/game/stamp-game-2", "{\"items\":[" +
                "{\"itemId\":4,\"itemType\":\"REGULAR\",\"rewards\":[{\"skuId\":\"0\",\"skuData\":{\"amount\":40000}}]}]}");
            var storage = _session.Resolve<IStampMiniGamesStorage>();

            _app.Host.Run(() => FeatureLogin.ShowLobby(_session));

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => storage.HasGame));
            var game = _app.Host.Run(() => storage.GetGame());
            Assert.Equal("stamp-game-2", game.MinigameId);
            Assert.Equal(new[] { 4 }, game.CurrentGame.Items.Select(i => i.ItemId));
        }

        /// <summary>What the stamp cards tell of a payment page's stamps, as they serialize it.</summary>
        private sealed class StampsShown : IFastDeserializable
        {
            public int PaymentPageType;

            public void Deserialize(IDictionary<string, object> data) => PaymentPageType = Convert.ToInt32(data["PaymentPageType"]);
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
