/*
 * Drives the Leprechaun views inside a started program. Each test resolves the UI factory from a
 * logged-in session, creates a view from its scene, calls its setters on the host's thread and
 * then reads the named scene nodes back. The constructor points the program at a new temporary
 * content folder and at the test server through environment variables, starts the app and logs in;
 * Dispose undoes these steps in reverse order. Popups report the player's choice through their
 * Result task, which the tests either check at once or wait on.
 */
using System;
using System.IO;
using Autofac;
using BRITEVEX.Leprechaun;
using BRITEVEX.Leprechaun.View;
using BRITEVEX.SlotoCards.API.Model;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Server;
using SF.Common.View;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 059's Leprechaun views in the started program: the queue popup, made by the UI factory from its scene, answers
    /// the player's OK or close; the widget shows
    /// whether it is locked, the prize and the queue; the info popup is asked for through the one aggregator the program holds.
    /// </summary>
    [Collection("App")]
    public sealed class LeprechaunTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own folder name from a new Guid, which keeps runs apart;
        /// Dispose deletes the folder recursively.
        /// </summary>
        private readonly string _content = Path.Combine(Path.GetTempPath(), "leprechaun-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public LeprechaunTests()
        {
            // Both variables are set before TestApp.Start so that the program sees them when it
            // starts.
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _content);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            // Login is asynchronous, and the constructor blocks on it so that every test begins in
            // a signed-in session.
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
        }

        [Fact]
        public void TheWidgetShowsItsStatePrizeAndQueue()
        {
            // Views are created and changed only inside Host.Run, which runs the lambda on the
            // app's host and returns its value to the test.
            var widget = _app.Host.Run(() => _session.Resolve<IUIFactory>().CreateAndInitialize<LeprechaunWidgetView>());

            _app.Host.Run(() =>
            {
                // SetState(false) puts the root node into its "lock" state, which the check below
                // reads.
                widget.SetState(false);
                widget.SetPrizeText("250K");
                // A queue amount of 2 is expected to show as "+2".
                widget.SetQueueAmount(2);
                widget.HideTimer();
            });

            _app.Host.Run(() =>
            {
                // BfSearch looks up a descendant node by its id and type, so each check reads the
                // exact node the setter changed.
                Assert.True(widget.BfSearch<ControlNode>("LeprechaunWidget").IsInState("lock"));
                Assert.Equal("250K", widget.BfSearch<BitmapTextNode>("txtPrize").TextRenderer.Text);
                Assert.Equal("+2", widget.BfSearch<BitmapTextNode>("queuePlus").TextRenderer.Text);
                Assert.True(widget.BfSearch<BitmapTextNode>("timerTxt").Hidden);
            });
        }

        [Fact]
        public void TheWidgetShowsTheCardPackTimerProgressAndTutorialTooltip()
        {
            var widget = _app.Host.Run(() => _session.Resolve<IUIFactory>().CreateAndInitialize<LeprechaunWidgetView>());
            var animation = _app.Host.Run(() =>
            {
                widget.SetSlotoCardRewardText(new PackageInfoDto { count = 1, rareness = 3, totalCount = 3 });
                // The timer is hidden, given new text and shown again, so afterwards it must show
                // "01:30" and not be hidden, as the tuple check below expects.
                widget.HideTimer();
                widget.SetTimer("01:30");
                widget.ShowTimer();
                widget.SetPercentage("40%");
                widget.SetProgress(0.4f);
                widget.ShowTutorialTooltip();
                // The animation returns a task, and the test waits for it before reading the bar,
                // which must then hold the target value 0.9 rather than the 0.4 set just before.
                return widget.ShowProgressUpdateAnimation(0.9f, 100);
            });

            // The wait polls from the test thread while the animation runs.
            FeatureLogin.WaitUntil(() => animation.IsCompleted);
            _app.Host.Run(() =>
            {
                // A card pack reward switches the icon node to its "slotoCards" state.
                Assert.True(widget.BfSearch<ControlNode>("Icon").IsInState("slotoCards"));
                Assert.Equal(("01:30", false), (widget.BfSearch<BitmapTextNode>("timerTxt").TextRenderer.Text, widget.BfSearch<BitmapTextNode>("timerTxt").Hidden));
                Assert.Equal("40%", widget.BfSearch<BitmapTextNode>("PercentTxt").TextRenderer.Text);
                Assert.Equal(0.9f, widget.BfSearch<ProgressBarNode>("ProgressBar").Numeric.Value);
                Assert.True(widget.BfSearch<ControlNode>("LeprechaunWidget").IsInState("tutorialShow"));
            });
        }

        [Fact]
        public void TheInfoPopupDescribesAPrizeWithCards()
        {
            var popup = _app.Host.Run(() => _session.Resolve<IUIFactory>().CreateAndInitialize<LeprechaunInfoPopup>());
            _app.Host.Run(() =>
            {
                // The scene's hidden template texts, as its art holds them.
                foreach (var (id, value) in new[] { ("txt1WithSKUs", "cards and coins"), ("txt2WithSKUs", "cards and coins"), ("txt1NoSKUs", "coins"), ("txt2NoSKUs", "coins") })
                    popup.BfSearch<MultilineBitmapTextNode>(id).TextRenderer.Text = value;
                // true selects the WithSKUs templates, so both shown texts become "cards and
                // coins".
                popup.SetRewardText(true);
            });

            Assert.Equal(("cards and coins", "cards and coins"), _app.Host.Run(() => (popup.BfSearch<MultilineBitmapTextNode>("txt1").TextRenderer.Text, popup.BfSearch<MultilineBitmapTextNode>("txt2").TextRenderer.Text)));
        }

        [Theory]
        [InlineData("OkBtn", true)]
        [InlineData("closeBtn", false)]
        public void TheQueuePopupAnswersTheButtonThePlayerTaps(string button, bool answer)
        {
            var popup = _app.Host.Run(() => _session.Resolve<IUIFactory>().CreateAndInitialize<LeprechaunQueuePopup>());

            // Tapping completes Result inside the same Host.Run, so it is checked at once with no
            // wait: OK answers true, close answers false.
            _app.Host.Run(() => popup.BfSearch<ButtonNode>(button).Tap());

            Assert.True(popup.Result.IsCompleted);
            Assert.Equal(answer, popup.Result.Result);
        }

        [Fact]
        public void TheInfoPopupIsAskedForThroughTheProgramsOneAggregator()
        {
            var asked = 0;
            // The handler is added through the session and the event is raised through the app's
            // root container; a count of exactly 1 shows both resolve the same aggregator.
            _session.Resolve<LeprechaunEventAggregator>().RequestInfoPopup += () => asked++;

            _app.Resolve<LeprechaunEventAggregator>().RequestInfoPopup();

            Assert.Equal(1, asked);
        }

        [Fact]
        public void TheStartPopupShowsTheCardPackPrizeAndClosesWhenItsTimerRunsOut()
        {
            var popup = _app.Host.Run(() => _session.Resolve<IUIFactory>().CreateAndInitialize<LeprechaunStartPopup>());
            _app.Host.Run(() =>
            {
                // The scene's texts, as its art holds them: the pack line's format and the card count's plural forms.
                popup.BfSearch<BitmapTextNode>("benefitBottomTxt").TextRenderer.Text = "{0} packs of {1} stars";
                // Every plural form gets a text, with "one" in the singular, so whichever form the
                // count selects has a format to fill.
                foreach (var form in new[] { "zero", "one", "two", "few", "many", "other" })
                    popup.BfSearch<BitmapTextNode>("cardsPluralTxt_" + form).TextRenderer.Text = form == "one" ? "{0} card" : "{0} cards";
                popup.SetPrizeText("500K");
                // count 2 and rareness 4 fill {0} and {1} of the pack format, giving "2 packs of 4
                // stars"; totalCount 6 fills the card line, giving "6 cards".
                popup.SetSlotoCardRewardText(new PackageInfoDto { count = 2, rareness = 4, totalCount = 6 });
                popup.SetTimer("00:59");
            });

            _app.Host.Run(() =>
            {
                Assert.Equal("500K", popup.BfSearch<BitmapTextNode>("coinsReward").TextRenderer.Text);
                Assert.Equal("2 packs of 4 stars", popup.BfSearch<BitmapTextNode>("BenefitBottom").TextRenderer.Text);
                Assert.Equal("6 cards", popup.BfSearch<BitmapTextNode>("BenefitTop").TextRenderer.Text);
                Assert.Equal("00:59", popup.BfSearch<BitmapTextNode>("timerTxt").TextRenderer.Text);
            });
            // Result stays pending while the timer is still running.
            Assert.False(popup.Result.IsCompleted);

            // Hiding the timer lets the popup close itself, and Result completes later, hence the
            // wait instead of an immediate check.
            _app.Host.Run(() => popup.HideTimer());

            FeatureLogin.WaitUntil(() => popup.Result.IsCompleted);
        }

        [Fact]
        public void TheRewardPopupShowsThePrizeAndGivesTheCoinsOriginWhenThePlayerTapsOk()
        {
            var popup = _app.Host.Run(() => _session.Resolve<IUIFactory>().CreateAndInitialize<LeprechaunRewardPopup>());
            _app.Host.Run(() =>
            {
                popup.SetPrizeText("1.2M");
                // The coins-only flag selects the layout in which the prize text shows in
                // coinsReward.
                popup.SetCoinsOnlyReward(true);
            });
            Assert.Equal("1.2M", _app.Host.Run(() => popup.BfSearch<BitmapTextNode>("coinsReward").TextRenderer.Text));

            _app.Host.Run(() => popup.BfSearch<ButtonNode>("OkBtn").Tap());

            FeatureLogin.WaitUntil(() => popup.Result.IsCompleted);
            // Result is the OK button's world position, read on the host thread, so the check
            // compares it with where the button is after the tap.
            Assert.Equal(_app.Host.Run(() => popup.BfSearch<ButtonNode>("OkBtn").TransformModel.WorldTransform.Position), popup.Result.Result);
        }

        public void Dispose()
        {
            // The session is disposed on the host thread before the app shuts down, then the
            // server goes down, the variables are cleared and the folder is removed.
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            Directory.Delete(_content, true);
        }
    }
}
