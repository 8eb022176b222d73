/*
 * Drives the ad SDK binding end to end. Each test registers an app and its placements with
 * ZentezaStandIn and calls Init, LoadAd and PlayAd, passing one Callbacks object as the init, load
 * and play callback. It then compares the ordered list of callback names that object recorded.
 * ZentezaStandIn is reset before the app starts and again after it is disposed, so no placement,
 * fill or playing placement carries into the next test. One test covers the success path, and the
 * other checks that SDK errors arrive as OnError carrying the exception's message.
 */
using System;
using System.Collections.Generic;
using Com.Zenteza.Warren;
using Com.Zenteza.Warren.Error;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 022's binding of the ad SDK from the running program: Zenteza.Init / LoadAd / PlayAd reach the SDK's Java side
    /// (the Java host stand-in) through JNI, and the SDK's answers come back on the callbacks the binding declares.
    /// </summary>
    [Collection("App")]
    public sealed class ComZentezaWarrenTests : IDisposable
    {
        private readonly TestApp _app;
        /// <summary>
        /// A single recorder takes every callback in a test, so Calls keeps the order across init,
        /// load and play, and the assertions compare that whole sequence.
        /// </summary>
        private readonly Callbacks _callbacks = new Callbacks();

        public ComZentezaWarrenTests()
        {
            // Reset runs before TestApp.Start so the started app never sees state left by an
            // earlier test in the collection.
            ZentezaStandIn.Reset();
            _app = TestApp.Start();
        }

        [Fact]
        public void Init_load_and_play_reach_the_sdk_and_its_callbacks_come_back()
        {
            ZentezaStandIn.RegisterApp("app-7", "rewarded", "interstitial");
            // Only the rewarded placement gets an ad; interstitial stays registered but unfilled.
            ZentezaStandIn.Fill("rewarded");

            Zenteza.Init("app-7", _app.Activity, _callbacks);
            Assert.True(Zenteza.IsInitialized);
            Assert.Equal(new[] { "rewarded", "interstitial" }, Zenteza.ValidPlacements);

            Zenteza.LoadAd("rewarded", _callbacks);
            Assert.True(Zenteza.CanPlayAd("rewarded"));

            Zenteza.PlayAd("rewarded", new AdConfig(), _callbacks);
            Assert.Equal("rewarded", ZentezaStandIn.PlayingPlacement);
            ZentezaStandIn.Click();
            // Finishing with watchedToEnd true is what produces OnAdViewed and OnAdRewarded before
            // OnAdEnd in the expected list, which ends with the one-argument OnAdEnd form.
            ZentezaStandIn.FinishAd(watchedToEnd: true);

            Assert.Equal(new[]
            {
                "OnSuccess", "OnAdLoad rewarded", "OnAdStart rewarded", "OnAdClick rewarded", "OnAdViewed rewarded",
                "OnAdRewarded rewarded", "OnAdEnd rewarded"
            }, _callbacks.Calls);
        }

        [Fact]
        public void The_sdk_errors_come_back_as_its_exception_with_the_sdks_message()
        {
            ZentezaStandIn.RegisterApp("app-7", "rewarded");

            // An unregistered app id reports its error through OnError instead of throwing out of
            // Init, and IsInitialized stays false until the second Init with the registered id
            // succeeds.
            Zenteza.Init("app-8", _app.Activity, _callbacks);
            Assert.False(Zenteza.IsInitialized);
            Zenteza.Init("app-7", _app.Activity, _callbacks);
            // No ad on the server: the load fails and nothing can be played.
            Zenteza.LoadAd("rewarded", _callbacks);
            // Playing after the failed load gives a second placement OnError with its own message,
            // so the expected list holds two placement errors after OnSuccess.
            Zenteza.PlayAd("rewarded", new AdConfig(), _callbacks);

            Assert.Equal(new[]
            {
                "OnError Unknown app id 'app-8'", "OnSuccess", "OnError rewarded No ad for placement 'rewarded'",
                "OnError rewarded No ad is loaded for placement 'rewarded'"
            }, _callbacks.Calls);
        }

        public void Dispose()
        {
            _app.Dispose();
            // Reset again after disposal, so the next test class in the App collection starts from
            // empty SDK state.
            ZentezaStandIn.Reset();
        }

        /// <summary>The game's callbacks, as a managed object the SDK calls back through JNI.</summary>
        private sealed class Callbacks : Java.Lang.Object, IInitCallback, ILoadAdCallback, IPlayAdCallback
        {
            /// <summary>
            /// Each callback appends its name and arguments, so a missing, extra or reordered
            /// callback fails the exact-sequence assertions.
            /// </summary>
            public List<string> Calls { get; } = new List<string>();

            public void OnSuccess() => Calls.Add("OnSuccess");
            public void OnError(ZentezaException p0) => Calls.Add("OnError " + p0.Message);
            public void OnAutoCacheAdAvailable(string p0) => Calls.Add("OnAutoCacheAdAvailable " + p0);
            public void OnAdLoad(string p0) => Calls.Add("OnAdLoad " + p0);
            public void OnError(string p0, ZentezaException p1) => Calls.Add($"OnError {p0} {p1.Message}");
            public void OnAdStart(string p0) => Calls.Add("OnAdStart " + p0);
            public void OnAdClick(string p0) => Calls.Add("OnAdClick " + p0);
            public void OnAdViewed(string p0) => Calls.Add("OnAdViewed " + p0);
            public void OnAdRewarded(string p0) => Calls.Add("OnAdRewarded " + p0);
            public void OnAdLeftApplication(string p0) => Calls.Add("OnAdLeftApplication " + p0);
            public void OnAdEnd(string p0) => Calls.Add("OnAdEnd " + p0);
            public void OnAdEnd(string p0, bool p1, bool p2) => Calls.Add($"OnAdEnd {p0} {p1} {p2}");
        }
    }
}
