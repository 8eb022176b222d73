/*
 * Tests the signed-in profile feature end to end: each test starts its own app and
 * GameServerStandIn, logs in, and then drives the profile either through commands sent on the
 * profile event channel or through editor services resolved from a child scope of the session.
 * Server replies are prepared before each step, with Store giving a standing reply for a path and
 * Enqueue a single reply with its status, and the assertions then read the recorded requests back
 * to check method, query and JSON body. The avatar pack stored in the constructor maps the name
 * avatar3 to a CDN URL, and several tests rely on that mapping.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Profile.API.Events.Params;
using BRITEVEX.Profile.API.Model;
using BRITEVEX.Profile.Bootstrap;
using BRITEVEX.Profile.Common;
using BRITEVEX.Profile.Common.Service;
using BRITEVEX.Profile.Common.Storage;
using BRITEVEX.Profile.Common.View;
using BRITEVEX.Profile.Profile.Interactor;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Segmentation.Extenders;
using DynamicConfig;
using EventBus;
using Monosyne.Input;
using Monosyne.Scene.V3.Widgets;
using Newtonsoft.Json.Linq;
using Server;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.View;
using SF.Common.View.Communication;
using SF.Common.Utils.TaskResultNode;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 127's profile in the signed-in program: avatar URLs and short profiles asked on "BRITEVEX.Profile" (as 107 and 123
    /// do), the character choice saved, the decision to force the profile editor open, the name and avatar edited and
    /// saved on the profile server (the server stand-in), through the editor opened on "BRITEVEX.Profile"/"OpenProfile" (as
    /// 123 and 125/PlayerProfile do), and the profile's assets loaded. The editor's parts live in the presentation that
    /// ProfileBuilder makes; the tests that use them alone register them as it does.
    /// </summary>
    [Collection("App")]
    public sealed class ProfileTests : IDisposable
    {
        /// <summary>
        /// Server path of the profile list, read for short profiles and for the check that decides
        /// whether the editor is forced open.
        /// </summary>
        private const string Profiles = "user_profile/public/profiles";
        /// <summary>
        /// Server path of the player's own profile, read by GetProfile and written by PUT when a
        /// profile or a character is saved.
        /// </summary>
        private const string Profile = "user_profile/v2/public/profile";

        /// <summary>
        /// A GUID in "N" format (32 hex digits, no dashes) gives each test instance its own content
        /// folder, which Dispose deletes.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "profile-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public ProfileTests()
        {
            // Set before TestApp.Start so the app starts with this test's content folder and this
            // server's URL; Dispose clears both again.
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            // A constructor cannot await, so the login is waited on synchronously; every command
            // and editor scope below resolves from this session scope.
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
            _server.Store("assets", new JArray(new JObject
            {
                ["id"] = "9",
                ["data"] = new JArray(new JObject { ["name"] = "avatar3", ["type"] = 1, ["data"] = "http://cdn/avatar3.png" })
            }).ToString());
        }

        /// <summary>The editor's services, registered as ProfileBuilder registers them for its presentation.</summary>
        private ILifetimeScope Editor() => _session.BeginLifetimeScope(b =>
        {
            b.RegisterType<ProfileService>().As<IProfileService>();
            b.RegisterType<ProfileOpeningInteractor>().As<IProfileOpeningInteractor>();
            b.RegisterType<ProfileAssetsLoader>().As<IProfileAssetsLoader>();
            b.RegisterType<ProfileNameFilter>().As<IProfileNameFilter>();
            // SingleInstance in this child scope, and registered as both the reader and the
            // mutator interface, so the interactor and the other editor services share one stored
            // profile; each Editor() call builds a new scope and therefore a new, empty storage.
            b.RegisterType<ProfileStorage>().As<IProfileStorage>().As<IProfileStorageMutator>().SingleInstance();
            b.RegisterType<ProfileInteractor>().As<IProfileInteractor>();
        });

        /// <summary>
        /// Results come back as object, and each test casts them to the model type the command
        /// returns.
        /// </summary>
        private Task<object> Send(string eventName, object param) =>
            _session.Resolve<GenericCommandProxy>().Execute("BRITEVEX.Profile", eventName, param);

        private async Task EnableSegments(params GameFeature[] segments)
        {
            // Segments go out as their int values with an empty feature list; the get and save
            // extenders then run in order, so the session holds the new segments before the next
            // command.
            _server.Store("game_features/v2", new JObject { ["segmentIds"] = new JArray(segments.Select(s => (int)s)), ["featureIds"] = new JArray() }.ToString());
            await new TaskResultNodeChain(_session.Resolve<GetGameFeaturesExtender>(), _session.Resolve<SaveGameFeaturesExtender>()).Execute();
        }

        [Fact]
        public async Task Avatar_urls_come_from_the_avatar_pack_or_else_the_social_photo()
        {
            // A known pack name wins over the social photo. In the list, user 6 has no pack name
            // and so falls back to its social URL.
            var one = (UserAvatarInfo)await Send("GetUserAvatarList", new UserAvatarGettingParam("5", "avatar3", "http://social/5.png"));
            var list = (UserAvatarInfoList)await Send("GetUsersAvatarList", new[]
            {
                new UserAvatarGettingParam("5", "avatar3", null),
                new UserAvatarGettingParam("6", null, "http://social/6.png")
            });

            Assert.Equal(("5", "http://cdn/avatar3.png"), (one.UserId, one.AvatarUrl));
            Assert.Equal(new[] { ("5", "http://cdn/avatar3.png"), ("6", "http://social/6.png") }, list.UserProfiles.Select(p => (p.UserId, p.AvatarUrl)));
        }

        [Fact]
        public async Task Short_profiles_are_fetched_with_their_avatar_urls_only_for_the_segment()
        {
            // avatarImageCustom may hold a pack name or a full URL, and the expected results show
            // both forms resolved.
            _server.Store(Profiles, "[{\"userId\":5,\"userName\":\"Ann\",\"avatarImageCustom\":\"avatar3\"}," +
                "{\"userId\":6,\"userName\":\"Bob\",\"avatarImageCustom\":\"http://social/6.png\"}]");
            var ask = new ShortProfileGettingParams(new[] { "5", "6" });

            // Without the segment the shared Empty list comes back, and the later Assert.Single on
            // the requests shows that this call never reached the server.
            Assert.Same(ShortProfileInfoList.Empty, await Send("GetShortProfileList", ask));
            await EnableSegments(GameFeature.ProfileShortProfileAndEventIndex);
            var profiles = (ShortProfileInfoList)await Send("GetShortProfileList", ask);

            Assert.Equal(new[] { (5L, "Ann", "http://cdn/avatar3.png"), (6L, "Bob", "http://social/6.png") },
                profiles.ShortProfiles.Select(p => (p.UserId, p.Name, p.AvatarUrl)));
            var request = Assert.Single(_server.RequestsTo(Profiles));
            Assert.Equal("GET", request.Method);
            // The ids are joined with a comma, which is URL-encoded as %2C.
            Assert.Contains("ids=5%2C6", request.Query);
        }

        [Fact]
        public async Task A_chosen_character_is_saved_on_the_profile()
        {
            await EnableSegments(GameFeature.CharacterChoice);
            // A single 200 reply for the PUT that SetCharacter sends.
            _server.Enqueue(Profile, 200, "{\"userId\":\"7\",\"characterId\":\"3\"}");

            var character = (CharacterModel)await Send("SetCharacter", new CharacterParam("3"));

            Assert.Equal(("7", "3"), (character.UserId, character.CharacterId));
            var request = Assert.Single(_server.RequestsTo(Profile));
            Assert.Equal("PUT", request.Method);
            // The PUT body wraps the saved fields in an "entity" object.
            Assert.Equal("3", (string)JObject.Parse(request.Body)["entity"]["characterId"]);
        }

        [Fact]
        public async Task The_editor_is_forced_open_only_for_a_player_without_a_profile()
        {
            var opening = Editor().Resolve<IProfileOpeningInteractor>();

            // With no list stored the check ends in Error. A list holding only user 5 forces the
            // editor open, a list holding user 7 (the id the profile replies here use) counts as
            // ProfileCreated, and Forced opens it whatever the list holds.
            Assert.Equal(ProfileOpeningResult.Error, await opening.GetResult(OpeningCondition.IfNotFilled));
            _server.Store(Profiles, "[{\"userId\":5,\"userName\":\"Ann\"}]");
            Assert.Equal(ProfileOpeningResult.ForceOpened, await opening.GetResult(OpeningCondition.IfNotFilled));
            _server.Store(Profiles, "[{\"userId\":7,\"userName\":\"Me\"}]");
            Assert.Equal(ProfileOpeningResult.ProfileCreated, await opening.GetResult(OpeningCondition.IfNotFilled));
            Assert.Equal(ProfileOpeningResult.ForceOpened, await opening.GetResult(OpeningCondition.Forced));
        }

        [Fact]
        public async Task An_edited_name_is_cut_to_ten_allowed_characters_and_saved()
        {
            _server.Store(Profile, "{\"userId\":7,\"userName\":\"Me\",\"avatarImageCustom\":\"avatar3\"}");
            var saved = new TaskCompletionSource<string>();
            // Subscribed before the save so the event cannot be missed; TrySetResult ignores any
            // later publications.
            _app.Resolve<IEventBusService>().Subscribe<string>("BRITEVEX.Profile", "ProfileSaved", url => saved.TrySetResult(url));
            var profile = Editor().Resolve<IProfileInteractor>();

            await profile.GetProfile();
            // "Mary Jane Watson" has 16 characters; it is cut to its first ten, "Mary Jane ",
            // which keeps the trailing space.
            profile.SetUserName("Mary Jane Watson");
            Assert.True(profile.HasChanges.Value);
            _server.Enqueue(Profile, 200, "{\"userId\":7,\"userName\":\"Mary Jane \",\"avatarImageCustom\":\"avatar3\"}");
            var result = await profile.SaveProfile();

            Assert.Equal("Mary Jane ", result.Name);
            Assert.False(profile.HasChanges.Value);
            var put = _server.RequestsTo(Profile).Last();
            Assert.Equal("PUT", put.Method);
            Assert.Equal("Mary Jane ", (string)JObject.Parse(put.Body)["entity"]["userName"]);
            // The avatar was not changed, so the PUT carries no avatarImageCustom.
            Assert.Null(JObject.Parse(put.Body)["entity"]["avatarImageCustom"]);
            // ProfileSaved carries the avatar's resolved URL rather than its pack name, and the
            // 5-second bound turns a missing event into a failure instead of a hang.
            Assert.Equal("http://cdn/avatar3.png", await saved.Task.WaitAsync(TimeSpan.FromSeconds(5)));
        }

        [Fact]
        public async Task A_loaded_profile_without_an_avatar_has_no_changes()
        {
            // A null avatar in the loaded profile must not count as an unsaved change.
            _server.Store(Profile, "{\"userId\":7,\"userName\":\"Me\",\"avatarImageCustom\":null}");
            var profile = Editor().Resolve<IProfileInteractor>();

            await profile.GetProfile();

            Assert.False(profile.HasChanges.Value);
        }

        [Fact]
        public async Task The_editor_opened_on_the_bus_saves_a_typed_name_and_a_tapped_avatar()
        {
            _server.Store(Profile, "{\"userId\":7,\"userName\":\"Me\",\"avatarImageCustom\":\"avatar1\"}");
            // Replaces the pack so that both the current avatar1 and the tapped avatar3 resolve.
            _server.Store("assets", new JArray(new JObject
            {
                ["id"] = "9",
                ["data"] = new JArray(
                    new JObject { ["name"] = "avatar3", ["type"] = 1, ["data"] = "http://cdn/avatar3.png" },
                    new JObject { ["name"] = "avatar1", ["type"] = 1, ["data"] = "http://cdn/avatar1.png" })
            }).ToString());
            // Collects every ProfileSaved URL in order while the test thread polls it.
            var published = new System.Collections.Concurrent.ConcurrentQueue<string>();
            _app.Resolve<IEventBusService>().Subscribe<string>("BRITEVEX.Profile", "ProfileSaved", published.Enqueue);
            var screen = (ViewContext)_app.Resolve<IObservableViewContext>().ViewContext;

            // Not awaited yet: this task ends only when the editor closes, and None opens the
            // editor without any check.
            var open = Send("OpenProfile", new ProfileOpeningParams(screen.CreateChild(), new ProfileOpeningCondition(OpeningCondition.None)));
            // Scene lookups run on the host through Host.Run; the avatar checkbox appearing marks
            // the editor as built.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<CheckBoxNode>(screen.View, "avatarObject")) != null);
            _app.Host.Run(() =>
            {
                FeatureLogin.Find<TextLineEditorNode>(screen.View, "inputTxt").Tap();
                // Typed after "Me", giving "Me Jane Watson", which the ten-character cut turns
                // into "Me Jane Wa".
                _app.Game.Platform.SoftInput.Type(" Jane Watson");
                FeatureLogin.Find<CheckBoxNode>(screen.View, "avatarObject").Tap();
            });
            // The tapped avatar is published before OK is pressed, so the test waits for that
            // publication first.
            FeatureLogin.WaitUntil(() => published.Contains("http://cdn/avatar3.png"));
            // Queued before OK is tapped so the save's PUT gets its reply.
            _server.Enqueue(Profile, 200, "{\"userId\":7,\"userName\":\"Me Jane Wa\",\"avatarImageCustom\":\"avatar3\"}");
            _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(screen.View, "okBtn").Tap());

            Assert.Equal(ProfileOpeningResult.Saved, await open.WaitAsync(TimeSpan.FromSeconds(5)));
            var put = _server.RequestsTo(Profile).Last();
            Assert.Equal("PUT", put.Method);
            var entity = JObject.Parse(put.Body)["entity"];
            Assert.Equal(("Me Jane Wa", "avatar3"), ((string)entity["userName"], (string)entity["avatarImageCustom"]));
            // After a save the editor's view is gone from the screen.
            Assert.Null(_app.Host.Run(() => FeatureLogin.Find<ProfileView>(screen.View)));
        }

        [Fact]
        public async Task The_profile_assets_are_loaded()
        {
            var viewContext = _app.Resolve<IObservableViewContext>().ViewContext;

            // LoadAssets reports success with true.
            Assert.True(await Editor().Resolve<IProfileAssetsLoader>().LoadAssets(viewContext, CancellationToken.None));
        }

        public void Dispose()
        {
            // The session is disposed on the host, where the scene it built lives.
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            // Only an IOException, such as a file still held open, is swallowed here; any other
            // error still fails the teardown.
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
