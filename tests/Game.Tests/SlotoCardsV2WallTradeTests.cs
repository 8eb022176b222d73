/*
 * Runs the started game against a local game server to check the wall's card-ask flow end to end.
 * Each test class starts the server, points the app at it through an environment variable, starts
 * the app and logs in. It then either resolves the trade arena's ask-screen command or opens the
 * card gallery through the generic command proxy. Taps and view lookups go through Host.Run, while
 * the test thread polls with FeatureLogin.WaitUntil and reads the server's recorded requests.
 * Dispose tears down in reverse: the session on the host, then the app, the server and the
 * environment variables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autofac;
using BRITEVEX.Clans.Arena.Welcome.View;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Segmentation.API;
using BRITEVEX.SlotoCardsV2.WallTrade.View;
using BRITEVEX.SlotoCardsV2.API.Gallery;
using BRITEVEX.SlotoCardsV2.Album.Album.View;
using SetItemView = BRITEVEX.SlotoCardsV2.Album.AlbumSet.View.ItemView.AlbumSetItemView;
using BRITEVEX.SlotoCardsV2.Album.Card.Info.View;
using BRITEVEX.EventBusExtensions.Commands;
using DynamicConfig;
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
        /// <summary>
        /// A field initializer, so the server is running and its BaseUrl is known before the
        /// constructor body sets the environment from it; xUnit builds a new instance, and so a new
        /// server, for each fact.
        /// </summary>
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public SlotoCardsV2WallTradeTests()
        {
            // Must be set before TestApp.Start so the app reads this server's address; Dispose
            // clears it so later classes in the "App" collection do not inherit it.
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            // Unlike the ask tests below, no feature list is passed; the login task is blocked on
            // because a constructor cannot await.
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
        }

        [Fact]
        public void TheTradeArenasAskScreenOpensNothingWhileTheAlbumIsOff()
        {
            // Single throws unless exactly one registered command reports TradeArena, so resolving
            // here also checks that the registration is unique.
            var command = _session.Resolve<IEnumerable<IOpenWallFeatureAskScreenCommand>>().Single(c => c.Feature == GameFeature.TradeArena);

            // Host.Run hands back what the lambda returns, here the task Execute gives.
            var run = _app.Host.Run(() =>
            {
                // A fresh parent controller bound to the app's view context, started on the host,
                // supplies the parent and view context Execute takes.
                var parent = new ControllerBase { ViewContext = (ViewContext)_app.Resolve<IObservableViewContext>().ViewContext };
                parent.Start();
                return command.Execute(WallTradeFeatureAskInfoModel.Empty, parent, parent.ViewContext);
            });

            // Checked at once with no wait: with the album off, the command must finish without
            // opening anything that waits for the player.
            Assert.True(run.IsCompleted);
        }

        public void Dispose()
        {
            // The session is ended through Host.Run like every other call into it, and before the
            // app it came from is disposed.
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }
    }

    /// <summary>
    /// 102's ask screen for a player in a clan whose album is on: the card the player lacks, picked on the screen, is
    /// asked of the clan's wall (the wall server) for the card album.
    /// </summary>
    [Collection("App")]
    public sealed class SlotoCardsV2WallTradeAskTests : IDisposable
    {
        /// <summary>
        /// A new temporary folder per instance serves as the content root, so instances share no
        /// files; Dispose deletes it.
        /// </summary>
        private readonly string _root = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "wall-ask-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public SlotoCardsV2WallTradeAskTests()
        {
            // Both variables must be in place before TestApp.Start reads its settings.
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            // Set after start but before login, so the features login loads see the collectibles
            // path under this server, e.g. BaseUrl + "collectibles/" makes the stored
            // "collectibles/album/7/config" reachable.
            var config = _app.Resolve<DynamicConfigStore>();
            config.Set("stage_data:collectibles_server_path", _server.BaseUrl + "collectibles/");
            config.Set("collectibles:triggers_assets_id", "crs");
            // Makes the player a MEMBER of clan-7; the no-clan test overwrites this path before it
            // opens anything.
            _server.Store("clans/public/v2/users/me/clans", "{\"myClan\":{\"clanId\":\"clan-7\",\"role\":\"MEMBER\"}}");
            // Seeds the album; tests that need a particular set store album 7's config again over
            // it.
            CardsJobsTests.StoreAlbum(_server);
            // Standalone login with the clan, card and clan-point features plus the SlotoCardsV2
            // and WallTrade feature strings turned on.
            _session = FeatureLogin.LogIn(_app, _server, LoginMode.Standalone, new[] { GameFeature.Clans, GameFeature.SlotoCards, GameFeature.ClanRewardPoints },
                    GameFeatureString.SlotoCardsV2,
                    GameFeatureString.WallTrade)
                .GetAwaiter().GetResult();
        }

        [Fact]
        public void TheCardPickedOnTheAskScreenIsAskedOfTheClansWall()
        {
            // The ask's answer is stored before anything is tapped, so the request finds a
            // non-empty body.
            _server.Store("trade/ask", "{\"timeToNextAskMs\":60000}");
            var command = _session.Resolve<IEnumerable<IOpenWallFeatureAskScreenCommand>>().Single(c => c.Feature == GameFeature.TradeArena);
            var viewContext = _app.Resolve<IObservableViewContext>().ViewContext;
            var run = _app.Host.Run(() =>
            {
                var parent = new ControllerBase { ViewContext = (ViewContext)viewContext };
                parent.Start();
                return command.Execute(WallTradeFeatureAskInfoModel.Empty, parent, parent.ViewContext);
            });
            SlotoCardsTradeArenaCardView card = null;
            // The found card is captured inside the wait's lambda; the wait ends on the first card
            // view that is not hidden.
            FeatureLogin.WaitUntil(() => (card = _app.Host.Run(() => viewContext.View.FindByType<SlotoCardsTradeArenaCardView>()
                .FirstOrDefault(c => !c.Hidden))) != null, 30000);

            // Tapping the card picks it, and only then is the popup's ask button tapped.
            _app.Host.Run(() => card._cardTouch.Tap());
            _app.Host.Run(() => FeatureLogin.Find<SlotoCardsWallTradeScreenPopup>(viewContext.View)._askBtn.Tap());

            FeatureLogin.WaitUntil(() => _server.RequestsTo("trade/ask").Any(), 30000);
            // Assert.Single also proves the tap sent exactly one ask, and its query must name card
            // 701.
            var ask = Assert.Single(_server.RequestsTo("trade/ask")).Query;
            Assert.Contains("itemId=701", ask);
            // The command's task completes after the ask, and no error popup may be left showing.
            FeatureLogin.WaitUntil(() => run.IsCompleted, 30000);
            Assert.Null(_app.Host.Run(() => FeatureLogin.Find<BRITEVEX.Viper.Extensions.ErrorHandlingV2.View.ErrorPopup>(viewContext.View)));
        }

        /// <summary>The ask screen shown, its parent controller stops: the screen closes with it.</summary>
        [Fact]
        public void TheAskScreenClosesWhenItsParentStops()
        {
            var (parent, run, viewContext) = OpenAskScreen();

            // Stopping the parent on the host must close the screen the command opened under it.
            _app.Host.Run(() => parent.Stop());

            // Both conditions are polled together: the task has finished and the popup is no
            // longer found.
            FeatureLogin.WaitUntil(() => run.IsCompleted && _app.Host.Run(() => FeatureLogin.Find<SlotoCardsWallTradeScreenPopup>(viewContext.View)) == null, 30000);
        }

        /// <summary>The wall answering the ask with nothing: the ask screen shows the error popup.</summary>
        [Fact]
        public void AnAskTheWallAnswersWithNothingShowsTheErrorPopup()
        {
            // An empty body is the answer the ask screen must treat as an error.
            _server.Store("trade/ask", "");
            var (_, _, viewContext) = OpenAskScreen();
            // First rather than FirstOrDefault is enough because OpenAskScreen already waited for
            // a visible card.
            _app.Host.Run(() => viewContext.View.FindByType<SlotoCardsTradeArenaCardView>().First(c => !c.Hidden)._cardTouch.Tap());

            _app.Host.Run(() => FeatureLogin.Find<SlotoCardsWallTradeScreenPopup>(viewContext.View)._askBtn.Tap());

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<BRITEVEX.Viper.Extensions.ErrorHandlingV2.View.ErrorPopup>(viewContext.View)) != null, 30000);
            // Exactly one request: the error popup appears without the ask being sent again.
            Assert.Single(_server.RequestsTo("trade/ask"));
        }

        /// <summary>
        /// Unlike the first ask test, the parent is built outside Host.Run so it can be returned
        /// and stopped later; the method returns only once a visible card is shown.
        /// </summary>
        private (ControllerBase, System.Threading.Tasks.Task, SF.Common.UI.IViewContext) OpenAskScreen()
        {
            var command = _session.Resolve<IEnumerable<IOpenWallFeatureAskScreenCommand>>().Single(c => c.Feature == GameFeature.TradeArena);
            var viewContext = _app.Resolve<IObservableViewContext>().ViewContext;
            var parent = new ControllerBase { ViewContext = (ViewContext)viewContext };
            var run = _app.Host.Run(() =>
            {
                parent.Start();
                return command.Execute(WallTradeFeatureAskInfoModel.Empty, parent, parent.ViewContext);
            });
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => viewContext.View.FindByType<SlotoCardsTradeArenaCardView>().Any(c => !c.Hidden)), 30000);
            return (parent, run, viewContext);
        }

        /// <summary>The album's set (its one card, 701, lacking) opened in the gallery, the wall's trade on: the card's info's ask
        /// button asks the clan's wall for the card.</summary>
        [Fact]
        public void TheCardInfosAskButtonInTheAlbumsSetAsksTheClansWallForTheCard()
        {
            // Album 7 with set 70 holding one tradable card, 701, replacing the seeded config.
            _server.Store("collectibles/album/7/config", "{\"id\":7,\"name\":\"Seven\",\"sets\":[{\"id\":70,\"name\":\"First\",\"cards\":[" +
                "{\"id\":701,\"setId\":70,\"name\":\"b\",\"rareness\":2,\"type\":\"GOLD\",\"isTradable\":true}]}]}");
            // The slotocards ask info has timeToNextAskMs 0 and coolDownMillis 0, so the ask is
            // available at once.
            _server.Store("trade/ask/info", "[{\"feature\":\"slotocards\",\"timeToNextAskMs\":0,\"assetId\":\"a1\",\"maxActiveRequests\":3,\"coolDownMillis\":0}]");
            _server.Store("trade/ask", "{\"timeToNextAskMs\":60000}");
            var viewContext = _app.Resolve<IObservableViewContext>().ViewContext;
            // Opens album 7's gallery by module and command name through the proxy, as the lobby
            // would.
            _app.Host.Run(() => _session.Resolve<GenericCommandProxy>().Execute("BRITEVEX.SlotoCardsV2", "OpenGallery", new GalleryContext(viewContext, 7, -1, GalleryOpenSource.Lobby)));
            AlbumSetItemContainerView set = null;
            // A container whose ViewData is set is one already bound to a set.
            FeatureLogin.WaitUntil(() => (set = _app.Host.Run(() => viewContext.View.FindByType<AlbumSetItemContainerView>().FirstOrDefault(s => s.ViewData != null))) != null, 30000);
            _app.Host.Run(() => ((AlbumSetItemView)set.Content)._setIcon.Tap());
            // Waits for both the set's item views and the ask-info request, so the set's ask state
            // is loaded before any card is tapped.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<SetItemView>(viewContext.View)) != null && _server.RequestsTo("trade/ask/info").Any(), 30000);
            // Taps every card icon; with the single card 701 this opens one card info.
            _app.Host.Run(() => viewContext.View.FindByType<SetItemView>().ToList().ForEach(item => item._cardIconBtn.Tap()));
            CardInfoView info = null;
            FeatureLogin.WaitUntil(() => (info = _app.Host.Run(() => FeatureLogin.Find<CardInfoView>(viewContext.View))) != null, 30000);

            _app.Host.Run(() => info._btn_ask.Tap());

            FeatureLogin.WaitUntil(() => _server.RequestsTo("trade/ask").Any(), 30000);
            // The info's ask button must send one ask naming card 701.
            Assert.Contains("itemId=701", Assert.Single(_server.RequestsTo("trade/ask")).Query);
        }

        /// <summary>The same ask of a player in no clan (the clans server gives him none): the card info's ask button asks
        /// nothing of the wall and invites him to join a clan, opening the clan arena on its welcome.</summary>
        [Fact]
        public void TheCardInfosAskButtonOfAPlayerInNoClanOpensTheClanArenasWelcome()
        {
            // An answer with no myClan leaves the player in no clan.
            _server.Store("clans/public/v2/users/me/clans", "{\"requestedClanIds\":[]}");
            _server.Store("collectibles/album/7/config", "{\"id\":7,\"name\":\"Seven\",\"sets\":[{\"id\":70,\"name\":\"First\",\"cards\":[" +
                "{\"id\":701,\"setId\":70,\"name\":\"b\",\"rareness\":2,\"type\":\"GOLD\",\"isTradable\":true}]}]}");
            _server.Store("trade/ask/info", "[{\"feature\":\"slotocards\",\"timeToNextAskMs\":0,\"assetId\":\"a1\",\"maxActiveRequests\":3,\"coolDownMillis\":0}]");
            var viewContext = _app.Resolve<IObservableViewContext>().ViewContext;
            _app.Host.Run(() => _session.Resolve<GenericCommandProxy>().Execute("BRITEVEX.SlotoCardsV2", "OpenGallery", new GalleryContext(viewContext, 7, -1, GalleryOpenSource.Lobby)));
            AlbumSetItemContainerView set = null;
            FeatureLogin.WaitUntil(() => (set = _app.Host.Run(() => viewContext.View.FindByType<AlbumSetItemContainerView>().FirstOrDefault(s => s.ViewData != null))) != null, 30000);
            _app.Host.Run(() => ((AlbumSetItemView)set.Content)._setIcon.Tap());
            // The set's trade state asks the clans for the player's clan.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<SetItemView>(viewContext.View)) != null &&
                _server.RequestsTo("clans/public/v2/users/me/clans").Any(), 30000);
            _app.Host.Run(() => viewContext.View.FindByType<SetItemView>().ToList().ForEach(item => item._cardIconBtn.Tap()));
            CardInfoView info = null;
            FeatureLogin.WaitUntil(() => (info = _app.Host.Run(() => FeatureLogin.Find<CardInfoView>(viewContext.View))) != null, 30000);

            _app.Host.Run(() => info._btn_ask.Tap());

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<ClanWelcomePopup>(viewContext.View)) != null, 30000);
            // Neither the ask nor its info may have been requested: the button only invites the
            // player to a clan.
            Assert.Empty(_server.RequestsTo("trade/ask"));
            Assert.Empty(_server.RequestsTo("trade/ask/info"));
        }

        /// <summary>A card of the album's set asked of the clan's wall: while the ask's cooldown runs, the set's other
        /// lacking card shows its ask disabled with the time left, and its ask button, tapped, shows the timer and asks
        /// nothing; once the cooldown ends, its ask button is back and asks the wall for it.</summary>
        [Fact]
        public void TheSetsAskShowsItsCooldownAndAsksAgainOnlyOnceItEnds()
        {
            // Set 70 now holds two tradable cards, 701 and 702, both lacking.
            _server.Store("collectibles/album/7/config", "{\"id\":7,\"name\":\"Seven\",\"sets\":[{\"id\":70,\"name\":\"First\",\"cards\":[" +
                "{\"id\":701,\"setId\":70,\"name\":\"b\",\"rareness\":2,\"type\":\"GOLD\",\"isTradable\":true}," +
                "{\"id\":702,\"setId\":70,\"name\":\"c\",\"rareness\":2,\"type\":\"GOLD\",\"isTradable\":true}]}]}");
            _server.Store("trade/ask/info", "[{\"feature\":\"slotocards\",\"timeToNextAskMs\":0,\"assetId\":\"a1\",\"maxActiveRequests\":3,\"coolDownMillis\":0}]");
            // The ask's answer sets timeToNextAskMs to 5000, which starts the cooldown the other
            // card must show.
            _server.Store("trade/ask", "{\"timeToNextAskMs\":5000}");
            var viewContext = _app.Resolve<IObservableViewContext>().ViewContext;
            _app.Host.Run(() => _session.Resolve<GenericCommandProxy>().Execute("BRITEVEX.SlotoCardsV2", "OpenGallery", new GalleryContext(viewContext, 7, -1, GalleryOpenSource.Lobby)));
            AlbumSetItemContainerView set = null;
            FeatureLogin.WaitUntil(() => (set = _app.Host.Run(() => viewContext.View.FindByType<AlbumSetItemContainerView>().FirstOrDefault(s => s.ViewData != null))) != null, 30000);
            _app.Host.Run(() => ((AlbumSetItemView)set.Content)._setIcon.Tap());
            SetItemView[] cards = null;
            // Reads the id of the card panel's active state, or null when none is active.
            string Panel(SetItemView card) => _app.Host.Run(() => card._cardPanel.StateMachine.ActiveState?.Id);
            // Waits until both card views exist and both show the ask panel.
            FeatureLogin.WaitUntil(() => (cards = _app.Host.Run(() => viewContext.View.FindByType<SetItemView>().ToArray())).Length == 2 &&
                cards.All(card => Panel(card) == "showCardPanelAsk"), 30000);

            _app.Host.Run(() => cards[0]._btnAsk.Tap());

            // Asking 701 disables 702's ask while 701's panel turns to sent.
            FeatureLogin.WaitUntil(() => Panel(cards[1]) == "showCardPanelAskDisable", 30000);
            Assert.Equal("showCardPanelSent", Panel(cards[0]));
            // The disabled card's timer text must not be empty.
            Assert.False(string.IsNullOrEmpty(_app.Host.Run(() => cards[1]._askBtnTimer.TextLineRenderer.Text)));
            // The other card's ask, tapped while the cooldown runs, shows the timer in the ask button's place.
            Assert.Equal((true, false), _app.Host.Run(() =>
            {
                // Tap and read in one Host.Run, so the hidden flags are read right after the tap.
                cards[1]._btnAsk.Tap();
                return (cards[1]._btnAsk.Hidden, cards[1]._btnAskTimer.Hidden);
            }));
            // The tap during the cooldown sent nothing: still the single ask for 701.
            Assert.Single(_server.RequestsTo("trade/ask"));

            // Waits for the 5000 ms cooldown to end, well inside the wait's 30000 limit.
            FeatureLogin.WaitUntil(() => Panel(cards[1]) == "showCardPanelAsk", 30000);
            _app.Host.Run(() => cards[1]._btnAsk.Tap());
            FeatureLogin.WaitUntil(() => _server.RequestsTo("trade/ask").Count == 2, 30000);
            // Each query is split on '&' and '?' to pull out its itemId part, then sorted, so the
            // order the server recorded the asks does not matter.
            Assert.Equal(new[] { "itemId=701", "itemId=702" }, _server.RequestsTo("trade/ask")
                .Select(ask => ask.Query.Split('&', '?').Single(p => p.StartsWith("itemId="))).OrderBy(id => id));
        }

        public void Dispose()
        {
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            // Directory.Delete throws DirectoryNotFoundException, an IOException, when the folder
            // was never created, and other IOExceptions while files are still in use; all are
            // ignored here.
            try
            {
                System.IO.Directory.Delete(_root, true);
            }
            catch (System.IO.IOException)
            {
            }
        }
    }
}
