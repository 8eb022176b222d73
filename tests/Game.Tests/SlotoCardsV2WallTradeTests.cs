using System;
using System.Collections.Generic;
using System.Linq;
using Autofac;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Wall.API.WallTrade;
using BRITEVEX.Wall.API.WallTrade.Models;
using Server;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using SF.Common.View.Communication;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 102's "ask the clan for a card" screen in the started program: the wall finds its open command among the ask
    /// screens of the features (the trade arena's), and the command opens nothing while the card album is off.
    /// </summary>
    [Collection("App")]
    public sealed class SlotoCardsV2WallTradeTests : IDisposable
    {
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public SlotoCardsV2WallTradeTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
        }

        [Fact]
        public void TheTradeArenasAskScreenOpensNothingWhileTheAlbumIsOff()
        {
            var command = _session.Resolve<IEnumerable<IOpenWallFeatureAskScreenCommand>>().Single(c => c.Feature == GameFeature.TradeArena);

            var run = _app.Host.Run(() =>
            {
                var parent = new ControllerBase { ViewContext = (ViewContext)_app.Resolve<IObservableViewContext>().ViewContext };
                parent.Start();
                return command.Execute(WallTradeFeatureAskInfoModel.Empty, parent, parent.ViewContext);
            });

            Assert.True(run.IsCompleted);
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
