/*
 * Tests of the language selector and the onboarding popup, run against a started app and a local
 * test server. The constructor points the app at a fresh content folder and the server, starts it,
 * and records every language the bus hands to the client. Each test signs in, with or without the
 * selector's or onboarding's feature, and opens popups through the session's command proxy or the
 * onboarding itself. It then taps their nodes on the app's host thread and checks the profile
 * requests the server recorded. Each helper that reads or touches the scene goes through Host.Run.
 * Dispose undoes the environment settings and the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.MultiLanguage.API.Events;
using BRITEVEX.MultiLanguage.Model;
using BRITEVEX.Segmentation.API;
using BRITEVEX.TextResources;
using DynamicConfig;
using EventBus;
using EventBus.Events.Data;
using EventBus.Extensions;
using EventBus.Extensions.RemoteApi;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Newtonsoft.Json.Linq;
using Server;
using SF.Common.Settings;
using SF.Common.View;
using SF.Common.View.Communication;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 082 in the started program: the language selector opened on the bus ("BRITEVEX.MultiLanguage" /
    /// "ShowLanguageSelector"), the picked language saved on the server's profile service and handed to the client
    /// ("ChangeClientLanguage"), the bus request that saves a language, and the onboarding shown once after the lobby
    /// opens. The popups are blank placeholder scenes in a content folder; the player taps their nodes by name.
    /// </summary>
    [Collection("App")]
    public sealed class MultiLanguageTests : IDisposable
    {
        /// <summary>
        /// The profile path is used both for the answers the server gives and for reading back the
        /// requests it recorded.
        /// </summary>
        private const string ProfilePath = "user_profile/public/profile";

        /// <summary>
        /// A new temp folder name for each test instance, so no instance sees another's content; it
        /// is deleted in Dispose.
        /// </summary>
        private readonly string _content = Path.Combine(Path.GetTempPath(), "multilanguage-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        /// <summary>
        /// Filled in arrival order by the ChangeClientLanguage handler; tests compare it as a
        /// whole, so any extra switch fails them.
        /// </summary>
        private readonly List<string> _clientLanguages = new List<string>();

        public MultiLanguageTests()
        {
            // Set before TestApp.Start so the app it starts can read them; Dispose clears both.
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _content);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            // What the selector hands to the client once a new language is saved.
            _app.Resolve<IEventBusService>().Subscribe<GuidableObject<PayloadWithFactory>>(MultiLanguageEventBusTopic.MultiLanguage,
                MultiLanguageEventBusEvents.ChangeClientLanguage, c => _clientLanguages.Add(((Language)c.Payload.PayLoad).Identifier));
        }

        /// <summary>
        /// Casts the current view context; only read inside Host.Run, where the scene is touched.
        /// </summary>
        private ViewContext Screen => (ViewContext)_app.Resolve<IObservableViewContext>().ViewContext;

        private T WaitForPopup<T>() where T : AbstractNode
        {
            T popup = null;
            // The assignment inside the lambda keeps the popup once found. LastOrDefault takes the
            // last shown view of the type, so an error popup opened over the selector is the one
            // returned.
            FeatureLogin.WaitUntil(() => (popup = _app.Host.Run(() => Screen.ShownViews.OfType<T>().LastOrDefault())) != null);
            return popup;
        }

        /// <summary>
        /// BfSearch finds the node by id breadth-first; a missing node makes Tap throw.
        /// </summary>
        private void Tap(AbstractNode popup, string nodeId) => _app.Host.Run(() => popup.BfSearch<WidgetNode>(nodeId).Tap());

        private string[] LanguageNames(AbstractNode selector) =>
            _app.Host.Run(() => selector.FindAllById<BitmapTextNode>("btnText").Select(t => t.Text).ToArray());

        private void PickLanguage(AbstractNode selector, string name) => _app.Host.Run(() =>
            ((ButtonNode)selector.FindAllById<BitmapTextNode>("btnText").Single(t => t.Text == name).Parent).Tap());

        private Task OpenSelectorFromSettings(ILifetimeScope session) => _app.Host.Run(() =>
            session.Resolve<GenericCommandProxy>().Execute(MultiLanguageEventBusTopic.MultiLanguage,
                MultiLanguageEventBusEvents.ShowLanguageSelector, "Settings"));

        /// <summary>
        /// Assert.Same fails when the 5-second delay wins the race, so a flow that never ends fails
        /// the test instead of hanging it.
        /// </summary>
        private static async Task Finished(Task flow) => Assert.Same(flow, await Task.WhenAny(flow, Task.Delay(5000)));

        private string[] SavedLanguages() =>
            _server.RequestsTo(ProfilePath).Select(r => (string)JObject.Parse(r.Body)["language"]).ToArray();

        [Fact]
        public async Task Picking_a_language_in_the_selector_saves_it_on_the_server_and_switches_the_client()
        {
            // A stored "{}" makes the profile save succeed.
            _server.Store(ProfilePath, "{}");
            using (var session = await FeatureLogin.LogIn(_app, _server, GameFeatureString.LanguageSelector))
            {
                var flow = OpenSelectorFromSettings(session);
                var selector = WaitForPopup<BRITEVEX.MultiLanguage.View.LanguageSelectorPopup>();
                Assert.Equal(new[] { "English", "Русский", "中文", "日本語", "Français", "Deutsch", "ελληνικα", "Italiano", "Português", "Español" },
                    LanguageNames(selector));

                PickLanguage(selector, "Deutsch");
                Tap(selector, "OkBtn");
                await Finished(flow);

                // One save of "de", sent as a POST, reaches the client as "de", and the selector
                // is gone from the screen.
                Assert.Equal(new[] { "de" }, SavedLanguages());
                Assert.Equal("POST", _server.RequestsTo(ProfilePath).Single().Method);
                Assert.Equal(new[] { "de" }, _clientLanguages);
                Assert.Empty(_app.Host.Run(() => Screen.ShownViews));
            }
        }

        [Fact]
        public async Task Closing_the_selector_or_lacking_its_feature_changes_nothing()
        {
            _server.Store(ProfilePath, "{}");
            using (var session = await FeatureLogin.LogIn(_app, _server, GameFeatureString.LanguageSelector))
            {
                var flow = OpenSelectorFromSettings(session);
                var selector = WaitForPopup<BRITEVEX.MultiLanguage.View.LanguageSelectorPopup>();
                PickLanguage(selector, "Italiano");
                // Closing after a pick discards it: nothing is saved or sent to the client,
                // checked after both sessions.
                Tap(selector, "CloseBtn");
                await Finished(flow);
            }

            // Without the selector's feature the request is answered at once and nothing opens.
            using (var session = await FeatureLogin.LogIn(_app, _server))
            {
                await Finished(OpenSelectorFromSettings(session));
                Assert.Empty(_app.Host.Run(() => Screen.ShownViews));
            }

            Assert.Empty(SavedLanguages());
            Assert.Empty(_clientLanguages);
        }

        [Fact]
        public async Task A_language_the_server_does_not_save_shows_the_switching_error_and_keeps_the_client_language()
        {
            // The one queued 404 fails the next profile save.
            _server.Enqueue(ProfilePath, 404);
            using (var session = await FeatureLogin.LogIn(_app, _server, GameFeatureString.LanguageSelector))
            {
                var flow = OpenSelectorFromSettings(session);
                var selector = WaitForPopup<BRITEVEX.MultiLanguage.View.LanguageSelectorPopup>();
                PickLanguage(selector, "Français");
                Tap(selector, "OkBtn");

                var error = WaitForPopup<BRITEVEX.Viper.Extensions.ErrorHandlingV2.View.ErrorPopup>();
                Assert.Equal(AppResources.Language_Switching_Error, _app.Host.Run(() => error.BfSearch<BitmapTextNode>("messageText").Text));
                // The flow waits on the error popup until its button is tapped.
                Assert.False(flow.IsCompleted);
                Tap(error, "okBtn");
                await Finished(flow);

                // The save was still sent with "fr"; only the client switch is withheld.
                Assert.Equal(new[] { "fr" }, SavedLanguages());
                Assert.Empty(_clientLanguages);
            }
        }

        [Fact]
        public async Task The_save_request_on_the_bus_answers_whether_the_server_saved_the_language()
        {
            using (var session = await FeatureLogin.LogIn(_app, _server))
            {
                var bus = _app.Resolve<IEventBusService>();
                _server.Store(ProfilePath, "{}");
                // LanguagePick goes out as {"LanguageId": "ru"}; the answer is read into
                // SaveResult.
                var saved = await bus.PublishRequest<SaveResult>(MultiLanguageEventBusTopic.MultiLanguage, "SaveUserLanguage", new LanguagePick("ru")).Task;
                // Queued after the stored body, the 404 still answers the next request first, as
                // the Fail result below shows.
                _server.Enqueue(ProfilePath, 404);
                var failed = await bus.PublishRequest<SaveResult>(MultiLanguageEventBusTopic.MultiLanguage, "SaveUserLanguage", new LanguagePick("es")).Task;

                Assert.Equal((int)SaveLanguageResult.Success, saved.Value);
                Assert.Equal((int)SaveLanguageResult.Fail, failed.Value);
                Assert.Equal(new[] { "ru", "es" }, SavedLanguages());
            }
        }

        [Fact]
        public async Task The_onboarding_is_shown_once_after_the_lobby_opens_and_leads_to_the_selector()
        {
            var bus = _app.Resolve<IEventBusService>();
            using (await FeatureLogin.LogIn(_app, _server, GameFeatureString.MultilanguageOnboarding))
            {
                var onboarding = WaitForPopup<BRITEVEX.MultiLanguage.View.Onboarding.MultilanguageOnboardingPopup>();

                // Tapping the onboarding opens the selector, hides the onboarding and marks it as
                // shown in the user settings.
                Tap(onboarding, "touchElement");
                var selector = WaitForPopup<BRITEVEX.MultiLanguage.View.LanguageSelectorPopup>();
                Assert.DoesNotContain(onboarding, _app.Host.Run(() => Screen.ShownViews));
                Assert.True(_app.Resolve<IUserSettingsProvider>().GetProperty<bool>("MultilanguageOnboardingShown").Value);
                Tap(selector, "CloseBtn");
                FeatureLogin.WaitUntil(() => _app.Host.Run(() => Screen.ShownViews.Count == 0));

                // Raising the arena-ready event again within the session shows nothing more, since
                // the onboarding was already seen.
                _app.Host.Run(() => bus.PublishSimple("BRITEVEX.Arena", "FaceliftArenaInitialized"));
                _app.Host.Idle(100);
                Assert.Empty(_app.Host.Run(() => Screen.ShownViews));
            }

            // The next session knows the player has seen it.
            using (await FeatureLogin.LogIn(_app, _server, GameFeatureString.MultilanguageOnboarding))
            {
                // The saved setting keeps the onboarding hidden in a new session with the same
                // feature.
                _app.Host.Idle(100);
                Assert.Empty(_app.Host.Run(() => Screen.ShownViews));
            }
        }

        public void Dispose()
        {
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            // DirectoryNotFoundException derives from IOException, so a folder that was never
            // created is skipped like one still in use.
            try
            {
                Directory.Delete(_content, true);
            }
            catch (IOException)
            {
            }
        }

        /// <summary>The language a caller asks the bus to save.</summary>
        private sealed class LanguagePick : IFastSerializable
        {
            private readonly string _languageId;

            public LanguagePick(string languageId)
            {
                _languageId = languageId;
            }

            /// <summary>
            /// Serialize gives the dictionary the bus sends, holding only the language id.
            /// </summary>
            public IDictionary<string, object> Serialize() => new Dictionary<string, object> { { "LanguageId", _languageId } };
        }

        /// <summary>The bus's answer to a save.</summary>
        public sealed class SaveResult : IFastDeserializable
        {
            /// <summary>
            /// Stays -1 until Deserialize runs, so an answer that was never read is easy to tell
            /// apart.
            /// </summary>
            public int Value = -1;

            /// <summary>
            /// Convert.ToInt32 accepts whatever numeric type the payload's value arrives as; a
            /// missing key throws.
            /// </summary>
            public void Deserialize(IDictionary<string, object> data) => Value = Convert.ToInt32(data["SaveLanguageResult"]);
        }
    }
}
