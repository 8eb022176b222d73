using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Clans.API.Interfaces.Command;
using BRITEVEX.Clans.Arena.ClanCreating.View;
using BRITEVEX.Clans.Arena.ClanSearching.View;
using BRITEVEX.Clans.Arena.Welcome.View;
using BRITEVEX.Orchestrator.Registration;
using DynamicConfig;
using EventBus;
using Monosyne.Input;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Newtonsoft.Json.Linq;
using Server;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 123/Clans in the signed-in program: the clan arena opened from the lobby reads the player's clans from the clans
    /// server (the server stand-in) and, for a player in no clan, shows the welcome popup; from it the player finds
    /// clans, quick-joins one or creates one, each through the clans server.
    /// </summary>
    [Collection("App")]
    public sealed class ClansArenaTests : IDisposable
    {
        private readonly string _content = Path.Combine(Path.GetTempPath(), "clans-arena-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public ClansArenaTests()
        {
            FeatureLogin.WritePlaceholderScenes(_content, "BRITEVEX.Clans", "BRITEVEX.CommonViews");
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _content);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            _app.Resolve<DynamicConfigStore>().Set("stage_data:clans_service_path_v2", _server.BaseUrl + "clans/");
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
        }

        private sealed class ArenaOpener : ControllerBase
        {
            private readonly ICommandFactory _commandFactory;

            public ArenaOpener(ICommandFactory commandFactory)
            {
                _commandFactory = commandFactory;
            }

            protected override void OnInitialize()
            {
            }

            protected override void OnStart()
            {
                _commandFactory.Get<IOpenClanArenaCommand>().Execute(this);
            }

            protected override void OnStop()
            {
            }
        }

        /// <summary>Opens the clan arena from the lobby for a player in no clan, and gives the welcome popup shown.</summary>
        private ClanWelcomePopup OpenArenaWelcome()
        {
            _server.Store("clans/public/v2/users/me/clans", "{\"requestedClanIds\":[]}");
            var lobby = _session.Resolve<IModulesOrchestrator>();
            _root = ((ViewContext)lobby.RootViewContext).View;
            _app.Host.Run(() =>
            {
                var opener = new ArenaOpener(_session.Resolve<ICommandFactory>());
                opener.SetViewContext(lobby.RootViewContext);
                lobby.AddController(opener);
            });

            ClanWelcomePopup welcome = null;
            FeatureLogin.WaitUntil(() => (welcome = _app.Host.Run(() => FeatureLogin.Find<ClanWelcomePopup>(_root))) != null);
            return welcome;
        }

        /// <summary>The lobby's view, where the arena's popups show.</summary>
        private AbstractNode _root;

        private void Tap(AbstractNode under, string buttonId)
        {
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(under, buttonId)) != null);
            _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(under, buttonId).Tap());
        }

        [Fact]
        public void APlayerInNoClanIsWelcomed()
        {
            OpenArenaWelcome();

            Assert.NotEmpty(_server.RequestsTo("clans/public/v2/users/me/clans"));
        }

        [Fact]
        public void FindingClansListsThoseTheServerFinds()
        {
            _server.Store("clans", "{\"clansIds\":[\"clan-1\",\"clan-2\"],\"nextOffset\":0}");
            _server.Store("clans/public/v2/clans", "{\"clans\":[" +
                "{\"clanId\":\"clan-1\",\"name\":\"Lions\",\"type\":\"PUBLIC\",\"memberCapacity\":50,\"memberCount\":12}," +
                "{\"clanId\":\"clan-2\",\"name\":\"Tigers\",\"type\":\"PRIVATE\",\"memberCapacity\":50,\"memberCount\":50}]}");
            var welcome = OpenArenaWelcome();

            Tap(welcome, "findBtn");

            SearchingClanPopup search = null;
            FeatureLogin.WaitUntil(() => (search = _app.Host.Run(() => FeatureLogin.Find<SearchingClanPopup>(_root))) != null);
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FindAll<ClanItemView>(search).Count) == 2);
            Assert.Equal(new[] { "Lions", "Tigers" }, _app.Host.Run(() =>
                FindAll<ClanItemView>(search).Select(v => FeatureLogin.Find<BitmapTextNode>(v, "name").TextLineRenderer.Text).ToArray()));
            var read = Assert.Single(_server.RequestsTo("clans/public/v2/clans"));
            Assert.Contains("clan-1,clan-2", Uri.UnescapeDataString(read.Body + read.Query));
        }

        [Fact]
        public void QuickJoinJoinsTheClanTheServerChooses()
        {
            _server.Store("clans/public/v2/clans/quick-join", "null");
            var welcome = OpenArenaWelcome();

            Tap(welcome, "quickJoinBtn");

            FeatureLogin.WaitUntil(() => _server.RequestsTo("clans/public/v2/clans/quick-join").Count == 1);
            Assert.Equal("POST", _server.RequestsTo("clans/public/v2/clans/quick-join")[0].Method);
        }

        [Fact]
        public void CreatingAClanSendsItsModeratedNameAndDescription()
        {
            _server.Store("content/moderate", "{\"content\":{\"parts\":[{\"name\":\"description\",\"replacement\":\"We *** win\"}]}}");
            _server.Store("clans/public/v2/clans", "{\"clanId\":\"clan-9\",\"name\":\"Wolves\",\"type\":\"PUBLIC\",\"memberCapacity\":50,\"memberCount\":1}");
            var welcome = OpenArenaWelcome();

            Tap(welcome, "createBtn");
            ClanCreatingPopup popup = null;
            FeatureLogin.WaitUntil(() => (popup = _app.Host.Run(() => FeatureLogin.Find<ClanCreatingPopup>(_root))) != null);
            _app.Host.Run(() =>
            {
                FeatureLogin.Find<TextLineEditorNode>(popup, "nameTxt").EditableText.Text = "Wolves";
                FeatureLogin.Find<TextBlockEditorNode>(popup, "descriptionTxt").EditableText.Text = "We always win";
            });
            Tap(popup, "createCrewBtn");

            FeatureLogin.WaitUntil(() => _server.RequestsTo("clans/public/v2/clans").Count == 1);
            var created = JObject.Parse(_server.RequestsTo("clans/public/v2/clans")[0].Body);
            Assert.Equal(("Wolves", "We *** win"), ((string)created["name"], (string)created["description"]));
            Assert.Contains("We always win", Assert.Single(_server.RequestsTo("content/moderate")).Body);
        }

        private static List<T> FindAll<T>(AbstractNode node) where T : AbstractNode
        {
            var found = new List<T>();
            if (node is T match)
                found.Add(match);
            foreach (var child in (node as ContainerNode)?.Children ?? Enumerable.Empty<AbstractNode>())
                found.AddRange(FindAll<T>(child));
            return found;
        }

        public void Dispose()
        {
            _app.Dispose();
            _server.Dispose();
            Directory.Delete(_content, true);
        }
    }
}
