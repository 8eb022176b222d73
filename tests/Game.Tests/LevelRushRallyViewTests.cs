/*
 * Resolves each Level Rush Rally screen from its provider inside a started test app, taps its
 * buttons by field and checks which events fire, in what order and how often. The constructor
 * points the content root setting at a fresh temp directory and registers the providers and
 * factories. Dispose undoes both. Each test does all view work inside one `_app.Host.Run` callback
 * and asserts on what it recorded. `View` turns a provider's async resolve into a blocking call so
 * the tests stay synchronous.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Autofac;
using BRITEVEX.CommonViews.Scroll;
using BRITEVEX.LevelRushRally.API.DynamicAssets;
using BRITEVEX.LevelRushRally.API.ViewContracts;
using BRITEVEX.LevelRushRally.API.ViewContracts.Data;
using BRITEVEX.LevelRushRally.View.Arena;
using BRITEVEX.LevelRushRally.View.ChallengeSucceed;
using BRITEVEX.LevelRushRally.View.Common;
using BRITEVEX.LevelRushRally.View.DynamicAssets;
using BRITEVEX.LevelRushRally.View.MilestoneSucceed;
using Monosyne.Scene.V3;
using SF.Common.UI.EventFilter;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 060's Level Rush Rally views in the running program: each screen made by its provider over its (placeholder)
    /// scene, its buttons pressed by name raising the screen's events, and the arena intro's milestone track showing a
    /// card for each milestone. The presenters that drive them (125) are tested in LevelRushRallyTests.
    /// </summary>
    [Collection("App")]
    public sealed class LevelRushRallyViewTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so the GUID keeps every test's content root
        /// apart and lets Dispose delete the whole tree.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "lrr-tests-" + Guid.NewGuid().ToString("N"));
        private readonly TestApp _app;

        public LevelRushRallyViewTests()
        {
            // This is set before `TestApp.Start` so it is in place when the app starts. The
            // variable is process-wide, which is why Dispose clears it.
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            // The screens' providers and the track's factories in the container (the rally's presenters get them in
            // their own scopes, from 125's LevelRushRallyViewConfiguration).
            _app = TestApp.Start(beforeStart: b =>
            {
                // Each type is registered only as its interface. The tests resolve by interface
                // and cast the result back to the concrete view to reach its button fields.
                b.RegisterType<LevelRushRallyMilestonesBindingFactory>().As<ILevelRushRallyMilestonesBindingFactory>();
                b.RegisterType<LevelRushRallyMilestoneViewFactory>().As<ILevelRushRallyMilestoneViewFactory>();
                b.RegisterType<AssetInfoSpriteFrameSheetFactory>().As<IAssetInfoFactory>();
                b.RegisterType<LevelRushRallyCommonViewProvider>().As<ILevelRushRallyCommonViewProvider>();
                b.RegisterType<LevelRushRallyArenaIntroViewProvider>().As<ILevelRushRallyArenaIntroViewProvider>();
                b.RegisterType<LevelRushRallyArenaChallengeViewProvider>().As<ILevelRushRallyArenaChallengeViewProvider>();
                b.RegisterType<LevelRushRallyChallengeFailedViewProvider>().As<ILevelRushRallyChallengeFailedViewProvider>();
                b.RegisterType<LevelRushRallyChallengeSucceedViewProvider>().As<ILevelRushRallyChallengeSucceedViewProvider>();
                b.RegisterType<LevelRushMilestoneSucceedAreYouSureViewProvider>().As<ILevelRushMilestoneSucceedAreYouSureViewProvider>();
                b.RegisterType<LevelRushMilestoneSucceedCelebrationViewProvider>().As<ILevelRushMilestoneSucceedCelebrationViewProvider>();
                b.RegisterType<LevelRushMilestoneSucceedDecisionViewProvider>().As<ILevelRushMilestoneSucceedDecisionViewProvider>();
            });
        }

        [Fact]
        public void EachScreensButtonsRaiseItsEvents()
        {
            var raised = new List<string>();
            // The assertion below reads `raised` only after `Run` returns, so every handler must
            // have fired inside the callback.
            _app.Host.Run(() =>
            {
                var challenge = (LevelRushRallyArenaChallengeView)View(_app.Resolve<ILevelRushRallyArenaChallengeViewProvider>());
                challenge.CloseClicked += () => raised.Add("Close");
                challenge._btnClose.Tap();

                var succeed = (LevelRushRallyChallengeSucceedView)View(_app.Resolve<ILevelRushRallyChallengeSucceedViewProvider>());
                succeed.PlayClicked += () => raised.Add("Play");
                succeed._playNowBtn.Tap();
                // A second succeed view is resolved here because one succeed screen takes only one
                // choice (see the next test). Tapping save on `succeed` after play would add
                // nothing.
                var later = (LevelRushRallyChallengeSucceedView)View(_app.Resolve<ILevelRushRallyChallengeSucceedViewProvider>());
                later.SaveForLaterClicked += () => raised.Add("SaveForLater");
                later._saveForLaterBtn.Tap();

                var areYouSure = (LevelRushMilestoneSucceedAreYouSureView)View(_app.Resolve<ILevelRushMilestoneSucceedAreYouSureViewProvider>());
                areYouSure.QuickRallyClicked += () => raised.Add("QuickRally");
                areYouSure.KeepSpinningClicked += () => raised.Add("KeepSpinning");
                // The quit button is expected to raise `QuickRallyClicked`, and the names are kept
                // as they stand.
                areYouSure._quitRallyBtn.Tap();
                areYouSure._keepSpinningBtn.Tap();

                var celebration = (LevelRushMilestoneSucceedCelebrationView)View(_app.Resolve<ILevelRushMilestoneSucceedCelebrationViewProvider>());
                celebration.OnNextClicked += () => raised.Add("Next");
                celebration._nextStateBtn.Tap();

                var decision = (LevelRushMilestoneSucceedDecisionView)View(_app.Resolve<ILevelRushMilestoneSucceedDecisionViewProvider>());
                decision.PlayBallinkoClicked += () => raised.Add("PlayBallinko");
                decision.KeepSpinningClicked += () => raised.Add("KeepSpinning");
                decision._playBalinkoSmallBtn.Tap();
                decision._keepSpinningBtn.Tap();
            });

            // "KeepSpinning" appears twice, once from the are-you-sure screen and once from the
            // decision screen, in tap order.
            Assert.Equal(new[] { "Close", "Play", "SaveForLater", "QuickRally", "KeepSpinning", "Next", "PlayBallinko", "KeepSpinning" }, raised);
        }

        [Fact]
        public void AChallengeSucceedScreenTakesEachChoiceOnce()
        {
            // Play adds 1 and SaveForLater adds 100, so the total tells the choices apart. The
            // expected 1 means exactly one Play was counted. A total of 2 would mean the second
            // tap counted, and 101 would mean save was taken after play.
            var plays = 0;
            _app.Host.Run(() =>
            {
                var succeed = (LevelRushRallyChallengeSucceedView)View(_app.Resolve<ILevelRushRallyChallengeSucceedViewProvider>());
                succeed.PlayClicked += () => plays++;
                succeed.SaveForLaterClicked += () => plays += 100;
                succeed._playNowBtn.Tap();
                succeed._playNowBtn.Tap();
                succeed._saveForLaterBtn.Tap();
            });

            Assert.Equal(1, plays);
        }

        [Fact]
        public void TheFailedPopupClosesWithItsCloseButton()
        {
            _app.Host.Run(() =>
            {
                var failed = (LevelRushRallyChallengeFailedView)View(_app.Resolve<ILevelRushRallyChallengeFailedViewProvider>());
                // The text given to `SetTimer` must reach the timer's renderer unchanged.
                failed.SetTimer("01:02:03");
                Assert.Equal("01:02:03", failed._txtTimer.TextLineRenderer.Text);
                failed._closeBtn.Tap();
                Assert.True(failed.IsClosed);
            });
        }

        [Fact]
        public void TheArenaIntroShowsACardForEachMilestoneAndItsPreviewOnTheScenesEvent()
        {
            _app.Host.Run(() =>
            {
                var intro = (LevelRushRallyArenaIntroView)View(_app.Resolve<ILevelRushRallyArenaIntroViewProvider>());
                var previewed = false;
                intro.PreviewAppeared += () => previewed = true;
                // This builds three milestones with indices 0, 1 and 2. Only the last one (i == 2)
                // gets the Sigillum podium.
                var milestones = Enumerable.Range(0, 3).Select(i => Milestone(i, i == 2)).ToList();

                // A separate index-0 milestone is passed as the second argument alongside the list
                // and the "1h" text.
                intro.InitializeView(new LevelRushRallyArenaIntroViewData(milestones, "1h"), Milestone(0, false));

                var cards = intro.MilestoneViews.Cast<LevelRushRallyArenaMilestoneLayoutView>().ToList();
                Assert.Equal(3, cards.Count);
                // Each card's podium shows `index + 1` from `Milestone`, so "1", "2", "3" proves
                // one card per milestone in list order.
                Assert.Equal(new[] { "1", "2", "3" }, cards.Select(c => c.SceneObject.FindByType<LevelRushRallyArenaMilestoneView>().Single()._numberPodium.TextLineRenderer.Text));
                // The preview event is raised by name on the intro's main scene. The handler
                // subscribed above must flip `previewed`.
                SceneEvents.Raise(intro._mainScene, "finishedLastMilestonePreview");
                Assert.True(previewed);
            });
        }

        /// <summary>
        /// Only the index and the last flag vary. The other arguments are fixed, and the first is
        /// null.
        /// </summary>
        private static LevelRushRallyArenaMilestoneViewData Milestone(int index, bool last) =>
            new LevelRushRallyArenaMilestoneViewData(null, "5", "1,000", false, true, $"{index + 1}",
                last ? PodiumType.Sigillum : PodiumType.Usual, true, string.Empty, "1,000");

        /// <summary>
        /// This blocks on `.Result`, passing a null first argument and no cancellation. A failed
        /// resolve surfaces as an `AggregateException`.
        /// </summary>
        private static T View<T>(BRITEVEX.Viper.Extensions.IViewProvider<T> provider) =>
            provider.ResolveViewAsync(null, CancellationToken.None).Result;

        public void Dispose()
        {
            // The app is disposed before the setting is cleared and its directory removed.
            _app.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            // `DirectoryNotFoundException` derives from `IOException`, so a missing or locked
            // directory is ignored here.
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
