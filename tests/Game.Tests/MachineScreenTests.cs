using System;
using System.Collections.Generic;
using System.IO;
using Autofac;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Segmentation.API;
using DynamicConfig;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// What a machine's screen does in the running program (machine 15 and others of Machine15's content, loaded from the lobby as
    /// MachineSpinTests loads it): its package on a stand.
    /// </summary>
    [Collection("App")]
    public sealed class MachineScreenTests : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "machine-screen-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private TestApp _app;
        private ILifetimeScope _session;
        private string _package;

        public MachineScreenTests()
        {
            Machine15.WriteContent(_root);
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
        }

        /// <summary>Starts the program (with the launch's link given) and signs in a player whose segments have the given features.</summary>
        private void Start(string deepLink = null, GameFeature[] segments = null, IDictionary<string, object> dynamicConfig = null)
        {
            _app = TestApp.Start(deepLink, dynamicConfig);
            _session = FeatureLogin.LogIn(_app, _server, LoginMode.Standalone, segments ?? new GameFeature[0]).GetAwaiter().GetResult();
            _app.Resolve<DynamicConfigStore>().Set("stage_data:video_slots_service_path", _server.BaseUrl + "slots/");
            _server.Store("user_messages/trigger", "{\"messages\":[]}");
        }

        [Fact]
        public void OnAFullOfflineStandAV3MachineWhosePackageIsDownloadedIsLoadedFromItsPackage()
        {
            // Machine 17's content only in its package, game17.zip; the stand has it among its downloaded packages too.
            Machine15.WriteContent(_root, 17);
            System.IO.Compression.ZipFile.CreateFromDirectory(Path.Combine(_root, "game17"), Path.Combine(_root, "game17.zip"));
            Directory.Delete(Path.Combine(_root, "game17"), true);
            Start("game://open?standmode=true&fulloffline=true");
            var remoteResources = _app.Container.ResolveNamed<Core.Storage.IDirectory>("RemoteResourcesDirectory");
            Directory.CreateDirectory(remoteResources.Path);
            File.Copy(Path.Combine(_root, "game17.zip"), _package = Path.Combine(remoteResources.Path, "game17.zip"), true);
            // The lobby flags it V3 (Machine15.Load's game): on the stand it is loaded from its package (with none, from its folder).
            Machine15.Load(_app, _server, _session, id: 17);
        }

        public void Dispose()
        {
            _app?.Dispose();
            _server.Dispose();
            if (_package != null)
                File.Delete(_package);
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }
    }
}
