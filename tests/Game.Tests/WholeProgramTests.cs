using System;
using System.IO;
using System.Linq;
using System.Threading;
using Autofac;
using BRITEVEX.Arena.Login;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Dashes.View.Arena;
using BRITEVEX.Games.API.Games;
using BRITEVEX.Machines.UI.Popups.MegaWin;
using BRITEVEX.Segmentation.API;
using DynamicConfig;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The program as a player runs it, through its entry point: launched from a link, signed in as a guest on the login
    /// screen, a machine of the lobby's games list played once with a mega win, the spin's dash points opening the dashes
    /// arena on its rewards, and the app left at the end of standard input, with exit code 0.
    /// </summary>
    [Collection("App")]
    public sealed class WholeProgramTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "whole-program-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();

        public WholeProgramTests()
        {
            Machine15.WriteContent(_root);
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
        }

        [Fact]
        public void APlayerLaunchedFromALinkSignsInAsAGuestSpinsAMachineOfTheLobbyAndLeaves()
        {
            var log = new StringWriter();
            Console.SetOut(TextWriter.Synchronized(log));
            _server.Store("game_features/v2", "{\"segmentIds\":[],\"featureIds\":[\"" + GameFeatureString.Dashes.Id + "\"]}");
            _server.Store("lobby", "[{\"id\":15,\"name\":\"Sevens\",\"resourceId\":15,\"resourceVersion\":\"0\",\"isV3\":true}]");
            _server.Store("user_messages/trigger", "{\"messages\":[]}");
            var app = TestApp.StartThroughMain("game://open?machine=15");
            using (app)
            {
                app.Resolve<DynamicConfigStore>().Set("stage_data:video_slots_service_path", _server.BaseUrl + "slots/");
                DashesTests.StoreARunningChallenge(_server);
                FeatureLogin.WaitUntil(() => app.Host.Run(() => FeatureLogin.Find<BRITEVEX.Mobile.Login.Platforms.View.LoginScreenWithOneConnect>(app.Game.RootCanvas)) != null);
                app.Input("tap LaterBtn");
                FeatureLogin.WaitForSession(app);
                var session = app.Resolve<StartupLogin>().AuthenticatedScope;
                var games = app.Resolve<IGamesProvider>().GamesRepository;
                FeatureLogin.WaitUntil(() => games.GetById(15) != null);

                // What the player sees is on the game's root canvas, where `tap` and `screen` look.
                var screen = app.Game.RootCanvas;
                Machine15.Load(app, _server, session, 1000, games.GetById(15));
                var balance = app.Host.Run(() => session.Resolve<IBalanceProvider>().Balance.RealBalance);
                _server.Enqueue("slots/spin", 200, "{\"winType\":\"MEGA_WIN\",\"spinResult\":{\"viewReels\":[[5,1,5],[6,1,6],[7,1,7],[8,1,8],[9,1,9]],\"totalBet\":100," +
                    "\"winAmount\":5000,\"linesCount\":20,\"winLines\":[{\"lineId\":0,\"winAmount\":5000,\"icons\":[1,1,1,1,1]}],\"features\":[],\"featureStates\":[]}," +
                    "\"features\":{\"jackpot\":{}},\"GameResponseDto\":{\"BetInfoDto\":{\"TotalBet\":100}},\"userStatus\":{\"balanceInCoins\":" + (balance + 4900) + "}}");
                // The player taps the bottom panel's spin button.
                FeatureLogin.WaitUntil(() => app.Host.Run(() => FeatureLogin.Find<Monosyne.Scene.V3.Widgets.WidgetNode>(screen, "landscape")) != null);
                app.Input("tap landscape");

                // The win popup counts up to the server's win, and the balance is the server's.
                FeatureLogin.WaitUntil(() => app.Host.Run(() =>
                    FeatureLogin.Find<Monosyne.Scene.V3.BitmapTextNode>(FeatureLogin.Find<MegaWinPopup>(screen), "WinAmountTxt")?.TextLineRenderer.Text) == "5,000", 30000);
                FeatureLogin.WaitUntil(() => app.Host.Run(() => session.Resolve<IBalanceProvider>().Balance.RealBalance) == balance + 4900, 30000);

                // The player taps the win popup away.
                app.Host.Run(() =>
                {
                    foreach (var filter in app.Resolve<BRITEVEX.Arena.Navigator>().Root.EventFilters.ToList())
                        filter.Handle(new Monosyne.Events.UpEvent());
                });

                // The server tells of the spin's dash points: past the bar's milestone, the arena opens on its rewards.
                var arena = DashesTests.PushPointsPastTheMilestone(_server, () => app.Host.Run(() => FeatureLogin.Find<DashesArenaScreen>(screen)));
                FeatureLogin.WaitUntil(() => app.Host.Run(() => arena.IsScreenStateRewards));
            }

            Assert.Equal(0, app.ExitCode);
            var text = log.ToString();
            var order = new[] { "HandleDeeplink: game://open?machine=15", "OnPause", "OnStop", "OnDestroy" }
                .Select(marker => text.IndexOf(marker, StringComparison.Ordinal)).ToArray();
            Assert.DoesNotContain(-1, order);
            Assert.Equal(order.OrderBy(i => i), order);
        }

        public void Dispose()
        {
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }
    }
}
