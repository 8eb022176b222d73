/*
 * Drives the extra benefits box through the event bus of a signed-in program and checks the scene
 * nodes it builds. Each test opens a payment page by publishing the popup-opened event and then
 * the box request. Both are published inside the host's Run, and the box then appears as a child
 * of the given container, which WaitForBox polls for. The constructor sets the content root and
 * server base URL before the app starts. Dispose closes the page, ends the session scope, then
 * disposes the app and server and clears both settings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autofac;
using BRITEVEX.ExtraBenefitsBox.Api.Events;
using BRITEVEX.ExtraBenefitsBox.View;
using BRITEVEX.ExtraBenefitsBox.View.Elements;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.StampCards.Api.Events;
using EventBus;
using EventBus.Events.Data;
using Monosyne.Ext.Scene;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using PaymentPageTemplate.API.Model.Benefits;
using PaymentPageTemplate.View.Benefits;
using Server;
using SF.Common.Model;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125/ExtraBenefitsBox in the signed-in program: while a payment page is open ("Payments.Popup"/"PaymentPopupOpened"),
    /// its request on "ExtraBenefitsBox"/"ExtraBenefitsBox.SetExtraBenefitsOnView" puts the box in the page's container:
    /// the key benefits in their places, the others in its list, counted on its "more" button; the box maximizes over
    /// a fade and minimizes back. With stamp-card stamps among the benefits it waits for the stamp cards to show them.
    /// </summary>
    [Collection("App")]
    public sealed class ExtraBenefitsBoxTests : IDisposable
    {
        /// <summary>
        /// A temporary directory unique to each test instance, so test instances do not share
        /// content; Dispose deletes it.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "extrabenefits-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public ExtraBenefitsBoxTests()
        {
            // Both settings are set before TestApp.Start and cleared again in Dispose, so each
            // test instance starts the app with its own root and server.
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            // Blocks on the asynchronous sign-in because a constructor cannot await; the
            // Authenticated scope it returns is disposed in Dispose.
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
            // Requests are published only once the orchestrator holds a module tagged
            // ExtraBenefitsBoxRootController, so something is listening when a test opens a page.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => _app.Resolve<ModulesOrchestrator>().GetByTag("ExtraBenefitsBoxRootController")) != null);
        }

        private IEventBusService Bus => _app.Resolve<IEventBusService>();

        /// <summary>
        /// Benefits default to Regular; only the KeyBenefit ones are expected in the box's two
        /// fixed places, and the rest go to the list.
        /// </summary>
        private static PaymentPageTemplateBenefitModel Benefit(SkuId sku, PaymentPageTemplateBenefitType type = PaymentPageTemplateBenefitType.Regular) =>
            new PaymentPageTemplateBenefitModel { SkuId = sku, ItemType = type };

        /// <summary>
        /// Publishes the page-opened event before the box request, both in one Run. The request
        /// names the same page type as the open page, which the last test shows matters, and the
        /// empty container it carries is what the box is added to.
        /// </summary>
        private ContainerNode OpenPage(PaymentPageType pageType, params PaymentPageTemplateBenefitModel[] benefits)
        {
            return _app.Host.Run(() =>
            {
                var container = new ContainerNode(_app.Game) { Id = "ExtraBenefitsContainer" };
                Bus.Publish("Payments.Popup", "PaymentPopupOpened", pageType);
                Bus.Publish("ExtraBenefitsBox", "ExtraBenefitsBox.SetExtraBenefitsOnView",
                    new SetExtraBenefitsBoxEventData { Container = container, Benefits = benefits, PaymentPageType = pageType });
                return container;
            });
        }

        private ExtraBenefitsBoxView WaitForBox(ContainerNode container)
        {
            ExtraBenefitsBoxView box = null;
            // The assignment inside the lambda keeps the box once found, so the caller gets it
            // without a second search; the scene graph is read inside the host's Run.
            FeatureLogin.WaitUntil(() => (box = _app.Host.Run(() => container.Children.OfType<ExtraBenefitsBoxView>().FirstOrDefault())) != null);
            return box;
        }

        [Fact]
        public void Shows_the_key_benefits_in_their_places_and_the_others_in_a_list_that_maximizes_over_a_fade()
        {
            // Two key benefits and two regular ones: the key ones land in _box1 and _box2 in the
            // order given, and the regular SKUs 3 and 5 fill the big list as item, separator,
            // item.
            var coins = Benefit((SkuId)0, PaymentPageTemplateBenefitType.KeyBenefit);
            var gems = Benefit((SkuId)7, PaymentPageTemplateBenefitType.KeyBenefit);
            var container = OpenPage(PaymentPageType.GemOffer, coins, Benefit((SkuId)3), gems, Benefit((SkuId)5));

            var box = WaitForBox(container);
            var maximized = false;

            _app.Host.Run(() =>
            {
                // Subscribed before the tap so the end of maximizing cannot be missed by the wait
                // further down.
                box.MaximizeEndEvent += () => maximized = true;
                Assert.Same(coins, FeatureLogin.Find<PaymentPageTemplateBenefitsHolderView>(box._box1).Benefits.Single());
                Assert.Same(gems, FeatureLogin.Find<PaymentPageTemplateBenefitsHolderView>(box._box2).Benefits.Single());
                var rows = FeatureLogin.Find<TableNode>(box._indicationContainerBig).Children;
                Assert.Equal(new[] { typeof(ExtraBenefitsBoxBenefitItem), typeof(ExtraBenefitsBoxSeparator), typeof(ExtraBenefitsBoxBenefitItem) },
                    rows.Select(r => r.GetType()));
                // The button counts only the benefits that are not key ones: four given minus two
                // key ones gives 2.
                Assert.Equal("2", box._moreBtnTxt.TextRenderer.Text);
                Assert.False(box._btnMore.Hidden);

                box._btnMore.Tap();
            });
            // Maximizing puts a FadeNode into the container beside the box.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => container.Children.OfType<FadeNode>().Any()));

            // The close button answers once the box has opened.
            FeatureLogin.WaitUntil(() => maximized);
            // Close is tapped only after maximizing ended; minimizing takes the fade away again,
            // and the wait ends once no FadeNode is left.
            _app.Host.Run(() => box._btnClose.Tap());
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => !container.Children.OfType<FadeNode>().Any()));
        }

        [Fact]
        public void A_box_opened_again_while_its_fade_goes_out_lets_the_old_fade_go_and_keeps_the_new_one()
        {
            // One regular benefit is enough for the box to have a more button to tap.
            var container = OpenPage(PaymentPageType.GemOffer, Benefit((SkuId)3));
            var box = WaitForBox(container);
            var maximized = false;
            _app.Host.Run(() => { box.MaximizeEndEvent += () => maximized = true; box._btnMore.Tap(); });
            FeatureLogin.WaitUntil(() => maximized);
            // Kept so the test can check later that this first fade leaves the graph.
            var first = _app.Host.Run(() => container.Children.OfType<FadeNode>().Single());

            // The box is opened again as soon as "more" answers, while the first fade still goes out.
            _app.Host.Run(() => box._btnClose.Tap());
            // The tap is retried inside the wait until a second fade sits beside the first, that
            // is, until the box has reopened while the first fade is still attached.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => { box._btnMore.Tap(); return container.Children.OfType<FadeNode>().Count() == 2; }));

            // The old fade must be detached within 1000 ms, which WaitUntil's factor of three
            // turns into 3000 ms, and afterwards only the new fade remains.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => first.Parent == null), 1000);
            Assert.Single(_app.Host.Run(() => container.Children.OfType<FadeNode>().ToList()));
        }

        [Fact]
        public void The_loot_box_link_of_the_page_s_art_is_the_list_s_last_row_and_opens_in_the_browser()
        {
            // The page's art is stored on the server's assets path with an entry named lootboxUrl;
            // the request below names this art by its AssetId.
            _server.Store("assets", "[{\"id\":\"page_art\",\"data\":[{\"name\":\"lootboxUrl\",\"type\":1,\"data\":\"https://lootbox.test/odds\"}]}]");
            var container = _app.Host.Run(() =>
            {
                var node = new ContainerNode(_app.Game);
                Bus.Publish("Payments.Popup", "PaymentPopupOpened", PaymentPageType.GemOffer);
                Bus.Publish("ExtraBenefitsBox", "ExtraBenefitsBox.SetExtraBenefitsOnView",
                    new SetExtraBenefitsBoxEventData { Container = node, Benefits = new[] { Benefit((SkuId)3) }, PaymentPageType = PaymentPageType.GemOffer, AssetId = "page_art" });
                return node;
            });
            var box = WaitForBox(container);

            // The more-info row is expected after the benefit rows in the big list.
            var moreInfo = _app.Host.Run(() => FeatureLogin.Find<TableNode>(box._indicationContainerBig).Children.Last());
            _app.Host.Run(() => Assert.IsType<ExtraBenefitsBoxMoreInfoItemView>(moreInfo)._btnMoreInfo.Tap());

            // Tapping the row is observed as a started activity whose data string is the stored
            // link.
            FeatureLogin.WaitUntil(() => _app.Host.StartedActivities.Any(i => i.DataString == "https://lootbox.test/odds"));
        }

        [Fact]
        public void A_box_with_stamps_waits_for_the_stamp_cards_to_show_them()
        {
            // Subscribed before the page opens, so the box's request to the stamp cards is
            // collected.
            var stampRequests = new List<ExtraBenefitsBoxStampCardProgressEventData>();
            Bus.Subscribe<ExtraBenefitsBoxStampCardProgressEventData>("StampCards", "InitStampsExtraBenefitsBox", stampRequests.Add);

            // With SKU 10008 among the benefits, the box sends one stamp request instead of
            // appearing at once.
            var container = OpenPage(PaymentPageType.GemOffer, Benefit((SkuId)10008), Benefit((SkuId)3));

            FeatureLogin.WaitUntil(() => stampRequests.Count == 1);
            Assert.Same(container, stampRequests[0].ContainerNode);
            // A 300 ms idle gives the box time to appear if it did not wait; it must still be
            // absent.
            _app.Host.Idle(300);
            Assert.Empty(_app.Host.Run(() => container.Children.OfType<ExtraBenefitsBoxView>().ToList()));

            // The answer travels serialized on the BRITEVEX.StampCards channel and carries the
            // page type as an int; only after it does the box appear.
            _app.Host.Run(() => Bus.SerializeAndPublish("BRITEVEX.StampCards", "ExtraBenefitsBoxStampsShown", new StampsShown((int)PaymentPageType.GemOffer)));

            WaitForBox(container);
        }

        [Fact]
        public void A_request_for_another_page_is_left_to_that_page_and_a_closed_page_takes_its_stamps_away()
        {
            var removed = new List<int>();
            // Collects the serialized removal the box sends when its page closes.
            Bus.SubscribeDeserializableData<StampsShown>("BRITEVEX.StampCards", "RemoveExtraBenefitsBoxStamps", s => removed.Add(s.PaymentPageType));
            // The open page is GemOffer, while the request below is for Coins.
            _app.Host.Run(() => Bus.Publish("Payments.Popup", "PaymentPopupOpened", PaymentPageType.GemOffer));

            var container = _app.Host.Run(() =>
            {
                var node = new ContainerNode(_app.Game);
                Bus.Publish("ExtraBenefitsBox", "ExtraBenefitsBox.SetExtraBenefitsOnView",
                    new SetExtraBenefitsBoxEventData { Container = node, Benefits = new[] { Benefit((SkuId)3) }, PaymentPageType = PaymentPageType.Coins });
                return node;
            });
            _app.Host.Idle(300);
            // After 300 ms of idling the container still has no children: the request for a page
            // that is not the open one adds nothing.
            Assert.Empty(_app.Host.Run(() => container.Children.ToList()));

            // Closing the open page should give exactly one removal, for GemOffer.
            _app.Host.Run(() => Bus.Publish("Payments.Popup", "PaymentPopupClosed", PaymentPageType.GemOffer));

            FeatureLogin.WaitUntil(() => removed.Count == 1);
            Assert.Equal((int)PaymentPageType.GemOffer, removed[0]);
            // After the close, no module tagged ExtraBenefitsBoxController is left in the
            // orchestrator.
            Assert.Null(_app.Host.Run(() => _app.Resolve<ModulesOrchestrator>().GetByTag("ExtraBenefitsBoxController")));
        }

        /// <summary>What the stamp cards tell of a payment page's stamps (shown, or to be removed), as they serialize it.</summary>
        private sealed class StampsShown : IFastSerializable, IFastDeserializable
        {
            /// <summary>
            /// Written by Serialize and read by Deserialize under the key PaymentPageType.
            /// </summary>
            public int PaymentPageType;

            /// <summary>
            /// An empty instance for Deserialize to fill.
            /// </summary>
            public StampsShown()
            {
            }

            public StampsShown(int paymentPageType)
            {
                PaymentPageType = paymentPageType;
            }

            /// <summary>
            /// An instance built with 7 serializes to a dictionary holding 7 under PaymentPageType,
            /// boxed as an int.
            /// </summary>
            public IDictionary<string, object> Serialize() => new Dictionary<string, object> { { "PaymentPageType", PaymentPageType } };

            /// <summary>
            /// The cast unboxes, so the value must arrive as an int; a long under the key throws
            /// InvalidCastException and a missing key throws.
            /// </summary>
            public void Deserialize(IDictionary<string, object> data) => PaymentPageType = (int)data["PaymentPageType"];
        }

        public void Dispose()
        {
            // The page closes before the player leaves: a box still open when the session's scope ends could not let go
            // of its icons (its stop resolves a command from the ending scope).
            _app.Host.Run(() => Bus.Publish("Payments.Popup", "PaymentPopupClosed", PaymentPageType.GemOffer));
            // The session scope ends inside the host's Run, after the page is closed and before
            // the app and server are disposed.
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            // Cleared so a later test in the App collection does not start with this instance's
            // settings.
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            // Deleting the temporary root is best effort: an IOException, such as one from a file
            // still open, is ignored.
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
