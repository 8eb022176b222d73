/*
 * Checks the referral invite share command. The app is started with the apps_flyer dynamic config
 * flag on and signed in with the ReferralInvite feature. The test stores a "referralInvite" asset
 * pack and a logo file on the local game server, then runs the share command through the command
 * proxy with the root view context. It then waits for a send intent. The link is read from the
 * platform clipboard, and the shared intent's text, subject and logo file are compared with the
 * pack's entries and that link.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Content;
using Autofac;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.FtueReferralReward.API;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using Monosyne.Input;
using Newtonsoft.Json.Linq;
using Server;
using SF.Common.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125/FtueReferralReward in the signed-in program: "BRITEVEX.FtueReferralReward"/ShareReferralInvitationLink builds
    /// the player's invite OneLink (AppsFlyer, with the OneLink settings of the "referralInvite" asset pack), copies it
    /// to the clipboard and shares it with the pack's text, subject and logo.
    /// </summary>
    [Collection("App")]
    public sealed class FtueReferralRewardTests : IDisposable
    {
        /// <summary>
        /// The server is started per fixture instance so the asset pack and logo stored by one test
        /// are not seen by another.
        /// </summary>
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        /// <summary>
        /// The command's argument only needs to carry a view context; the test passes the
        /// orchestrator's root context.
        /// </summary>
        private class InviteContext : IFtueReferralRewardContext
        {
            public IViewContext ViewContext { get; set; }
        }

        public FtueReferralRewardTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            // The dynamic config flag is given at start, before sign-in, so the share command
            // finds it enabled.
            _app = TestApp.Start(dynamicConfig: new Dictionary<string, object> { ["apps_flyer:enabled"] = true });
            _session = FeatureLogin.LogIn(_app, _server, GameFeatureString.ReferralInvite).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Stores the "assets" answer as a JSON array holding one pack with id "referralInvite",
        /// each item with its name, type and data.
        /// </summary>
        private void StorePack(params (string name, int type, string data)[] items) =>
            _server.Store("assets", new JArray(new JObject
            {
                ["id"] = "referralInvite",
                ["data"] = new JArray(items.Select(i => new JObject { ["name"] = i.name, ["type"] = i.type, ["data"] = i.data }))
            }).ToString());

        /// <summary>
        /// Executes the command on the session's proxy, as a feature would, with a new context each
        /// call.
        /// </summary>
        private void Share() =>
            _session.Resolve<GenericCommandProxy>().Execute("BRITEVEX.FtueReferralReward", "ShareReferralInvitationLink",
                new InviteContext { ViewContext = _app.Resolve<IModulesOrchestrator>().RootViewContext });

        [Fact]
        public void SharesTheInviteLinkOfThePlayer()
        {
            _server.Store("cdn/logo.png", "PNG");
            // The link domain and id items form the start of the link; the logo item (type 2)
            // points to the logo stored above; the text item's {0} is where the link is placed.
            StorePack(("smReferralOneLinkId", 1, "Ab12"), ("smReferralOneLinkDomain", 1, "invite.example"),
                ("referralInviteLogo", 2, _server.BaseUrl.TrimEnd('/') + "/cdn/logo.png"),
                ("referralInviteText", 1, "Play with me: {0}"), ("referralInviteSubject", 1, "Come and spin"));

            Share();

            // Polls until a send intent appears; Single below then also checks that the share ran
            // only once.
            FeatureLogin.WaitUntil(() => _app.Host.StartedActivities.Any(i => i.Action == Intent.ActionSend));
            var shared = _app.Host.StartedActivities.Single(i => i.Action == Intent.ActionSend);
            var link = ((ClipBoard)_app.Game.Platform.ClipBoard).Text;
            // The link starts with the pack's domain and OneLink id and carries query parameters
            // after them.
            Assert.StartsWith("https://invite.example/Ab12?", link);
            Assert.Contains("smReferralUserId=7", link);
            Assert.Contains("smReferralSessionId=s-1", link);
            // The share text is the pack's text with {0} filled by the same link that was copied
            // to the clipboard.
            Assert.Equal("Play with me: " + link, shared.GetStringExtra(Intent.ExtraText));
            Assert.Equal("Come and spin", shared.GetStringExtra(Intent.ExtraSubject));
            // The logo is shared as a path to a file that exists.
            Assert.True(File.Exists(shared.GetStringExtra("android.intent.extra.STREAM")));
        }

        public void Dispose()
        {
            // Disposed on the host thread before the app and server.
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }
    }
}
