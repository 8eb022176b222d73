/*
 * Checks that the rules provider of a signed-in session builds a challenge's text from the
 * templates of the asset pack the challenge names. The constructor points the app at the test
 * server, logs in, and stores one pack, "rules", with a plural template and a "_one" variant. The
 * test resolves IChallengeRulesProvider from that session and compares three texts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.ChallengeRules.API;
using Newtonsoft.Json.Linq;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125/ChallengeRules in the signed-in program: a challenge's rules text made from the description templates of its
    /// asset pack (fetched from the server stand-in): the plural form for its target, its "[name]" markers filled.
    /// </summary>
    [Collection("App")]
    public sealed class ChallengeRulesTests : IDisposable
    {
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public ChallengeRulesTests()
        {
            // Set before TestApp.Start so the address is already in the environment when the app
            // starts; the variable is process-wide, so Dispose clears it.
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            // A constructor cannot await, so the login is waited on synchronously.
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
            _server.Store("assets", "[" + Pack("rules",
                ("challenge_description", "Win [target] times on [lines] lines"),
                ("challenge_description_one", "Win once on [lines] lines")) + "]");
        }

        private static string Pack(string id, params (string name, string text)[] items) =>
            new JObject
            {
                ["id"] = id,
                ["data"] = new JArray(items.Select(i => new JObject { ["name"] = i.name, ["type"] = 1, ["data"] = i.text }))
            }.ToString();

        private static ChallengeRulesModel Challenge(double target) =>
            new ChallengeRulesModel("c1", 0, 0, target, new[] { "rules" }, new Dictionary<string, double> { ["lines"] = 20 });

        [Fact]
        public async Task FillsThePluralTemplateOfTheTarget()
        {
            var rules = _session.Resolve<IChallengeRulesProvider>();

            // Target 1 picks the "_one" template, and its [lines] becomes the challenge's 20.
            Assert.Equal("Win once on 20 lines", await rules.Get(Challenge(1), CancellationToken.None));
            // Target 7 uses the plural template: [target] becomes 7 and [lines] becomes 20.
            Assert.Equal("Win 7 times on 20 lines", await rules.Get(Challenge(7), CancellationToken.None));
            // Here [target] is left as a {0} slot instead of a number.
            Assert.Equal("Win {0} times on 20 lines", await rules.GetWithTargetPlaceHolder(Challenge(7), CancellationToken.None));
        }

        public void Dispose()
        {
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }
    }
}
