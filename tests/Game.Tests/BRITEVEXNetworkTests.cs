/*
 * Checks the program's network wiring against a local HTTP server, whose address reaches the
 * settings through an environment variable set before the app starts. It covers how service URIs
 * and asset URLs are built from the dynamic config, how the communicator builder turns a config
 * key and a type into a communicator, and how requests sent through IRequestConveyor are logged
 * and timed. Some tests set values on the live DynamicConfigStore before resolving a service.
 * Others need the config from the very start, so StartAgainWith restarts the app with it. LogLines
 * records XLog output around a call so the masking of personal fields can be checked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Autofac;
using BRITEVEX.Contracts.Api;
using BRITEVEX.Network;
using BRITEVEX.RemoteResourcesExtensions.Assets.Logic;
using BRITEVEX.RemoteResourcesExtensions.Contracts;
using DynamicConfig;
using EventStreaming;
using SF.Common.Dal.Communicators;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 083 from the running program: its UriResolver is the program's IApiUriResolver (service paths from the
    /// dynamic config, which the program's stage data fills with the settings' game server) and asset resolver,
    /// its communicator builder, and its API logger on every server call.
    /// </summary>
    [Collection("App")]
    public sealed class BRITEVEXNetworkTests : IDisposable
    {
        /// <summary>
        /// The server is started before the app so that the constructor can put its URL into the
        /// environment.
        /// </summary>
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        /// <summary>
        /// This field is not readonly because StartAgainWith swaps in a new app.
        /// </summary>
        private TestApp _app;

        public BRITEVEXNetworkTests()
        {
            // The variable is set before TestApp.Start so the started app sees this server as its
            // game server. Dispose clears it again.
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
        }

        /// <summary>
        /// The store is resolved on every use, so after a restart it belongs to the current _app.
        /// </summary>
        private DynamicConfigStore Config => _app.Resolve<DynamicConfigStore>();

        [Fact]
        public void ResolvesAServiceCallFromItsConfiguredPathOrTheSettingsServer()
        {
            Config.Set("stage_data:video_slots_service_path", "https://slots.test/v2/");
            var resolver = _app.Resolve<IApiUriResolver>();

            Assert.IsType<UriResolver>(resolver);
            // The machines address joins the configured path with the method name. The
            // infrastructure path is not set by this test, so it resolves to the server's base URL
            // plus "profile".
            Assert.Equal("https://slots.test/v2/spin", resolver.Resolve(new RpcAddress(ServerCommunicator.Machines, "spin")));
            Assert.Equal(_server.BaseUrl + "profile", resolver.Resolve(new RpcAddress(ServerCommunicator.Infrastructure, "profile")));
        }

        [Fact]
        public void AServiceOutsideTheConfigNeedsItsOwnBaseUrl()
        {
            var resolver = _app.Resolve<IApiUriResolver>();

            // A communicator that carries its own base URL is used as is. One with an empty base
            // URL and no config entry throws NotImplementedException, and the message names
            // IServerCommunicatorBuilder.
            Assert.Equal("https://own.test/api/get", resolver.Resolve(new RpcAddress(new ServerCommunicator("Own", "https://own.test/api/"), "get")));
            var error = Assert.Throws<NotImplementedException>(() => resolver.Resolve(new RpcAddress(new ServerCommunicator("Nowhere", string.Empty), "get")));
            Assert.Contains("IServerCommunicatorBuilder", error.Message);
        }

        [Fact]
        public void AssetUrlsAreForTheDeviceResolutionAndCarryTheCacheId()
        {
            // This restarts the app with the asset config and an assets version of "12".
            SetAssetPaths(assetsVersion: "12");
            var assets = _app.Resolve<IAssetsUrlResolver>();

            // The host's game view is 1080x1920: the landscape height is 1080, and the device has no HD or DX set.
            Assert.Equal("https://cdn.test/icons/1080/5.png?cache_id=c7", assets.ResolveIcon(5));
            // In each pattern, {0} takes the resolution 1080 and {1} the id, so icon 5 becomes
            // "icons/1080/5.png". The data path comes first, and "?cache_id=" plus the
            // other:assets_cache_id value "c7" comes last.
            Assert.Equal("https://cdn.test/unlock/1080/5.jpg?cache_id=c7", assets.ResolveMachineUnlockBackground(5));
            // Resources go under data_path, then remote_resources_path, then the resolution.
            // Assets add an "external" segment after that.
            Assert.Equal("https://cdn.test/res/1080/lobby.zip?cache_id=c7", assets.ResolveResource("lobby.zip"));
            Assert.Equal("https://cdn.test/res/1080/external/font.png?cache_id=c7", assets.ResolveAssets("font.png"));
            // V3 resources add "slots/game" plus the game id, then the version. A locale such as
            // "de" becomes one more segment before "assets.json".
            Assert.Equal("https://cdn.test/res/1080/slots/game3/v9/assets.json?cache_id=c7", assets.ResolveResourceV3(3, "v9"));
            Assert.Equal("https://cdn.test/res/1080/slots/game3/v9/de/assets.json?cache_id=c7", assets.ResolveResourceV3(3, "v9", "de"));
            // The map pattern takes the resolution and the assets version "12", and "android" and
            // the file name follow it.
            Assert.Equal("https://cdn.test/maps/1080/v12/android/map.json?cache_id=c7", assets.ResolveAssetsMap("map.json"));
        }

        [Fact]
        public void TheAssetsMapOfLocalizedAssetsIsUnderTheirLocale()
        {
            // With a locale set and a localized pattern given, {2} takes the locale, so "de" comes
            // before "android".
            SetAssetPaths(assetsVersion: "12", assetsLocale: "de", localizedMapPath: "https://cdn.test/maps/{0}/v{1}/{2}");

            Assert.Equal("https://cdn.test/maps/1080/v12/de/android/map.json?cache_id=c7",
                _app.Resolve<IAssetsUrlResolver>().ResolveAssetsMap("map.json"));
        }

        [Fact]
        public async Task BuildsACommunicatorFromAConfigKeyAndCallsTheServerThroughIt()
        {
            // The test never sets stage_data:game_settings_service_path. The assertions show that
            // the app's own config leads that key to this path on the server.
            _server.Store("game_settings/get", "{\"name\":\"sound\"}");

            var communicator = _app.Resolve<IServerCommunicatorBuilder>().Build("stage_data:game_settings_service_path", ServerCommunicatorType.Main);
            // The request is sent through the conveyor with the communicator built above, and the
            // JSON answer is read into NameDto.
            var answer = await _app.Resolve<IRequestConveyor>().MakeRequest<NameDto>(
                new RpcAddress(communicator, "get"), () => new { key = "sound" }, new RequestExecutionParams(true));

            Assert.IsType<MainServerCommunicator>(communicator);
            Assert.Equal("sound", answer.name);
            // The payload reaches the server form-encoded as "key=sound", while the answer was
            // JSON.
            Assert.Equal("key=sound", _server.RequestsTo("game_settings/get").Single().Body);
        }

        [Theory]
        [InlineData(ServerCommunicatorType.Simple, typeof(SimpleServerCommunicator))]
        [InlineData(ServerCommunicatorType.Main, typeof(MainServerCommunicator))]
        [InlineData(ServerCommunicatorType.ClientApi, typeof(ClientApiServerCommunicator))]
        [InlineData(ServerCommunicatorType.Coupon, typeof(CouponServerCommunicator))]
        [InlineData(ServerCommunicatorType.Common, typeof(CommonServerCommunicator))]
        public void EachCommunicatorTypeGetsItsKindAtTheConfiguredAddress(ServerCommunicatorType type, Type expected)
        {
            // Every type is built from the same key, so only the communicator's class differs
            // between cases.
            Config.Set("stage_data:wall_trade_server_path", "https://wall.test/");

            var communicator = _app.Resolve<IServerCommunicatorBuilder>().Build("stage_data:wall_trade_server_path", type);

            Assert.Equal(expected, communicator.GetType());
            Assert.Equal("https://wall.test/", communicator.BaseUrl);
        }

        [Fact]
        public void ACompositeCommunicatorIsASimpleAndAMainOneAtOneAddress()
        {
            Config.Set("stage_data:wall_trade_server_path", "https://wall.test/");

            // A composite is checked for its two parts: Answers is simple and ErrorAnswers is
            // main. All three share the configured base URL.
            var composite = Assert.IsType<CompositeServerCommunicator>(
                _app.Resolve<IServerCommunicatorBuilder>().Build("stage_data:wall_trade_server_path", ServerCommunicatorType.Composite));

            Assert.IsType<SimpleServerCommunicator>(composite.Answers);
            Assert.IsType<MainServerCommunicator>(composite.ErrorAnswers);
            Assert.All(new[] { composite, composite.Answers, composite.ErrorAnswers }, c => Assert.Equal("https://wall.test/", c.BaseUrl));
        }

        [Fact]
        public async Task LogsServerCallsWithPersonalFieldsMaskedAndTimesThem()
        {
            // The stored answer carries a personal field (email) next to an ordinary one (coins).
            // Masking is checked on both the request and the answer.
            _server.Store("profile", "{\"email\":\"ann@mail.test\",\"coins\":5}");
            using (var log = LogLines.Capture())
            {
                await _app.Resolve<IRequestConveyor>().MakeRequest<ProfileDto>(
                    new RpcAddress(ServerCommunicator.Infrastructure, "profile"),
                    () => new { user_sn_id = "12345", firstName = "Zoya", amount = 3 }, new RequestExecutionParams(true));

                // Only the API logger's lines contain " Api: ". Masked fields appear there as
                // "***", while "amount" and "coins" keep their values.
                var api = string.Join("\n", log.Lines.Where(l => l.Contains(" Api: ")));
                Assert.Contains("\"amount\":3", api);
                Assert.Contains("\"coins\":5", api);
                Assert.Contains("\"user_sn_id\":\"***\"", api);
                Assert.Contains("\"email\":\"***\"", api);
                // The raw personal values are looked for in every captured line, not only in the
                // API lines, so no other logger may print them either.
                Assert.DoesNotContain("12345", string.Concat(log.Lines));
                Assert.DoesNotContain("Zoya", string.Concat(log.Lines));
                Assert.DoesNotContain("ann@mail.test", string.Concat(log.Lines));
            }

            var timing = _app.Resolve<EventStreamingService>().SentEvents.Single(e => e.Name == "HttpRequestTimeEvent");
            Assert.Equal("127.0.0.1/profile", Field(timing, "endpoint"));
            Assert.Equal("OK", Field(timing, "status"));
            // HttpResponseHolder keeps the recent responses under their full URLs.
            Assert.Contains(_server.BaseUrl + "profile", HttpResponseHolder.GetLastResponses());
        }

        [Fact]
        public async Task AGetCallsPersonalQueryFieldsAreMaskedInTheLog()
        {
            _server.Store("profile", "{\"coins\":5}");
            using (var log = LogLines.Capture())
            {
                // For a GET the payload becomes the query string.
                await _app.Resolve<IRequestConveyor>().MakeRequest<ProfileDto>(
                    new RpcAddress(ServerCommunicator.Infrastructure, "profile", httpMethod: Core.Http.HttpMethod.Get),
                    () => new { udid = "dev-77", amount = 3 }, new RequestExecutionParams(true));

                // The logged URL masks udid in the query, while the server still receives the real
                // value.
                Assert.Contains(log.Lines, l => l.Contains("profile?udid=***&amount=3"));
                Assert.DoesNotContain("dev-77", string.Concat(log.Lines));
            }
            Assert.Equal("udid=dev-77&amount=3", _server.RequestsTo("profile").Single().Query);
        }

        [Fact]
        public async Task RequestTimeIsNotSentForAnExcludedEndpoint()
        {
            // The exclusion list is read at start, so the app restarts with it. Each entry has the
            // same host/path form as the event's endpoint field.
            StartAgainWith(new Dictionary<string, object> { ["event_streaming:request_time_exclusions"] = new[] { "127.0.0.1/profile" } });
            _server.Store("profile", "{\"coins\":5}");

            await _app.Resolve<IRequestConveyor>().MakeRequest<ProfileDto>(
                new RpcAddress(ServerCommunicator.Infrastructure, "profile"), () => null, new RequestExecutionParams(true));

            // The request still goes out; only its timing event is dropped.
            Assert.Single(_server.RequestsTo("profile"));
            Assert.DoesNotContain(_app.Resolve<EventStreamingService>().SentEvents, e => e.Name == "HttpRequestTimeEvent");
        }

        public void Dispose()
        {
            // The app is disposed before the server it talks to, and then the variable is cleared
            // so later tests in the collection don't inherit this server.
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }

        /// <summary>The asset paths, and the assets' version and locale as the assets loader set them, from the start.</summary>
        private void SetAssetPaths(string assetsVersion, string assetsLocale = null, string localizedMapPath = null)
        {
            // These are the base keys that every asset URL is built from.
            var config = new Dictionary<string, object>
            {
                ["other:assets_cache_id"] = "c7",
                ["stage_data:data_path"] = "https://cdn.test/",
                ["stage_data:icons_path"] = "icons/{0}/{1}.png",
                ["stage_data:machine_unlock_background_path"] = "unlock/{0}/{1}.jpg",
                ["stage_data:remote_resources_path"] = "res/",
                ["stage_data:assets_map_path"] = "https://cdn.test/maps/{0}/v{1}",
            };
            // The localized map key is added only when a test passes it.
            if (localizedMapPath != null)
                config["stage_data:assets_map_path_localized"] = localizedMapPath;
            StartAgainWith(config, b =>
            {
                // Both are registered as themselves and as their interfaces before start, so the
                // asset resolver reads this version and locale.
                b.RegisterInstance(new DownloadAssetsSettings { RemoteAssetsVersion = assetsVersion }).As<IDownloadAssetsSettings>().AsSelf();
                b.RegisterInstance(new AssetsLocaleReader { AssetsLocale = assetsLocale }).As<IAssetsLocaleReader>().AsSelf();
            });
        }

        /// <summary>
        /// The login at start makes the network services, which read the dynamic config once when made: the app starts
        /// again holding the test's config from the start.
        /// </summary>
        private void StartAgainWith(IDictionary<string, object> config, Action<ContainerBuilder> beforeStart = null)
        {
            // The old app goes first. The environment variable is still set, so the new app also
            // uses _server.
            _app.Dispose();
            _app = TestApp.Start(dynamicConfig: config, beforeStart: beforeStart);
        }

        /// <summary>
        /// Single throws if the field is missing or appears more than once.
        /// </summary>
        private static string Field(EventStreamEvent e, string name) => e.Fields.Single(f => f.Key == name).Value;

        /// <summary>
        /// The lowercase public field matches the JSON name in the server's answer.
        /// </summary>
        public class NameDto
        {
            public string name;
        }

        public class ProfileDto
        {
            public int coins;
        }

        /// <summary>The program's log lines written while it is open.</summary>
        private sealed class LogLines : XLog.Target, IDisposable
        {
            /// <summary>
            /// Every read and write of this list takes a lock on it, because Write can run while a
            /// test reads Lines.
            /// </summary>
            private readonly List<string> _lines = new List<string>();
            /// <summary>
            /// Once Dispose clears this flag, later writes are dropped, although the target stays
            /// added to the log config.
            /// </summary>
            private bool _open = true;

            private LogLines() : base(null)
            {
            }

            public static LogLines Capture()
            {
                var target = new LogLines();
                // The target covers every level from Trace to Fatal, so no log line is missed.
                XLog.LogManager.Default.Config.AddTarget(XLog.LogLevel.Trace, XLog.LogLevel.Fatal, target);
                return target;
            }

            public IReadOnlyList<string> Lines
            {
                get
                {
                    // A copy is returned so that callers can enumerate it without holding the
                    // lock.
                    lock (_lines)
                        return _lines.ToList();
                }
            }

            public override void Write(string content)
            {
                lock (_lines)
                {
                    if (_open)
                        _lines.Add(content);
                }
            }

            public void Dispose()
            {
                lock (_lines)
                    _open = false;
            }
        }
    }
}
