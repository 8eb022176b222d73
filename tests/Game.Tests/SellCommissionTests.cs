using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autofac;
using BonusGame.Api.Model.Dto;
using BRITEVEX.BonusGame.Common;
using EventBus;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's sell-commission bonus in the signed-in program, started as a bonus game by its type: the game is played at
    /// once, its counters count up from half to all the free spins and the server's total win, the free spins are given at the
    /// average total bet (twenty lines of the average bet when the slot gave none), and the player's one tap on start
    /// takes the prize.
    /// </summary>
    [Collection("App")]
    public sealed class SellCommissionTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "sell-commission-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public SellCommissionTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            // The dynamic-config value sets the external game download timeout to 10 seconds for
            // this run.
            _app = TestApp.Start(dynamicConfig: new Dictionary<string, object> { ["external_game:default_download_timeout_sec"] = 10 });
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
        }

        [Fact]
        public void CountsUpTheFreeSpinsAndCoinsAndTakesThePrizeOnStart()
        {
            // averageTotalBet is 0, so the free-spin total bet comes from twenty lines of
            // averageBet: 20 × 0.5 = 10.0.
            _server.Store("bonusgame/games/SellCommission",
                "{\"games\":[{\"gameId\":\"s-1\",\"type\":\"SellCommission\",\"info\":{\"averageBet\":0.5,\"averageTotalBet\":0}}]}");
            _server.Store("bonusgame/game/s-1", "{\"info\":{},\"items\":[],\"combinations\":[]}");
            // gameOver true ends the game in this one round; totalWin 4000 is the amount both the
            // counter and the prize are expected to carry.
            _server.Store("bonusgame/game/s-1/0", "{\"roundId\":0,\"gameOver\":true,\"info\":{\"totalWin\":4000},\"selectedItems\":[]," +
                "\"combinations\":[{\"combinationId\":1,\"rewards\":[{\"type\":\"GOODS\",\"value\":101,\"info\":{\"amount\":1}},{\"type\":\"GOODS\",\"value\":102,\"info\":{\"amount\":7}}]}]}");
            var bus = _session.Resolve<IEventBusService>();
            BonusFreeSpinsRewardDataDto freeSpins = null;
            BonusGameWinDataDto prize = null;
            using (bus.Subscribe<object>("BRITEVEX.BonusGame", "BonusGameFreeSpinsGiven", r => freeSpins = (BonusFreeSpinsRewardDataDto)r))
            using (bus.Subscribe<object>("BRITEVEX.BonusGame", "BonusGameFinishedWithPrize", w => prize = (BonusGameWinDataDto)w))
            {
                // The empty id and zero leave the game to be found by its "SellCommission" type in
                // the stored list.
                _app.Host.Run(() => bus.Publish("BRITEVEX.BonusGame", "StartBonusGame", new BonusGameData(string.Empty, 0, "SellCommission", BonusLaunchModes.Mfe)));

                FeatureLogin.WaitUntil(() => freeSpins != null, 15000);
                // Seven free spins (the reward of amount 7), the server's 4000 as the starting
                // free-spin win, bet 0.5 and the derived total bet 10.0.
                Assert.Equal((7, 4000.0, 0.5, 10.0), (freeSpins.FreeSpins, freeSpins.InitialFsWinAmount, freeSpins.BetValue, freeSpins.TotalBetValue));
                _app.Host.Run(() =>
                {
                    Assert.Equal("7", Text("txt_freeSpins"));
                    // The counter shows the total win with a thousands separator.
                    Assert.Equal("4,000", Text("txt_totalWin"));
                    Assert.Null(prize);
                });
                // Start is tapped on every poll, because the button may not yet be ready at the
                // first tap; polling stops once the prize is announced.
                FeatureLogin.WaitUntil(() =>
                {
                    _app.Host.Run(() => Lobby().BfSearch<WidgetNode>("btn_start").Tap());
                    return prize != null;
                });
            }

            Assert.Equal(4000.0, prize.WinAmount);
            Assert.Equal("SellCommission", prize.BonusGameInfo.Type);
        }

        private ContainerNode Lobby() => _app.Resolve<SF.Common.View.Communication.IObservableViewContext>().ViewContext.View;

        private string Text(string id)
        {
            var node = Lobby().BfSearch<AbstractNode>(id);
            // The id may name a text node or a node holding one; First throws if neither holds any
            // text.
            return (node as BitmapTextNode ?? node.FindByType<BitmapTextNode>().First()).Text;
        }

        public void Dispose()
        {
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
