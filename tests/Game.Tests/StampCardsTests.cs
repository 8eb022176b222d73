using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Autofac;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.PaymentPageFacelift.View;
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
    /// and kept, its usable tiles only, for its popup. The lobby's payment page asks for the card too
    /// ("StampCards"/"InitStampsPaymentPageFacelift"), with its free stamps tutorial and its feature info; without the
    /// mini-game, a machine's reward controller shows the granted stamps' and the completed card's popups.
    /// </summary>
    [Collection("App")]
    public sealed class StampCardsTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "stampcards-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private ILifetimeScope _session;

        public StampCardsTests()
        {
            Machine15.WriteContent(_root);
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
        }

        /// <summary>Signs in a player of the stamp cards' segment (and of the given ones) with the given features; the stamp
        /// cards' root controller has started.</summary>
        private void SignIn(GameFeature[] segments, params GameFeatureString[] features)
        {
            _session = FeatureLogin.SignIn(_app, _server, LoginMode.Standalone, segments.Append(GameFeature.StampCards_PaymentFacelift).ToArray(), features).GetAwaiter().GetResult();
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => _app.Resolve<ModulesOrchestrator>().GetByTag("StampCardsRootController")) != null);
        }

        private void SignInWithTheMiniGame() => SignIn(new GameFeature[0], GameFeatureString.StampCardMiniGame);

        private IEventBusService Bus => _app.Resolve<IEventBusService>();

        [Fact]
        public void A_purchase_s_stamp_card_is_shown_in_the_extra_benefits_box_with_its_earned_stamps()
        {
            SignInWithTheMiniGame();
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
            SignInWithTheMiniGame();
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
            SignInWithTheMiniGame();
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
            SignInWithTheMiniGame();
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
            SignInWithTheMiniGame();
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

        private ContainerNode Root => ((SF.Common.View.ViewContext)_app.Resolve<IModulesOrchestrator>().RootViewContext).View;

        private static string Card(int target, int reached, params string[] stampTypes) =>
            "{\"cards\":[{\"targetStampsCount\":" + target + ",\"reachedStampsCount\":" + reached + ",\"rewardAmount\":50000," +
            "\"bonusMultiplier\":1,\"expireIn\":3600000,\"stampTypes\":[" + string.Join(",", stampTypes.Select(t => "\"" + t + "\"")) + "]}]}";

        /// <summary>
        /// The player's purchase has brought the card (its expiration read, as the purchase result does); the lobby's payment
        /// page is opened, and its stamp card, once the page has added it, is given; the page is given too.
        /// </summary>
        private (PaymentPageFaceliftPopup page, PaymentPageFaceliftStampCardView card) OpenPaymentPage()
        {
            _server.Store("payment_pages/standardBankOffer", "{\"cardHolders\":[{\"positionId\":0,\"cards\":[{\"type\":\"Coins\",\"options\":[" +
                "{\"optionId\":11,\"pageAttributeId\":44,\"paymentPageId\":9,\"cost\":4.99,\"currencyId\":1,\"mobileProductName\":\"coins_1\"," +
                "\"mainBenefits\":[{\"skuId\":0,\"data\":{\"amount\":1000000}}]}]}]}]}");
            _session.Resolve<IStampCardsIndicationService>().UpdateExpirationTime().GetAwaiter().GetResult();
            _app.Host.Run(() =>
            {
                FeatureLogin.ShowLobby(_session);
                var lobby = _session.Resolve<IModulesOrchestrator>();
                var opener = new PaymentPageFaceliftTests.PageOpener(_session.Resolve<BRITEVEX.AutofacExtensions.Factories.ICommandFactory>());
                opener.SetViewContext(lobby.RootViewContext);
                lobby.AddController(opener);
            });
            PaymentPageFaceliftStampCardView card = null;
            FeatureLogin.WaitUntil(() => (card = _app.Host.Run(() => FeatureLogin.Find<PaymentPageFaceliftStampCardView>(Root))) != null, 30000);
            return (_app.Host.Run(() => FeatureLogin.Find<PaymentPageFaceliftPopup>(Root)), card);
        }

        private int StampsIn(PaymentPageFaceliftStampCardView card, string state) => _app.Host.Run(() =>
            card.StampContainer.Children.OfType<PaymentPageFaceliftStampView>().Count(s => s._stampStar.StateMachine.ActiveState.Id == state));

        /// <summary>The payment page asks for the stamp card: the card's stamps, the earned ones full, and its prize are shown in
        /// the page; once the page has come in, the one stamp still missing is highlighted as the last.</summary>
        [Fact]
        public void The_payment_page_shows_the_stamp_card_and_highlights_its_last_stamp_once_the_page_has_come_in()
        {
            SignIn(new GameFeature[0]);
            _server.Store("stamp", Card(6, 5, "REGULAR", "REGULAR", "REGULAR", "REGULAR", "REGULAR"));

            var (page, card) = OpenPaymentPage();

            FeatureLogin.WaitUntil(() => StampsIn(card, "fullStamp") == 5);
            Assert.Same(card, _app.Host.Run(() => page.StampItContainer.Children.Single()));
            Assert.Equal("50,000", _app.Host.Run(() => card._txt_amount.TextRenderer.Text));
            Assert.Equal(0, StampsIn(card, "lastStamp"));

            _app.Host.Run(() => SF.Common.UI.EventFilter.SceneEvents.Raise(page.PaymentPageMain, page.EnteringFinishedEvent));

            FeatureLogin.WaitUntil(() => StampsIn(card, "lastStamp") == 1);
        }

        /// <summary>A card whose time runs out while the payment page shows it is read again from the server, and the page then
        /// shows the card the server gives.</summary>
        [Fact]
        public void A_card_whose_time_runs_out_on_the_payment_page_is_read_again_and_the_new_card_shown()
        {
            SignIn(new GameFeature[0]);
            _server.Store("stamp", Card(6, 5, "REGULAR", "REGULAR", "REGULAR", "REGULAR", "REGULAR").Replace("\"expireIn\":3600000", "\"expireIn\":3000"));

            var (page, _) = OpenPaymentPage();
            var read = _server.RequestsTo("stamp").Count;
            _server.Store("stamp", Card(4, 1, "REGULAR").Replace("\"rewardAmount\":50000", "\"rewardAmount\":70000"));

            FeatureLogin.WaitUntil(() => _server.RequestsTo("stamp").Count > read, 30000);
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => page.StampItContainer.Children.OfType<PaymentPageFaceliftStampCardView>()
                .Any(card => card._txt_amount.TextRenderer.Text == "70,000")), 30000);
        }

        /// <summary>A card with no stamp yet, while the tutorials service still has the free stamps tutorial: once the page has come
        /// in, the tutorial's step is proceeded (the server grants three stamps) and, once its popup has been shown, the card shows the three.</summary>
        [Fact]
        public void A_card_with_no_stamp_gets_the_free_stamps_of_the_tutorial_once_the_page_has_come_in()
        {
            _server.Store("tutorials", "{\"available\":[\"StampCardsFreeStamps\"]}");
            var step = "{\"position\":1,\"stepData\":{\"dataType\":\"unknown\"},\"rewards\":[]}";
            _server.Store("tutorial/steps", "[" + step + "]");
            _server.Store("tutorial/step", step);
            _server.Store("public/v2/proceed", "{\"tutorial\":null,\"stepRewardResults\":[]}");
            SignIn(new[] { GameFeature.FtrTutorial });
            _server.Store("stamp", Card(4, 0));

            var (page, card) = OpenPaymentPage();
            // The card read again after the tutorial's step has the three stamps it granted.
            _server.Store("stamp", Card(4, 3, "REGULAR", "REGULAR", "REGULAR"));
            FeatureLogin.WaitUntil(() => StampsIn(card, "emptyStamp") == 4);
            _app.Host.Run(() => SF.Common.UI.EventFilter.SceneEvents.Raise(page.PaymentPageMain, page.EnteringFinishedEvent));

            FeatureLogin.WaitUntil(() => StampsIn(card, "fullStamp") == 3, 30000);
            Assert.Contains(_server.RequestsTo("public/v2/proceed"), r => (r.Body + r.Query).Contains("type=StampCardsFreeStamps"));
        }

        /// <summary>For a player with the golden stamp's indication, the card's info button opens the stamp cards' feature info.</summary>
        [Fact]
        public void The_cards_info_button_opens_the_stamp_cards_feature_info()
        {
            SignIn(new GameFeature[0], GameFeatureString.StampCardGoldenStampIndication);
            _server.Store("stamp", Card(6, 2, "REGULAR", "GOLDEN"));
            // The feature info's pack for the stamp cards' skin: its manifest and its one page.
            _server.Store("cdn/p1.png", "P1");
            _server.Store("assets", "[{\"id\":\"feature_info_stampCards\",\"data\":[{\"name\":\"feature_info_manifest\",\"type\":3," +
                                    "\"data\":\"{\\\"pageResources\\\":[\\\"page1\\\"]}\"},{\"name\":\"page1\",\"type\":2,\"data\":\"" +
                                    _server.BaseUrl.TrimEnd('/') + "/cdn/p1.png\"}]}]");
            var (_, card) = OpenPaymentPage();
            FeatureLogin.WaitUntil(() => StampsIn(card, "fullStamp") == 1);

            _app.Host.Run(() => card._btn_info.Tap());

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<BRITEVEX.StampCards.FeatureInfo.View.StampCardsFeatureInfoView>(Root)) != null, 30000);
        }

        /// <summary>With the stamp mini-game, the card's info button opens the preview of the card's mini-game (its popup).</summary>
        [Fact]
        public void With_the_mini_game_the_cards_info_button_opens_the_preview_of_its_mini_game()
        {
            SignInWithTheMiniGame();
            _server.Store("stamp", Card(6, 2, "REGULAR", "REGULAR").Replace("\"stampTypes\"", "\"currentGame\":{\"items\":[" +
                "{\"itemId\":1,\"itemType\":\"GOLD\",\"rewards\":[{\"skuId\":\"0\",\"skuData\":{\"amount\":250000}}]}]},\"stampTypes\""));
            var (_, card) = OpenPaymentPage();
            FeatureLogin.WaitUntil(() => StampsIn(card, "fullStamp") == 2);

            _app.Host.Run(() => card._btn_info.Tap());

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<BRITEVEX.StampCards.View.Reward.PaymentPageFaceliftStampMiniGamePopupView>(Root)) != null, 30000);
        }

        /// <summary>The machine's stamp reward controller, made as 064's slot composite controller makes it (the mini-game off).</summary>
        private (SF.Common.UI.IViewContext context, SF.Common.Controllers.Infra.ControllerBase controller) StartTheRewardController()
        {
            var context = _app.Host.Run(() => _app.Resolve<SF.Common.View.Communication.IObservableViewContext>().ViewContext);
            var controller = _app.Host.Run(() => _session.Resolve<IStampCardsStarter>().GetStampCardsRewardController(context));
            Assert.IsType<BRITEVEX.StampCards.Controller.PaymentPageFacelift.PaymentPageFaceliftStampRewardController>(controller);
            _app.Host.Run(() => controller.Start());
            return (context, controller);
        }

        private BRITEVEX.StampCards.View.Reward.PaymentPageFaceliftStampRewardPopupView RewardPopup(SF.Common.UI.IViewContext context) => _app.Host.Run(() =>
            FeatureLogin.Find<BRITEVEX.StampCards.View.Reward.PaymentPageFaceliftStampRewardPopupView>(((SF.Common.View.ViewContext)context).View));

        /// <summary>Stamps the server grants ("stamps.granted") show the stamp reward popup with the card's stamps; its close button
        /// closes it.</summary>
        [Fact]
        public void Granted_stamps_show_the_stamp_reward_popup_until_it_is_closed()
        {
            SignIn(new GameFeature[0]);
            var (context, controller) = StartTheRewardController();

            _server.Push("messaging", "{\"id\":\"m1\",\"type\":\"stamps.granted\",\"payload\":{\"previousStampsAmount\":2,\"grantedStampsAmount\":1," +
                                      "\"targetStampsAmount\":6,\"bonusMultiplier\":1,\"stampTypes\":[\"REGULAR\"],\"source\":\"PURCHASE\",\"expireIn\":60000}}");

            FeatureLogin.WaitUntil(() => RewardPopup(context) != null, 30000);
            _app.Host.Run(() => RewardPopup(context)._btnClose.Tap());
            FeatureLogin.WaitUntil(() => RewardPopup(context) == null);
            _app.Host.Run(() => controller.Dispose());
        }

        /// <summary>A player of the stamp cards' segment opens machine 15: its slot adds the stamp cards' reward controller, and stamps
        /// the server then grants show their reward popup in the machine.</summary>
        [Fact]
        public void In_a_machine_opened_by_a_player_of_the_stamp_cards_segment_granted_stamps_show_their_reward_popup()
        {
            SignIn(new[] { GameFeature.StampCardsSegment });
            _app.Resolve<DynamicConfig.DynamicConfigStore>().Set("stage_data:video_slots_service_path", _server.BaseUrl + "slots/");
            _server.Store("user_messages/trigger", "{\"messages\":[]}");
            Machine15.Load(_app, _server, _session);

            _server.Push("messaging", "{\"id\":\"m1\",\"type\":\"stamps.granted\",\"payload\":{\"previousStampsAmount\":2,\"grantedStampsAmount\":1," +
                                      "\"targetStampsAmount\":6,\"bonusMultiplier\":1,\"stampTypes\":[\"REGULAR\"],\"source\":\"PURCHASE\",\"expireIn\":60000}}");

            FeatureLogin.WaitUntil(() => RewardPopup(_app.Resolve<SF.Common.View.IObservableMachineViewContext>().ViewContext) != null, 30000);
        }

        /// <summary>A completed card's bonus created on the server ("bonus.created", the lucky stamp card) shows the card completed
        /// popup with the player's completed card bonus; its collect button collects it and flies its coins.</summary>
        [Fact]
        public void A_completed_cards_popup_collects_its_bonus_and_flies_its_coins()
        {
            _server.Store("user_bonuses", "{\"bonuses\":[{\"bonusId\":\"sc-1\",\"bonusType\":\"StampCardCompleted\"," +
                                          "\"skuUnits\":[{\"skuId\":\"0\",\"skuData\":{\"amount\":50000}}]}]}");
            _server.Store("user_bonuses/sc-1/collect", "{\"skuUnitResults\":[{\"skuUnit\":{\"skuId\":\"Coins\",\"skuData\":{\"amount\":50000}}}]}");
            SignIn(new GameFeature[0]);
            var flown = new System.Collections.Concurrent.ConcurrentQueue<double>();
            using var coins = Bus.Subscribe<BRITEVEX.CoinsFlyAnimation.Api.Settings.CoinsFlyFixedAnimationParameters>("BRITEVEX.Arena:Coins", "StartCoinsAnimation",
                p => flown.Enqueue(p.CoinsDecreaseDelta));
            var (context, controller) = StartTheRewardController();

            _server.Push("messaging", "{\"id\":\"m2\",\"type\":\"bonus.created\",\"payload\":{\"bonusId\":\"sc-1\",\"bonusType\":\"StampCardCompleted\"," +
                                      "\"bonusTypeId\":\"LuckyStampCard1\",\"additionalData\":{\"previousStampsAmount\":5,\"grantedStampsAmount\":1," +
                                      "\"targetStampsAmount\":6,\"bonusMultiplier\":1,\"stampTypes\":\"REGULAR\",\"baseReward\":50000}}}");

            FeatureLogin.WaitUntil(() => RewardPopup(context) != null, 30000);
            _app.Host.Run(() => RewardPopup(context)._btnCollect.Tap());

            FeatureLogin.WaitUntil(() => !flown.IsEmpty, 30000);
            Assert.Single(_server.RequestsTo("user_bonuses/sc-1/collect"));
            Assert.Equal(50000d, flown.Single());
            FeatureLogin.WaitUntil(() => RewardPopup(context) == null);
            _app.Host.Run(() => controller.Dispose());
        }

        /// <summary>Once the completed card's bonus is collected, closing the popup of stamps granted afterwards collects nothing
        /// more.</summary>
        [Fact]
        public void Closing_the_popup_of_stamps_granted_after_a_collected_card_collects_the_card_s_bonus_no_more()
        {
            _server.Store("user_bonuses", "{\"bonuses\":[{\"bonusId\":\"sc-1\",\"bonusType\":\"StampCardCompleted\"," +
                                          "\"skuUnits\":[{\"skuId\":\"0\",\"skuData\":{\"amount\":50000}}]}]}");
            _server.Store("user_bonuses/sc-1/collect", "{\"skuUnitResults\":[{\"skuUnit\":{\"skuId\":\"Coins\",\"skuData\":{\"amount\":50000}}}]}");
            SignIn(new GameFeature[0]);
            var (context, controller) = StartTheRewardController();
            _server.Push("messaging", "{\"id\":\"m2\",\"type\":\"bonus.created\",\"payload\":{\"bonusId\":\"sc-1\",\"bonusType\":\"StampCardCompleted\"," +
                                      "\"bonusTypeId\":\"LuckyStampCard1\",\"additionalData\":{\"previousStampsAmount\":5,\"grantedStampsAmount\":1," +
                                      "\"targetStampsAmount\":6,\"bonusMultiplier\":1,\"stampTypes\":\"REGULAR\",\"baseReward\":50000}}}");
            FeatureLogin.WaitUntil(() => RewardPopup(context) != null, 30000);
            _app.Host.Run(() => RewardPopup(context)._btnCollect.Tap());
            FeatureLogin.WaitUntil(() => RewardPopup(context) == null, 30000);

            _server.Push("messaging", "{\"id\":\"m3\",\"type\":\"stamps.granted\",\"payload\":{\"previousStampsAmount\":0,\"grantedStampsAmount\":1," +
                                      "\"targetStampsAmount\":6,\"bonusMultiplier\":1,\"stampTypes\":[\"REGULAR\"],\"source\":\"PURCHASE\",\"expireIn\":60000}}");
            FeatureLogin.WaitUntil(() => RewardPopup(context) != null, 30000);
            _app.Host.Run(() => RewardPopup(context)._btnClose.Tap());
            FeatureLogin.WaitUntil(() => RewardPopup(context) == null);

            Assert.Single(_server.RequestsTo("user_bonuses/sc-1/collect"));
            _app.Host.Run(() => controller.Dispose());
        }

        /// <summary>What the stamp cards tell of a payment page's stamps, as they serialize it.</summary>
        private sealed class StampsShown : IFastDeserializable
        {
            public int PaymentPageType;

            public void Deserialize(IDictionary<string, object> data) => PaymentPageType = Convert.ToInt32(data["PaymentPageType"]);
        }

        public void Dispose()
        {
            if (_session != null)
                _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
