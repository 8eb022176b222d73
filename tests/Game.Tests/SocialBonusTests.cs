/*
 * Checks the social bonus feature in a signed-in test app, talking to it only through event-bus
 * messages and the view tree. A bonus-state request/reply (State) reports, per bonus type, whether
 * a bonus is in progress; the tests drive it with won and step messages. In a slot, the lift
 * room's seat list and a mole game step together make the game's players panel appear with an
 * avatar per playing seat. Data and StateReply are the minimal fast-serialization shapes that the
 * bus needs to send and read those dictionaries.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autofac;
using BRITEVEX.Contracts.Session;
using BRITEVEX.SocialBonus.View;
using BRITEVEX.SocialLift.Contracts;
using EventBus;
using EventBus.Events.Data;
using EventBus.Extensions;
using Server;
using SF.Common.UI.Controls.V3;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's social bonus host in the signed-in program: its state controller, started with the feature, answers per
    /// bonus type whether a bonus is in progress — set when the bonus is won, cleared by the step that ends the game; in a
    /// slot, a step of a game the player plays starts it with the players panel showing the playing users.
    /// </summary>
    [Collection("App")]
    public sealed class SocialBonusTests : IDisposable
    {
        /// <summary>
        /// A per-instance temp content root, so the scene file written below is seen only by this
        /// test's app.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "socialbonus-tests-" + Guid.NewGuid().ToString("N"));
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public SocialBonusTests()
        {
            // The mole game's scene (its health bar and sound button found by their type).
            var scene = Path.Combine(_root, "SocialLiftModule/Bonus/game/game_1/scene@.object");
            // The scene file must exist under the content root before the app starts so the mole
            // game can load it.
            Directory.CreateDirectory(Path.GetDirectoryName(scene));
            // Each line maps a node path to its node type; the game finds its health bar and sound
            // button by these types.
            File.WriteAllText(scene, "game/progress_bar:ProgressBarNode\ngame/sound_btn:ButtonNode");
            // Set before TestApp.Start, which reads them; the "App" collection keeps tests that
            // change these process-wide variables from running in parallel.
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            // Signs in synchronously in the constructor, so every test starts with a live session.
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
        }

        [Fact]
        public void AWonBonusIsInProgressUntilTheStepThatEndsTheGame()
        {
            var bus = _session.Resolve<IEventBusService>();
            // With nothing won yet, the state is not in progress.
            Assert.False(State(bus, "molezilla").InProgress);

            // A won bonus for molezilla, with the winner in the slot, marks that type as in
            // progress.
            _app.Host.Run(() => bus.SerializeAndPublish("BRITEVEX.SocialBonus", "SocialBonusWasWon", new Data(new Dictionary<string, object>
            {
                ["UserId"] = "u-2", ["UserName"] = "Ann", ["Waiting"] = 10, ["BonusType"] = "molezilla", ["UserInSlotIds"] = new[] { "u-2" }
            })));
            var won = State(bus, "molezilla");
            // The reply echoes the asked type along with the flag.
            Assert.Equal((true, "molezilla"), (won.InProgress, won.BonusType));
            // State is kept per bonus type: a different type stays not in progress.
            Assert.False(State(bus, "molezillaSocialRoom").InProgress);

            // A step with GameOver true ends the game and clears the in-progress state.
            _app.Host.Run(() => bus.SerializeAndPublish("BRITEVEX.SocialBonus", "SocialBonusStep", new Data(new Dictionary<string, object>
            {
                ["Type"] = "molezilla", ["RoundId"] = 3, ["Data"] = "{}", ["GameOver"] = true, ["PlayingUsers"] = new[] { "u-2" }
            })));
            Assert.False(State(bus, "molezilla").InProgress);
        }

        /// <summary>In a slot, a mole game step the player plays in starts the game, and the players panel shows each playing user of
        /// the lift room's seats: their avatar at their seat.</summary>
        [Fact]
        public void InASlotTheGamesPanelShowsThePlayingUsersAvatarsAtTheirSeats()
        {
            var bus = _session.Resolve<IEventBusService>();
            var me = _session.Resolve<IGameSession>().UserId;
            _app.Host.Run(() =>
            {
                // The app must be in the slot state and the slot ready for the game panel to have
                // a place to show.
                _app.Resolve<SF.Common.View.Communication.ObservableViewContext>().ViewContextApplicationState = SF.Common.GameState.ApplicationState.Slot;
                // The slot-ready publish carries 492 as its payload.
                bus.Publish("BRITEVEX.Machines:SlotActivities", "SlotReady", 492);
                // The lift room's seats, as its notifier tells them: the player at machine 0, another player at machine 3.
                bus.SerializeAndPublish("BRITEVEX.SocialLift", "SocialLiftRoomState", new SocialLiftRoomStateDto
                {
                    users = new[]
                    {
                        new SocialLiftUserDto { positionType = "SLOT_MACHINE", positionId = 0, userId = me, image = _server.BaseUrl + "avatars/me.png", characterType = 2, isCurrentUser = true },
                        new SocialLiftUserDto { positionType = "SLOT_MACHINE", positionId = 3, userId = "u-2", image = _server.BaseUrl + "avatars/ann.png", characterType = 4 },
                    }
                });
                // A round 0 step with 8 seats: seat 0 holds the player, seat 3 the other user, and
                // the rest are empty; both users are in PlayingUsers.
                bus.SerializeAndPublish("BRITEVEX.SocialBonus", "SocialBonusStep", new Data(new Dictionary<string, object>
                {
                    ["Type"] = "molezilla", ["RoundId"] = 0, ["GameOver"] = false, ["PlayingUsers"] = new[] { me, "u-2" },
                    ["Data"] = "{\"roundId\":0,\"level\":0,\"startLevel\":true,\"moleHealth\":10,\"moleHealthDiff\":0,\"moleHealthMax\":10," +
                               "\"moleMultipliers\":[2,3,5],\"moleRunawayMultipliers\":[1,2,3],\"moleState\":0,\"uid\":\"mz-1\",\"players\":[" +
                               string.Join(",", Enumerable.Range(0, 8).Select(seat => "{\"slotId\":" + seat + (seat == 0 ? ",\"userId\":\"" + me + "\"" : seat == 3 ? ",\"userId\":\"u-2\"" : "") +
                                   ",\"health\":3,\"healthDiff\":0,\"itemType\":1,\"multiplier\":1,\"multiplierDiff\":0}")) + "]}"
                }));
            });

            SocialBonusGamePanelView panel = null;
            // Polls the current view for the game panel for up to 30000, since the game loads its
            // scene and data first.
            FeatureLogin.WaitUntil(() => (panel = _app.Host.Run(() => FeatureLogin.Find<SocialBonusGamePanelView>(
                _app.Resolve<SF.Common.View.Communication.IObservableViewContext>().ViewContext.View))) != null, 30000);
            // Collects every web image under the panel, keyed by node id, with its URL.
            var avatars = _app.Host.Run(() => panel._panel.FindByType<WebImageNode>().ToDictionary(a => a.Id, a => a.Url));
            // Only seats 0 and 3 hold a user, so exactly two avatars appear, each with the image
            // from the room state's entry for that seat.
            Assert.Equal(new Dictionary<string, string> { ["user_0"] = _server.BaseUrl + "avatars/me.png", ["user_3"] = _server.BaseUrl + "avatars/ann.png" }, avatars);
        }

        /// <summary>A step that comes while the player is in the social room, whose scene has no place for the game, is skipped; a
        /// mole game step the player then plays in a slot still starts the game with its players panel.</summary>
        [Fact]
        public void AStepTheSocialRoomHasNoPlaceForIsSkippedAndALaterGameInASlotStillStarts()
        {
            var bus = _session.Resolve<IEventBusService>();
            var me = _session.Resolve<IGameSession>().UserId;
            _app.Host.Run(() =>
            {
                // While the social room is open, a step for a game the room's scene has no place
                // for is skipped.
                bus.PublishSimple("BRITEVEX.SocialLift", "SocialRoomOpened");
                bus.SerializeAndPublish("BRITEVEX.SocialBonus", "SocialBonusStep", new Data(new Dictionary<string, object>
                {
                    ["Type"] = "RubyVsPearl", ["RoundId"] = 0, ["Data"] = "{}", ["GameOver"] = false, ["PlayingUsers"] = new[] { me }
                }));
                // Closing the room before the slot step makes the later step start in the slot.
                bus.PublishSimple("BRITEVEX.SocialLift", "SocialRoomClosed");

                // The same slot set-up as the previous test, with only the player seated at seat
                // 0.
                _app.Resolve<SF.Common.View.Communication.ObservableViewContext>().ViewContextApplicationState = SF.Common.GameState.ApplicationState.Slot;
                bus.Publish("BRITEVEX.Machines:SlotActivities", "SlotReady", 492);
                bus.SerializeAndPublish("BRITEVEX.SocialLift", "SocialLiftRoomState", new SocialLiftRoomStateDto
                {
                    users = new[] { new SocialLiftUserDto { positionType = "SLOT_MACHINE", positionId = 0, userId = me, image = _server.BaseUrl + "avatars/me.png", characterType = 2, isCurrentUser = true } }
                });
                // Only seat 0 carries a user; the panel must still appear even though an earlier
                // step was skipped.
                bus.SerializeAndPublish("BRITEVEX.SocialBonus", "SocialBonusStep", new Data(new Dictionary<string, object>
                {
                    ["Type"] = "molezilla", ["RoundId"] = 0, ["GameOver"] = false, ["PlayingUsers"] = new[] { me },
                    ["Data"] = "{\"roundId\":0,\"level\":0,\"startLevel\":true,\"moleHealth\":10,\"moleHealthDiff\":0,\"moleHealthMax\":10," +
                               "\"moleMultipliers\":[2,3,5],\"moleRunawayMultipliers\":[1,2,3],\"moleState\":0,\"uid\":\"mz-1\",\"players\":[" +
                               string.Join(",", Enumerable.Range(0, 8).Select(seat => "{\"slotId\":" + seat + (seat == 0 ? ",\"userId\":\"" + me + "\"" : "") +
                                   ",\"health\":3,\"healthDiff\":0,\"itemType\":1,\"multiplier\":1,\"multiplierDiff\":0}")) + "]}"
                }));
            });

            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<SocialBonusGamePanelView>(
                _app.Resolve<SF.Common.View.Communication.IObservableViewContext>().ViewContext.View)) != null, 30000);
        }

        private StateReply State(IEventBusService bus, string bonusType)
        {
            // Sends the bonus type as a request and gets a typed reply back over the bus.
            var request = _app.Host.Run(() => bus.PublishRequest<StateReply>("BRITEVEX.SocialBonus", "SocialBonusState",
                new Data(new Dictionary<string, object> { ["BonusType"] = bonusType })));
            // Fails the test if no reply arrives within 5000, instead of blocking forever on
            // Result.
            Assert.True(request.Task.Wait(5000));
            return request.Task.Result;
        }

        /// <summary>
        /// Sends the given dictionary as the message body unchanged.
        /// </summary>
        private sealed class Data : IFastSerializable
        {
            private readonly IDictionary<string, object> _data;

            public Data(IDictionary<string, object> data) => _data = data;

            public IDictionary<string, object> Serialize() => _data;
        }

        /// <summary>
        /// Public, because the bus builds the reply object itself to deserialize into it.
        /// </summary>
        public sealed class StateReply : IFastDeserializable
        {
            public bool InProgress;
            public string BonusType;

            public void Deserialize(IDictionary<string, object> data)
            {
                // The casts require both keys, holding a bool and a string; a reply without them
                // throws here.
                InProgress = (bool)data["InProgress"];
                BonusType = (string)data["BonusType"];
            }
        }

        /// <summary>
        /// Only the app and server are disposed here; the session is left to the app.
        /// </summary>
        public void Dispose()
        {
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
            // Deleting the temp root is best effort; an IOException is ignored so cleanup cannot
            // fail the test.
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }
    }
}
