using System;
using System.Collections.Generic;
using Autofac;
using BonusGame.Api.Model.Dto;
using EventBus;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's Episodes2 booster bonus in the signed-in program: its starter's root controller takes the feature's
    /// start request and opens the booster game, which asks the bonus game service for the game's preview.
    /// </summary>
    [Collection("App")]
    public sealed class BoosterBonusEpisodes2Tests : IDisposable
    {
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public BoosterBonusEpisodes2Tests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start(dynamicConfig: new Dictionary<string, object> { ["external_game:default_download_timeout_sec"] = 10 });
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
        }

        [Fact]
        public void TheStartRequestOpensTheGameWithTheServersPreview()
        {
            _server.Store("bonusgame/game/e2-1", "{\"info\":{\"roundId\":0,\"picksLeft\":1},\"items\":[],\"combinations\":[]}");
            var bus = _session.Resolve<IEventBusService>();

            _app.Host.Run(() => bus.Publish("Episodes2FeatureBonusGame", "StartBonusGameRequest",
                new BonusGameData("e2-1", 0, "SpeedBoost", BonusLaunchModes.Mfe)));

            FeatureLogin.WaitUntil(() => _server.RequestsTo("bonusgame/game/e2-1").Count == 1);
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
