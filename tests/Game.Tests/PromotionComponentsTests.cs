/*
 * Loads machine 275 from the lobby, with its content written to a temp folder, and checks that a
 * "Sticky Wild" entry in the start answer's pay table puts the reels' scatter_promo_indicator node
 * into its "start" state. The constructor writes the content, sets the content-root and server URL
 * variables, starts the app, logs in and then points the slots service path at the server. Dispose
 * undoes these steps in reverse order.
 */
using System;
using System.IO;
using Autofac;
using DynamicConfig;
using EventBus.Extensions;
using Monosyne.Scene.V3;
using Server;
using SF.Common.View;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// A machine's promotion, read from its start answer's pay table: machine 275 (125's Game275, whose components add the
    /// sticky wilds promotion's panel) loaded from the lobby as Machine15 loads a machine.
    /// </summary>
    [Collection("App")]
    public sealed class PromotionComponentsTests : IDisposable
    {
        /// <summary>
        /// A fresh folder for each test instance, deleted in Dispose.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "promotion-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public PromotionComponentsTests()
        {
            // The reels' scene has the promotion's panel; the scenes its components load, as Machine430Tests writes them.
            Machine15.WriteContent(_root, 275, "\nscatter_promo_indicator\nreels_free_spin/bg:Monosyne.Scene.V3.SoundPlayerNode");
            foreach (var scene in new[] { "icons/icons", "sounds/sounds" })
            {
                // The folder is created first because WriteAllText does not create directories;
                // each scene gets an empty .object file.
                Directory.CreateDirectory(Path.Combine(_root, "game275/slot", Path.GetDirectoryName(scene)));
                File.WriteAllText(Path.Combine(_root, "game275/slot", scene + ".object"), "");
            }
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
            // This is set after login, so the machine's slot requests go to the server's "slots/"
            // path.
            _app.Resolve<DynamicConfigStore>().Set("stage_data:video_slots_service_path", _server.BaseUrl + "slots/");
            // An empty message list, so the trigger request has an answer.
            _server.Store("user_messages/trigger", "{\"messages\":[]}");
        }

        [Fact]
        public void AMachineWhosePayTableHasThePromotionsIconShowsThePromotionsPanel()
        {
            ContainerNode slot = null;
            // The slot's view is captured when the scene is initialized; the subscription ends
            // once the load returns.
            using (_app.Resolve<EventBus.IEventBusService>().Subscribe<SF.Common.UI.IViewContext>("BRITEVEX.Machines:MachinesActivity", "SceneInitialized", c => slot = c.View))
                Machine15.Load(_app, _server, _session, id: 275, startGame: "\"payTable\":[{\"id\":11,\"name\":\"Sticky Wild\"}],");

            // The node is looked up and its state read on the host.
            Assert.True(_app.Host.Run(() => FeatureLogin.Find<ControlNode>(slot, "scatter_promo_indicator").IsInState("start")));
        }

        public void Dispose()
        {
            // The session is disposed on the host, before the app it belongs to.
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            // An IOException while deleting is ignored, so a leftover file does not fail teardown.
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
