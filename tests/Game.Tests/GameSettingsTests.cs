/*
 * Fetches the language block from the game settings service through the session's settings API
 * after a sign-in, and parses it with the session's language model builder. GetLanguages signs in,
 * requests the "language" key and disposes the session scope before returning. The tests cover a
 * parsed answer and its request, a missing answer that fails without a model, and a block without
 * languages that throws from the builder.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.GameSettings.Api;
using BRITEVEX.GameSettings.Model.Response;
using BRITEVEX.GameSettings.Model.Setting.Language;
using DynamicConfig;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 052 in the started program: a signed-in player's settings block read from the game settings service (its
    /// address in the dynamic config, as the server's stage data gives it) and built with the part's builders.
    /// </summary>
    [Collection("App")]
    public sealed class GameSettingsTests : IDisposable
    {
        /// <summary>
        /// Path the settings API posts to; a test stores it to answer and checks the requests made
        /// to it.
        /// </summary>
        private const string SettingsPath = "game_settings/public/v1/settings/segmented";

        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;

        public GameSettingsTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            // The app is started once per fixture; each GetLanguages call signs in a new session
            // scope.
            _app = TestApp.Start();
        }

        private async Task<GetSettingsResponse<Languages>> GetLanguages()
        {
            // The scope is disposed when the response has been awaited, so nothing resolved from
            // it is used after return.
            using (var scope = await FeatureLogin.LogIn(_app, _server))
            {
                return await scope.Resolve<IGameSettingsApi>()
                    .GetSettings<Languages, ILanguageModelBuilder>("language", scope.Resolve<ILanguageModelBuilder>());
            }
        }

        [Fact]
        public async Task The_supported_languages_are_fetched_and_parsed()
        {
            // Language codes are expected lowercased: "EN" comes back as "en", while display names
            // are kept as given.
            _server.Store(SettingsPath, "{\"values\":{\"language\":{\"EN\":\"English\",\"de\":\"Deutsch\"}}}");

            var response = await GetLanguages();

            Assert.Equal(SettingsResponseStatus.Success, response.Status);
            Assert.Equal(new[] { ("en", "English"), ("de", "Deutsch") },
                response.Model.SupportedLanguages.Select(l => (l.Identifier, l.DisplayName)));
            var request = Assert.Single(_server.RequestsTo(SettingsPath));
            Assert.Equal("POST", request.Method);
            // The key asked for is sent as form data, keys=language, in a POST.
            Assert.Equal("keys=language", request.Body);
        }

        [Fact]
        public async Task No_answer_fails_without_a_model()
        {
            // Nothing stored: the server answers 404, which is not retried.
            var response = await GetLanguages();

            Assert.Equal(SettingsResponseStatus.Fail, response.Status);
            Assert.Null(response.Model);
        }

        [Fact]
        public async Task A_block_without_languages_is_the_builders_error()
        {
            // A settings block with only "badges" gives the language builder nothing to build
            // from.
            _server.Store(SettingsPath, "{\"values\":{\"badges\":{}}}");

            // The builder's exception propagates out of GetSettings instead of becoming a Fail
            // status.
            await Assert.ThrowsAsync<InvalidOperationException>(GetLanguages);
        }

        public void Dispose()
        {
            _app.Dispose();
            // The app is disposed before the server it calls.
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }
    }
}
