/*
 * Runs the social room feature end to end inside the started app, with a per-test content folder
 * and test server built in the constructor and torn down in Dispose. Each test signs in, then
 * either drives the room service directly through Match or opens the room over the event bus
 * through OpenRoom and EnterTheRoom. The room's side is played by pushing JSON frames shaped as
 * {type, data} to RoomPath, built by Frame. What the client sent is read back from the server's
 * recorded "WS" requests through Sent and SentFrames. The tests share _session, _service and
 * _segments: each test sets them, and Dispose releases them before the app and the server.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.Contracts.Arena;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using BRITEVEX.SocialLift.Api.Models.BonusGame;
using BRITEVEX.SocialLift.Api.Models.Emoji;
using BRITEVEX.SocialLift.Api.Models.Join;
using BRITEVEX.SocialLift.Character.Model;
using BRITEVEX.SocialLift.CharacterSelection.View;
using BRITEVEX.SocialLift.Contracts;
using BRITEVEX.SocialLift.InactiveState.View;
using BRITEVEX.SocialLift.InformationScreen.View;
using BRITEVEX.SocialLift.Launch;
using BRITEVEX.SocialLift.Model;
using BRITEVEX.SocialLift.Room.CellMap.Model;
using BRITEVEX.SocialLift.Room.Progress.View;
using BRITEVEX.SocialLift.Service;
using DynamicConfig;
using EventBus;
using EventBus.Events.Data;
using EventBus.Extensions;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Newtonsoft.Json.Linq;
using Server;
using SF.Common.View;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 107's social room in the started program. The room service is reached through the real-time client (013's
    /// WebSocket connector) at the server stand-in's "ixtalor/{room type}": the test gives the room's messages
    /// (joins, room mates' emoji, bonuses) as frames pushed there, and reads what the client sent from the frames the
    /// stand-in recorded. The room's layout comes from the dynamic assets the stand-in serves.
    /// </summary>
    [Collection("App")]
    public sealed class SocialLiftTests : IDisposable
    {
        /// <summary>
        /// Path under the server where the room's frames are pushed and the client's frames and GET
        /// requests are recorded; every push, Sent lookup and request count in these tests goes
        /// through it.
        /// </summary>
        private const string RoomPath = "ixtalor/social-lift";

        /// <summary>
        /// A fresh folder per test instance: the Guid in "N" form is 32 hex digits with no hyphens,
        /// so runs never share scene files. The constructor writes the room's scenes and machine
        /// 23's files here.
        /// </summary>
        private readonly string _root = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "social-lift-tests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Started per test instance, before the constructor body runs, so its BaseUrl is ready for
        /// the environment variable and for the asset URLs in StoreRoom.
        /// </summary>
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        /// <summary>
        /// Set by each test's sign-in; null until then, which is why Dispose checks it.
        /// </summary>
        private ILifetimeScope _session;
        /// <summary>
        /// Only set by Match; tests that open the room over the event bus leave it null and Dispose
        /// skips it.
        /// </summary>
        private ISocialLiftService _service;
        /// <summary>
        /// Segments handed to the standalone sign-in in OpenRoom and in the spinning test; empty
        /// unless a test replaces it before signing in, as the tutorial test does.
        /// </summary>
        private GameFeature[] _segments = new GameFeature[0];

        /// <summary>
        /// Everything the app reads at start must be on disk and in the environment before
        /// TestApp.Start, so the scenes, the machine files and both variables come first.
        /// </summary>
        public SocialLiftTests()
        {
            // Must run before the app starts, since the room's view scene paths are resolved from
            // these files.
            WriteRoomScenes();
            // Machine 23 (MatrixBonusKindsTests'), its slot scene with the room's progress bar and avatar tooltip.
            MatrixBonusKindsTests.WriteMachine23(_root, _server);
            // Adds nodes for the room's progress bar and the seated user's name to machine 23's
            // slot scene. AMachinePlayedFromTheRoomShowsTheRoomsProgress… later finds progress_bar
            // and user_name_txt by these names.
            System.IO.File.AppendAllText(System.IO.Path.Combine(_root, "game23/slot/scene.object"), "\nprogress/progress_bar:ProgressBarNode\nprogress/image" +
                "\nprogress/progress_item\nprogress/user_name\nprogress/user_name_txt:Monosyne.Scene.V3.BitmapTextNode");
            // These variables are process-wide; Dispose clears them, and the "App" collection
            // keeps xUnit from running these tests in parallel with each other.
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", _root);
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            // The retry count of 2 is what AMatchTheRoomRefusesIsTriedAgain counts on. The emoji
            // asset id names the pack that the emoji test stores under "social_lift_emoji".
            _app = TestApp.Start(dynamicConfig: new Dictionary<string, object>
            {
                ["ixtalor:match_retry_count"] = 2,
                ["social_lift:emoji_main_asset_id"] = "social_lift_emoji"
            });
        }

        [Fact]
        public async Task MatchingConnectsToTheRoomAndLeavingTellsTheRoom()
        {
            // Without the stored layout the room is never matched (see
            // ARoomWithoutItsLayoutIsNotMatched), so this must come before Match.
            StoreRoom();
            _session = await FeatureLogin.LogIn(_app, _server);
            var joins = new BlockingCollection<SocialLiftUserJoinModel>();

            await Match();
            Assert.True(_service.Matched);
            // Subscribed only after matching, because _service.Room is reached through the service
            // that Match resolves.
            _service.Room.UserJoinAccepted += joins.Add;
            _server.Push(RoomPath, Frame("USER_JOIN_ACCEPTED", new JObject
            {
                ["userId"] = "7", ["gameId"] = "477", ["roomNumber"] = "12",
                ["users"] = new JArray(User("7", 1), User("8", 2))
            }));

            // The room mates join the room; the player is not one of them.
            Assert.True(joins.TryTake(out var join, TimeSpan.FromSeconds(5)));
            // Two users were pushed, 7 and 8. Single() holds only because user 7 is the player and
            // is left out of the joined list.
            Assert.Equal(("12", "8"), (join.RoomNumber, join.Users.Single().Profile.UserId));
            // The event can fire before the room model holds the user, so the test polls the model
            // instead of asserting at once.
            FeatureLogin.WaitUntil(() => _service.Room.RoomModel.IsUserExistInRoom("8"));

            // Leaving must send LEAVE_ROOM with the player's id 7 taken from the accepted join.
            // Disconnect then drops the match, which the last assert checks.
            await _service.LeaveRoom(CancellationToken.None, SocialLiftLeaveReasons.Leave);
            var leave = Sent("LEAVE_ROOM");
            Assert.Equal("7", (string)leave["data"]["userId"]);
            await _service.Disconnect();
            Assert.False(_service.Matched);
        }

        [Fact]
        public async Task ThePlayersStepIsAskedOfTheRoomAndTheAvatarsGoWhereTheRoomSeatsThem()
        {
            StoreRoom();
            _session = await FeatureLogin.LogIn(_app, _server);
            var moved = new BlockingCollection<string>();

            await Match();
            _service.Room.UserPositionHasChanged += moved.Add;
            // The player asks for CellPosition(1,1). The asserts expect this to go out as HALL id
            // 2 and the hall cell ids to follow the order of hallCells in StoreRoom: id 1 is
            // (0,1), the first listed, and id 2 is (1,1), the second.
            await _service.Room.ChangeCurrentUserPosition(new CellPosition(1, 1), CancellationToken.None);
            // The room seats the player where asked, and a room mate on the other hall cell.
            _server.Push(RoomPath, Frame("USER_PROFILE", new JObject { ["userId"] = "7", ["profile"] = new JObject { ["userName"] = "me", ["characterId"] = "2" } }));
            // The room confirms the player at HALL 2, and user 8 at HALL 1. Two position events
            // are awaited below, one for each.
            _server.Push(RoomPath, Frame("POSITION_HAS_CHANGED", new JObject { ["userId"] = "7", ["target"] = new JObject { ["type"] = "HALL", ["id"] = 2 } }));
            _server.Push(RoomPath, Frame("POSITION_HAS_CHANGED", new JObject { ["userId"] = "8", ["target"] = new JObject { ["type"] = "HALL", ["id"] = 1 } }));

            var step = Sent("CHANGE_POSITION");
            // The sent step carries the player's id and the hall id that the client worked out
            // from the requested cell.
            Assert.Equal(("7", "HALL", 2), ((string)step["data"]["userId"], (string)step["data"]["position"]["type"], (int)step["data"]["position"]["id"]));
            Assert.True(moved.TryTake(out var first, TimeSpan.FromSeconds(5)) && moved.TryTake(out var second, TimeSpan.FromSeconds(5)));
            var users = _service.Room.RoomModel.Users;
            // characterId "2" from the pushed profile is expected to come out as
            // CharacterType.LightMale, and only the player's own entry is marked IsOwnCharacter.
            Assert.Equal((new CellPosition(1, 1), true, CharacterType.LightMale), (users["7"].Position, users["7"].IsOwnCharacter, users["7"].CharacterType));
            // User 8 got no profile frame, so only its seat from HALL id 1, (0,1), and its not-own
            // flag are checked.
            Assert.Equal((new CellPosition(0, 1), false), (users["8"].Position, users["8"].IsOwnCharacter));
        }

        [Fact]
        public async Task ACharacterPickedIsSentToTheRoom()
        {
            StoreRoom();
            _session = await FeatureLogin.LogIn(_app, _server);
            var updated = new BlockingCollection<string>();

            await Match();
            _service.Room.UserPositionHasChanged += updated.Add;
            // The player must be in the room model before the character change is made, so the
            // test waits for this position event first.
            _server.Push(RoomPath, Frame("POSITION_HAS_CHANGED", new JObject { ["userId"] = "7", ["target"] = new JObject { ["type"] = "HALL", ["id"] = 2 } }));
            Assert.True(updated.TryTake(out _, TimeSpan.FromSeconds(5)));
            // The same collection now also takes profile updates. The position event was already
            // taken, so the next item can only come from the update.
            _service.Room.UserProfileUpdated += updated.Add;
            // UpdateOwnCharacter is run through the app host, like the other calls that touch the
            // room model here.
            await _app.Host.Run(() => _service.Room.UpdateOwnCharacter(CharacterType.AfricanMale, true, CancellationToken.None));

            Assert.True(updated.TryTake(out var user, TimeSpan.FromSeconds(5)));
            Assert.Equal(("7", CharacterType.AfricanMale), (user, _service.Room.RoomModel.Users["7"].CharacterType));
            var picked = Sent("USER_PROFILE_CHANGED");
            // AfricanMale is expected to go out as characterId "4".
            Assert.Equal(("7", "4"), ((string)picked["data"]["userId"], (string)picked["data"]["characterId"]));

            // The same character again is no change: nothing more is sent.
            await _app.Host.Run(() => _service.Room.UpdateOwnCharacter(CharacterType.AfricanMale, true, CancellationToken.None));
            // Gives any second frame time to be recorded before the single-frame count; without
            // the pause, a late duplicate could slip past the assert.
            Thread.Sleep(200);
            Assert.Single(SentFrames(), f => (string)f["type"] == "USER_PROFILE_CHANGED");
        }

        [Fact]
        public async Task AMatchTheRoomRefusesIsTriedAgain()
        {
            StoreRoom();
            _session = await FeatureLogin.LogIn(_app, _server);
            // One refusal queued for the room path: the first try fails and a retry within the
            // configured count of 2 succeeds.
            _server.Enqueue(RoomPath, 503);

            await Match();

            Assert.True(_service.Matched);
            // Only one GET is expected on this path here, even though one try was refused.
            Assert.Single(_server.RequestsTo(RoomPath), r => r.Method == "GET");

            // With every try refused (two, as the dynamic config says), the room is not matched.
            await _service.Disconnect();
            // The first service is disconnected and disposed before Match resolves and starts a
            // service again.
            _app.Host.Run(() => ((IDisposable)_service).Dispose());
            _server.Enqueue(RoomPath, 503);
            _server.Enqueue(RoomPath, 503);
            await Match();
            Assert.False(_service.Matched);
            // The count is cumulative: one GET from the first match plus the two refused tries of
            // this one make 3.
            Assert.Equal(3, _server.RequestsTo(RoomPath).Count(r => r.Method == "GET"));
        }

        [Fact]
        public async Task ARoomWithoutItsLayoutIsNotMatched()
        {
            // No StoreRoom here, so no assets are served and matching stops before any request
            // reaches RoomPath.
            _session = await FeatureLogin.LogIn(_app, _server);

            await Match();

            Assert.False(_service.Matched);
            // RoomModel stays null when no layout was loaded, so code that reads it must handle
            // null.
            Assert.Null(_service.Room.RoomModel);
            Assert.Empty(_server.RequestsTo(RoomPath));
        }

        [Fact]
        public async Task EmojiAreSentToTheRoomAndARoomMatesEmojiIsShown()
        {
            // The emoji pack lists the available asset ids as JSON, and the pack named "smile"
            // holds its URL. The received emoji's Url is expected to come from that second pack.
            StoreRoom(("social_lift_emoji", "Emoji", 3, "{\"AvailableEmojiAssetsId\":[\"smile\"],\"DisplayPeriodMs\":2000}"),
                ("smile", "EmojiUrl", 2, "http://cdn/smile.png"));
            // The emoji service only works with the SocialLiftEmoji feature given at sign-in.
            _session = await FeatureLogin.LogIn(_app, _server, GameFeatureString.SocialLiftEmoji);
            var received = new BlockingCollection<SocialLiftReceivedEmojiModel>();

            await Match();
            _service.EmojiService.ReceivedEmoji += received.Add;
            // The same frame type, EMOJI_HAS_SENT, is used for the player's outgoing emoji and for
            // the room mate's incoming one.
            await _service.EmojiService.SendEmoji("smile", CancellationToken.None);
            _server.Push(RoomPath, Frame("EMOJI_HAS_SENT", new JObject { ["userId"] = "8", ["type"] = "smile" }));

            Assert.True(received.TryTake(out var emoji, TimeSpan.FromSeconds(5)));
            Assert.Equal(("8", "http://cdn/smile.png"), (emoji.UserId, emoji.Url));
            var sent = Sent("EMOJI_HAS_SENT");
            Assert.Equal(("7", "smile"), ((string)sent["data"]["userId"], (string)sent["data"]["type"]));
        }

        [Fact]
        public async Task RoomMatesOnFireLevelsAndBigWinsAreHeardButNotTheirMessagesWithoutAUserNorThePlayersOwnWin()
        {
            StoreRoom();
            // On-fire events need the SocialLiftOnFire feature at sign-in; the big or mega win
            // service is used here with it.
            _session = await FeatureLogin.LogIn(_app, _server, GameFeatureString.SocialLiftOnFire);
            var heard = new BlockingCollection<string>();

            await Match();
            _service.OnFireService.ChangedOnFireLevel += m => heard.Add($"fire {m.UserId} {m.Level}");
            _service.BigMegaWinService.BigMegaWinOccurredOverall += m => heard.Add($"win {m.UserId} {m.Type}");
            // Frames are pushed in order. Those with no userId and the big win of the player's own
            // id 7 are expected to be dropped. Only user 8's fire level and mega win should reach
            // the handlers, in that order.
            _server.Push(RoomPath, Frame("ON_FIRE_LEVEL_CHANGED", new JObject { ["level"] = 3 }));
            _server.Push(RoomPath, Frame("BIG_WIN_MEGA_WIN_OCCURRED", new JObject { ["type"] = "BigWin" }));
            _server.Push(RoomPath, Frame("BIG_WIN_MEGA_WIN_OCCURRED", new JObject { ["userId"] = "7", ["type"] = "BigWin" }));
            _server.Push(RoomPath, Frame("ON_FIRE_LEVEL_CHANGED", new JObject { ["userId"] = "8", ["level"] = 2 }));
            _server.Push(RoomPath, Frame("BIG_WIN_MEGA_WIN_OCCURRED", new JObject { ["userId"] = "8", ["type"] = "MegaWin" }));

            Assert.True(heard.TryTake(out var first, TimeSpan.FromSeconds(5)));
            Assert.True(heard.TryTake(out var second, TimeSpan.FromSeconds(5)));
            Assert.Equal(new[] { "fire 8 2", "win 8 MegaWin" }, new[] { first, second });
            // A short wait that must end empty, proving the dropped frames did not arrive late.
            Assert.False(heard.TryTake(out _, TimeSpan.FromMilliseconds(300)));
        }

        /// <summary>A room mate on fire keeps their level when they walk to another cell.</summary>
        [Fact]
        public async Task ARoomMateOnFireKeepsTheLevelWhenWalking()
        {
            StoreRoom();
            _session = await FeatureLogin.LogIn(_app, _server, GameFeatureString.SocialLiftOnFire);
            var moved = new BlockingCollection<string>();
            var fired = new BlockingCollection<string>();

            await Match();
            _service.Room.UserPositionHasChanged += moved.Add;
            _service.OnFireService.ChangedOnFireLevel += m => fired.Add(m.UserId);
            _server.Push(RoomPath, Frame("POSITION_HAS_CHANGED", new JObject { ["userId"] = "8", ["target"] = new JObject { ["type"] = "HALL", ["id"] = 1 } }));
            // Each push is awaited before the next, so the level is set on a user already in the
            // room and the move comes after the level.
            Assert.True(moved.TryTake(out _, TimeSpan.FromSeconds(5)));
            _server.Push(RoomPath, Frame("ON_FIRE_LEVEL_CHANGED", new JObject { ["userId"] = "8", ["level"] = 2 }));
            Assert.True(fired.TryTake(out _, TimeSpan.FromSeconds(5)));
            _server.Push(RoomPath, Frame("POSITION_HAS_CHANGED", new JObject { ["userId"] = "8", ["target"] = new JObject { ["type"] = "HALL", ["id"] = 2 } }));
            Assert.True(moved.TryTake(out _, TimeSpan.FromSeconds(5)));

            // After the walk, user 8 is expected to still have level 2 in the room model.
            Assert.Equal(2, _app.Host.Run(() => _service.Room.RoomModel.GetOnFireLevel("8")));
        }

        [Fact]
        public async Task TheSharedBonusIsAnnouncedAndThePlayersStepsSentToTheRoom()
        {
            StoreRoom();
            _session = await FeatureLogin.LogIn(_app, _server);
            var won = new BlockingCollection<SocialBonusTriggeredModel>();

            await Match();
            _service.SocialBonus.WonBonusGame += won.Add;
            // Bonus frames use capitalised keys (UserId, UserName, UserInSlotIds, Waiting,
            // BonusType), unlike the other room frames here.
            _server.Push(RoomPath, Frame("USER_TRIGGERED_SOCIAL_BONUS", new JObject
            {
                ["UserId"] = "8", ["UserName"] = "Ann", ["UserInSlotIds"] = new JArray("7", "8"), ["Waiting"] = 15, ["BonusType"] = "sloto-boss"
            }));
            // A bonus with no type is no bonus.
            _server.Push(RoomPath, Frame("USER_TRIGGERED_SOCIAL_BONUS", new JObject
            {
                ["UserId"] = "9", ["UserName"] = "Bob", ["UserInSlotIds"] = new JArray("9"), ["Waiting"] = 15
            }));
            // The player's ready flag and picked item are sent with the bonus type. The frames'
            // payloads carry the player's id and item id 3.
            await _service.SocialBonus.SendUserReadyForBonus("sloto-boss", CancellationToken.None);
            await _service.SocialBonus.SendUserSelectedItem("sloto-boss", 3, CancellationToken.None);

            Assert.True(won.TryTake(out var bonus, TimeSpan.FromSeconds(5)));
            Assert.Equal(("8", "Ann", 15), (bonus.UserId, bonus.UserName, bonus.Waiting));
            // Only the typed bonus is raised; the second, typeless frame must produce nothing
            // within 300 ms.
            Assert.False(won.TryTake(out _, TimeSpan.FromMilliseconds(300)));
            Assert.Equal("7", (string)Sent("USER_READY_FOR_SOCIAL_BONUS")["data"]["userId"]);
            Assert.Equal(3, (int)Sent("USER_SELECTED_ITEM")["data"]["itemId"]);
        }

        [Fact]
        public async Task TheRoomStartedFromTheLobbyIsAskedOfTheRoomAndTheLobbyComesBackWhenNoGameIsChosen()
        {
            // The room's layout is missing: the room cannot be matched, and the player is told so.
            _session = await FeatureLogin.LogIn(_app, _server);
            var bus = _app.Resolve<IEventBusService>();
            var events = new BlockingCollection<string>();
            // The arena component is found by its tag in the session's orchestrator; its UI and
            // completion events record the order below.
            var component = _app.Host.Run(() => (ISlimArenaComponent)_session.Resolve<ModulesOrchestrator>().GetByTag(nameof(SocialLiftArenaComponent)));
            component.OnHideUi += () => events.Add("hide");
            component.OnShowUi += () => events.Add("show");
            component.ComponentCompleted += () => events.Add("completed");
            _app.Host.Run(() =>
            {
                bus.SubscribeSimple("BRITEVEX.SocialLift", "SocialLiftClosed", () => events.Add("closed"));
                // A switch is recorded too. Since the expected order has no "switch", any game
                // switch here would fail the test.
                bus.Subscribe<object>("BRITEVEX.Shared:Games", "SwitchGame", _ => events.Add("switch"));
                // The lobby start message carries machine 477, built by StartData.
                bus.SerializeAndPublish("BRITEVEX.SocialLift", "StartSocialLift", new StartData(477));
            });

            // The error popup sits under Root(), not under the current Screen(), so the lookup
            // uses the root view.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(Root(), "btn_ok")) != null);
            _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(Root(), "btn_ok").Tap());

            var seen = new List<string>();
            // Collects events until "completed" or until 5 seconds pass with nothing new, so a
            // missing event ends the loop instead of hanging.
            while (!seen.Contains("completed") && events.TryTake(out var e, TimeSpan.FromSeconds(5)))
                seen.Add(e);
            Assert.Equal(new[] { "hide", "closed", "show", "completed" }, seen);
            // After the failed start, the room is expected to report itself not active.
            var state = await _app.Host.Run(() => bus.PublishRequest<State>("BRITEVEX.SocialLift", "SocialLiftStateRequest", new UnitSerializable()).Task);
            Assert.False(state.IsActive);
        }

        [Fact]
        public async Task AnOpenRoomRelaysTheRoomsEventsToTheOtherFeatures()
        {
            StoreRoom();
            _session = await FeatureLogin.LogIn(_app, _server);
            var bus = _app.Resolve<IEventBusService>();
            var relayed = new BlockingCollection<(string, IDictionary<string, object>)>();
            _app.Host.Run(() =>
            {
                // Both features' events are heard as plain dictionaries, so the asserts read
                // fields by key.
                bus.Subscribe<IDictionary<string, object>>("BRITEVEX.SocialBonus", "SocialBonusWasWon", d => relayed.Add(("bonus", d)));
                bus.Subscribe<IDictionary<string, object>>("BRITEVEX.SlotSnakes", "SlotSnakeDicesUpdated", d => relayed.Add(("dices", d)));
                // The request's answer is not awaited; this test only needs the room open and
                // relaying.
                bus.PublishRequest<SocialLiftOpenRoomDto>("BRITEVEX.SocialLift", "OpenRoomWithResult",
                    new SocialLiftOpenRoomDto { LaunchSource = "Arena", MachineId = 477 });
            });

            // The room's messages are given until the open room hears them (it subscribes once matched).
            (string, IDictionary<string, object>) bonus = default;
            // Up to 25 pushes, each followed by a 200 ms wait (about 5 seconds in all), until the
            // first bonus is relayed. Later pushes may relay more bonus events.
            for (var i = 0; i < 25 && !relayed.TryTake(out bonus, TimeSpan.FromMilliseconds(200)); i++)
                _server.Push(RoomPath, Frame("USER_TRIGGERED_SOCIAL_BONUS", new JObject
                {
                    ["UserId"] = "8", ["UserName"] = "Ann", ["UserInSlotIds"] = new JArray("8"), ["Waiting"] = 15, ["BonusType"] = "sloto-boss"
                }));
            // The null-conditional turns a timed-out loop (default tuple) into a failed assert
            // rather than an exception.
            Assert.Equal(("bonus", "Ann"), (bonus.Item1, (string)bonus.Item2?["UserName"]));
            _server.Push(RoomPath, Frame("DICES_ROLLING", new JObject { ["firstDiceResult"] = 2, ["secondDiceResult"] = 3, ["total"] = 5 }));

            // First skips any extra bonus relays left from the repeated pushes. The token cancels
            // after 5 seconds, so the enumeration throws instead of blocking forever.
            var dices = relayed.GetConsumingEnumerable(new CancellationTokenSource(5000).Token).First(r => r.Item1 == "dices");
            Assert.Equal(5, (int)dices.Item2["total"]);
        }

        [Fact]
        public async Task TheRoomOpensAndThePlayersChosenMachineIsReturned()
        {
            await OpenRoom();
            var bus = _app.Resolve<IEventBusService>();

            // The request's task only completes when the room answers, and that happens once the
            // player sits at a machine.
            var closed = _app.Host.Run(() => bus.PublishRequest<RoomClosed>("BRITEVEX.SocialLift", "OpenRoomWithResult",
                new SocialLiftOpenRoomDto { LaunchSource = "Arena", MachineId = 477 }).Task);
            SitAtTheFirstMachine();

            Assert.True(closed.Wait(10000));
            // Sitting at the machine is expected to answer Result 1 with the machine id 477.
            Assert.Equal((1, 477), (closed.Result.Result, closed.Result.MachineId));
            // The player plays on: the room stays active.
            var state = await _app.Host.Run(() => bus.PublishRequest<State>("BRITEVEX.SocialLift", "SocialLiftStateRequest", new UnitSerializable()).Task);
            Assert.True(state.IsActive);
        }

        [Fact]
        public async Task TheSlotChosenInTheRoomStartedFromTheLobbyIsLaunched()
        {
            // The lobby machine list gives machine 477 its name "Lift". It is loaded below so the
            // switch event can carry it.
            _server.Store("lobby", "[{\"id\":477,\"name\":\"Lift\"}]");
            await OpenRoom();
            var bus = _app.Resolve<IEventBusService>();
            // Loads the "lobby" group from the stored list, with no retry, before the room starts.
            await _app.Host.Run(() => bus.PublishRequest<UnitSerializable>("BRITEVEX.Machines", "UpdateMachinesByGroupId",
                new BRITEVEX.Games.Contracts.UpdateMachinesByTypeCommandParams { MachineType = "lobby", WithRetry = false }).Task);
            var events = new BlockingCollection<(string, object)>();
            var component = _app.Host.Run(() => (ISlimArenaComponent)_session.Resolve<ModulesOrchestrator>().GetByTag(nameof(SocialLiftArenaComponent)));
            component.OnShowUi += () => events.Add(("show", null));
            component.ComponentCompleted += () => events.Add(("completed", null));
            _app.Host.Run(() =>
            {
                bus.Subscribe<BRITEVEX.Games.API.Events.SwitchGameEvent>("BRITEVEX.Shared:Games", "SwitchGame", e => events.Add(("switch", e)));
                bus.Subscribe<IDictionary<string, object>>("BRITEVEX.SocialLift", "SlotGameLaunched", d => events.Add(("launched", d)));
                // The room is started as the lobby does it, and the player then sits at the first
                // machine.
                bus.SerializeAndPublish("BRITEVEX.SocialLift", "StartSocialLift", new StartData(477));
            });
            SitAtTheFirstMachine();

            var seen = new List<(string, object)>();
            // Collects until "completed" or a 10 second gap. The expected order is switch,
            // launched, then completed.
            while (!seen.Any(e => e.Item1 == "completed") && events.TryTake(out var e, TimeSpan.FromSeconds(10)))
                seen.Add(e);
            Assert.Equal(new[] { "switch", "launched", "completed" }, seen.Select(e => e.Item1));
            var game = ((BRITEVEX.Games.API.Events.SwitchGameEvent)seen[0].Item2).Game;
            // The game to switch to is expected to carry the id, the name from the lobby list, and
            // the "lobby" origin.
            Assert.Equal((477, "Lift", "lobby"), (game.GameId, game.Name, game.LaunchSource.OriginId));
            Assert.Equal(477, (int)((IDictionary<string, object>)seen[1].Item2)["gameId"]);
        }

        [Fact]
        public async Task APlayerWithoutACharacterPicksOneInTheRoomAndItIsSavedAndSentToTheRoom()
        {
            StoreRoom();
            _server.Store("cdn/bg.png", "BG");
            _server.Store("cdn/screen.png", "SCREEN");
            // Signs in standalone with only the CharacterChoice segment.
            _session = await FeatureLogin.LogIn(_app, _server, LoginMode.Standalone, new[] { GameFeature.CharacterChoice });
            // Queued answer for the profile save made once a character is confirmed.
            _server.Enqueue("user_profile/v2/public/profile", 200, "{\"userId\":\"7\",\"characterId\":\"4\"}");
            _server.Push(RoomPath, Frame("USER_JOIN_ACCEPTED", new JObject { ["userId"] = "7", ["gameId"] = "477", ["roomNumber"] = "12", ["users"] = new JArray() }));
            // characterId "0" in the player's profile is what leads to the character selection
            // popup in this test.
            _server.Push(RoomPath, Frame("USER_PROFILE", new JObject { ["userId"] = "7", ["profile"] = new JObject { ["userName"] = "me", ["characterId"] = "0" } }));
            // Opened through the bus with the answer not kept. The pushed join, profile and later
            // seat frames let the room come up.
            _app.Host.Run(() => _app.Resolve<IEventBusService>().PublishRequest<RoomClosed>("BRITEVEX.SocialLift", "OpenRoomWithResult",
                new SocialLiftOpenRoomDto { LaunchSource = "Arena", MachineId = 477 }));
            // The room seats the player at the entry they asked for.
            Assert.Equal("HALL", (string)Sent("CHANGE_POSITION")["data"]["position"]["type"]);
            // Confirms the seat at HALL 0 that the client asked for.
            _server.Push(RoomPath, Frame("POSITION_HAS_CHANGED", new JObject { ["userId"] = "7", ["target"] = new JObject { ["type"] = "HALL", ["id"] = 0 } }));

            SocialLiftCharacterSelectionPopup popup = null;
            // The popup is looked for under the current screen, for up to 10 seconds.
            FeatureLogin.WaitUntil(() => (popup = _app.Host.Run(() => FeatureLogin.Find<SocialLiftCharacterSelectionPopup>(Screen()))) != null, 10000);
            // Picks character_4 and confirms; the room and the profile save are both expected to
            // get "4".
            _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(popup, "character_4").Tap());
            _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(popup, "btnConfirm").Tap());

            var picked = Sent("USER_PROFILE_CHANGED");
            Assert.Equal(("7", "4"), ((string)picked["data"]["userId"], (string)picked["data"]["characterId"]));
            // Exactly one request reaches the profile path, a PUT whose body holds
            // entity.characterId "4".
            var saved = Assert.Single(_server.RequestsTo("user_profile/v2/public/profile"));
            Assert.Equal(("PUT", "4"), (saved.Method, (string)JObject.Parse(saved.Body)["entity"]["characterId"]));
            FeatureLogin.WaitUntil(() => popup.IsClosed);
        }

        [Fact]
        public async Task AnIdlePlayerIsWarnedAndStaysInTheRoomByGoingBack()
        {
            await OpenRoom();
            EnterTheRoom();

            // Warns the player that they will be let go in 30 seconds.
            _server.Push(RoomPath, Frame("USER_INACTIVE", new JObject { ["userId"] = "7", ["kickOutTimeInSec"] = 30 }));

            var popup = Popup<SocialLiftInactiveStatePopup>();
            // The popup's inner state "showWarn" is the warning form; "showExcluded" is the form
            // used when the player was let go.
            Assert.True(_app.Host.Run(() => popup._popups.IsInState("showWarn")));
            _app.Host.Run(() => popup._btnBack.Tap());
            // Going back must tell the room the player is active and must not send LEAVE_ROOM.
            Assert.Equal("7", (string)Sent("USER_IS_ACTIVE")["data"]["userId"]);
            FeatureLogin.WaitUntil(() => popup.IsClosed);
            Assert.DoesNotContain(SentFrames(), f => (string)f["type"] == "LEAVE_ROOM");
        }

        /// <summary>A player spinning in the room is reported active to the room once the room's interval has passed.</summary>
        [Fact]
        public async Task ASpinningPlayerIsReportedActiveToTheRoom()
        {
            StoreRoom();
            _server.Store("cdn/bg.png", "BG");
            _server.Store("cdn/screen.png", "SCREEN");
            _session = await FeatureLogin.LogIn(_app, _server, LoginMode.Standalone, _segments);
            // An inactivity interval of 1 second, so a spin soon afterwards is reported without a
            // long wait.
            _server.Push(RoomPath, Frame("USER_JOIN_ACCEPTED", new JObject { ["userId"] = "7", ["gameId"] = "477", ["roomNumber"] = "12", ["users"] = new JArray(), ["userInactiveIntervalInSec"] = 1 }));
            _server.Push(RoomPath, Frame("USER_PROFILE", new JObject { ["userId"] = "7", ["profile"] = new JObject { ["userName"] = "me", ["characterId"] = "2" } }));
            _server.Push(RoomPath, Frame("POSITION_HAS_CHANGED", new JObject { ["userId"] = "7", ["target"] = new JObject { ["type"] = "HALL", ["id"] = 0 } }));
            // Returns the room's answer task, which this test does not need.
            EnterTheRoom();

            // A spin start published on the machines' activity channel is what the room turns into
            // USER_IS_ACTIVE.
            _app.Host.Run(() => _app.Resolve<IEventBusService>().PublishSimple("BRITEVEX.Machines:MachinesActivity", "SpinStarted"));

            Assert.Equal("7", (string)Sent("USER_IS_ACTIVE")["data"]["userId"]);
        }

        /// <summary>The device's back key closes the room, as its close button does; the room's characters, parts of its
        /// view, do not take it.</summary>
        [Fact]
        public async Task TheBackKeyClosesTheRoom()
        {
            await OpenRoom();
            var closed = EnterTheRoom();
            // Written with Interlocked and read with Volatile, since the event may be handled on a
            // different thread from the test.
            var roomClosed = 0;
            _app.Host.Run(() => _app.Resolve<IEventBusService>().SubscribeSimple("BRITEVEX.SocialLift", "SocialLiftClosed", () => Interlocked.Exchange(ref roomClosed, 1)));
            var room = Popup<BRITEVEX.SocialLift.Room.View.SocialLiftRoomPopup>();
            // The lift's loading view is gone and the room shows its characters.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => room.Visible && FeatureLogin.Find<BRITEVEX.SocialLift.Character.View.Sounds.CharacterSounds>(room) != null
                && FeatureLogin.Find<BRITEVEX.SocialLift.Loading.View.SocialLiftLoadingView>(Screen()) == null), 10000);
            // Puts the screen back on the root view before the key press.
            FeatureLogin.ShowScreenOnRoot(_app, _session);

            _app.Host.Run(() => _app.Activity.OnBackPressed());

            // Both the room's answer and the SocialLiftClosed event must arrive within 10 seconds.
            Assert.True(closed.Wait(10000));
            FeatureLogin.WaitUntil(() => Volatile.Read(ref roomClosed) == 1, 10000);
        }

        [Fact]
        public async Task APlayerTheRoomLetGoIsToldSoAndLeavesTheRoomAndTheMachine()
        {
            await OpenRoom();
            var closed = EnterTheRoom();
            var machineClosed = false;
            _app.Host.Run(() => _app.Resolve<IEventBusService>().SubscribeSimple("BRITEVEX.Machines", "CloseMachine", () => machineClosed = true));

            // Another player's leaving is theirs only.
            _server.Push(RoomPath, Frame("USER_LEFT_ROOM", new JObject { ["userId"] = "8" }));
            _server.Push(RoomPath, Frame("USER_LEFT_ROOM", new JObject { ["userId"] = "7" }));

            var popup = Popup<SocialLiftInactiveStatePopup>();
            Assert.True(_app.Host.Run(() => popup._popups.IsInState("showExcluded")));
            // Confirming the popup closes the machine and answers the open request with Result 2
            // for machine 477.
            _app.Host.Run(() => popup._btnOk.Tap());
            FeatureLogin.WaitUntil(() => machineClosed, 10000);
            Assert.True(closed.Wait(10000));
            Assert.Equal((2, 477), (closed.Result.Result, closed.Result.MachineId));
        }

        [Fact]
        public async Task TheRoomsProgressBarShowsTheProgressTheRoomReports()
        {
            // Adds a progress_type entry to the machine 477 pack; StoreRoom merges it into that
            // pack through GroupBy.
            await OpenRoom(("social_lift_game_id_477", "progress_type", 1, "BigBadBoss"));
            EnterTheRoom();
            var view = Popup<SocialRoomProgressView>();

            _server.Push(RoomPath, Frame("ROOM_PROGRESS_CHANGED", new JObject
            {
                ["userId"] = "8", ["userName"] = "Ann", ["diff"] = 20, ["currentProgress"] = 60, ["size"] = 100
            }));

            // currentProgress 60 is expected as the bar's value and size 100 as its maximum; diff
            // 20 is sent but not checked.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => view._progress_bar.Numeric.Value) == 60f, 10000);
            Assert.Equal(100f, _app.Host.Run(() => view._progress_bar.Numeric.Max));
        }

        [Fact]
        public async Task TheSharedBonusRoundsPlayedInTheRoomAreHandedToTheBonusGame()
        {
            await OpenRoom();
            var bus = _app.Resolve<IEventBusService>();
            var relayed = new BlockingCollection<(string, IDictionary<string, object>)>();
            _app.Host.Run(() =>
            {
                // Both bonus events are heard as dictionaries with capitalised keys, unlike the
                // lower-case fields in the frames.
                bus.Subscribe<IDictionary<string, object>>("BRITEVEX.SocialBonus", "SocialBonusStart", d => relayed.Add(("start", d)));
                bus.Subscribe<IDictionary<string, object>>("BRITEVEX.SocialBonus", "SocialBonusStep", d => relayed.Add(("step", d)));
            });
            EnterTheRoom();

            // Round 0 with two teams, then round 1 with gameOver true. The first frame is expected
            // to give a start and a step, the second a step only.
            _server.Push(RoomPath, Frame("USER_PLAY_SOCIAL_BONUS", new JObject
            {
                ["type"] = "sloto-boss", ["data"] = new JObject { ["roundId"] = 0, ["uid"] = "b-1", ["team"] = new JObject { ["7"] = "red", ["8"] = "blue" } }
            }));
            _server.Push(RoomPath, Frame("USER_PLAY_SOCIAL_BONUS", new JObject
            {
                ["type"] = "sloto-boss", ["data"] = new JObject { ["roundId"] = 1, ["gameOver"] = true, ["uid"] = "b-1", ["team"] = new JObject { ["7"] = "red" } }
            }));

            // Exactly three relays are taken. The token fails the test after 10 seconds if fewer
            // arrive.
            var seen = relayed.GetConsumingEnumerable(new CancellationTokenSource(10000).Token).Take(3).ToList();
            Assert.Equal(new[] { "start", "step", "step" }, seen.Select(r => r.Item1));
            // The start carries the bonus type and its uid as SocialBonusId.
            Assert.Equal(("sloto-boss", "b-1"), ((string)seen[0].Item2["Type"], (string)seen[0].Item2["SocialBonusId"]));
            Assert.Equal((0, false), ((int)seen[1].Item2["RoundId"], (bool)seen[1].Item2["GameOver"]));
            // The playing users are the keys of the round's team object, "7" and "8", in that
            // order.
            Assert.Equal(new[] { "7", "8" }, ((IEnumerable<object>)seen[1].Item2["PlayingUsers"]).Cast<string>());
            Assert.Equal((1, true), ((int)seen[2].Item2["RoundId"], (bool)seen[2].Item2["GameOver"]));
        }

        [Fact]
        public async Task TheRoomsInformationScreenTurnsItsPagesRoundAndClosesBackToTheRoom()
        {
            await OpenRoom();
            EnterTheRoom();

            // The info button is found on the room's current screen.
            _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(Screen(), "infoScreenBtn").Tap());

            var info = Popup<SocialLiftInformationScreenPopup>();
            // Reads which page the "pages" control shows, through its "page_N" state.
            bool OnPage(int page) => _app.Host.Run(() => FeatureLogin.Find<ControlNode>(info, "pages").IsInState("page_" + page));
            // From page 0, back is expected to turn round to page 2, and next from page 2 back to
            // page 0.
            _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(info, "back").Tap());
            Assert.True(OnPage(2));
            _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(info, "next").Tap());
            Assert.True(OnPage(0));
            // The button name "beck_to_game" is used as the scene gives it.
            _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(info, "beck_to_game").Tap());
            FeatureLogin.WaitUntil(() => info.IsClosed);
        }

        [Fact]
        public async Task AStandingPlayerIsShownTheSeatingHintAndSittingAtAMachineFinishesIt()
        {
            // Marks the seating tutorial as available and answers the proceed call with no further
            // tutorial or rewards.
            _server.Store("tutorials", "{\"available\":[\"SocialLiftRoomSeating\"]}");
            _server.Store("public/v2/proceed", "{\"tutorial\":null,\"stepRewardResults\":[]}");
            // Set before OpenRoom because the sign-in inside it hands these segments on.
            _segments = new[] { GameFeature.Tutorial, GameFeature.FtrTutorial };
            await OpenRoom();
            // The tutorials' list is read as the tutorial module's command reads it (nothing in the tree reads it at sign-in).
            await _session.Resolve<BRITEVEX.Tutorial.Api.Command.IUpdateTutorialsDataCommand>().Execute();
            EnterTheRoom();

            var room = Popup<BRITEVEX.SocialLift.Room.View.SocialLiftRoomPopup>();
            // The seat hint must show before sitting. Sitting must then send one proceed request
            // naming the tutorial.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => room._tooltipSeatMachine.IsInState("show")), 10000);
            SitAtTheFirstMachine();

            FeatureLogin.WaitUntil(() => _server.RequestsTo("public/v2/proceed").Any(), 10000);
            Assert.Contains("SocialLiftRoomSeating", Assert.Single(_server.RequestsTo("public/v2/proceed")).Body);
        }

        [Fact]
        public async Task ALostConnectionToTheRoomClosesTheRoomAndTheMachine()
        {
            await OpenRoom();
            var closed = EnterTheRoom();
            var machineClosed = false;
            _app.Host.Run(() => _app.Resolve<IEventBusService>().SubscribeSimple("BRITEVEX.Machines", "CloseMachine", () => machineClosed = true));

            // Drops the connection to the room path.
            _server.Drop(RoomPath);

            FeatureLogin.WaitUntil(() => machineClosed, 10000);
            Assert.True(closed.Wait(10000));
            // The lost connection is expected to close the machine and answer Result 2, and the
            // room to report itself not active.
            Assert.Equal((2, 477), (closed.Result.Result, closed.Result.MachineId));
            var state = await _app.Host.Run(() => _app.Resolve<IEventBusService>().PublishRequest<State>("BRITEVEX.SocialLift", "SocialLiftStateRequest", new UnitSerializable()).Task);
            Assert.False(state.IsActive);
        }

        [Fact]
        public async Task AMachinePlayedFromTheRoomShowsTheRoomsProgressAndTheSeatedRoomMateWhoMadeIt()
        {
            await OpenRoom();
            // Sends the slot service calls to the test server so machine 23 can load.
            _app.Resolve<DynamicConfigStore>().Set("stage_data:video_slots_service_path", _server.BaseUrl + "slots/");
            // Answers the user messages call with no messages.
            _server.Store("user_messages/trigger", "{\"messages\":[]}");
            var closed = EnterTheRoom();
            SitAtTheFirstMachine();
            // Waits until the room's open request is answered, which happens after the seat at the
            // machine is confirmed.
            Assert.True(closed.Wait(10000));
            // A room mate sits at the room's machine too (once the room tells its seats with them).
            var seated = false;
            // Listens until the room's state names user 8; the using disposes the subscription
            // once that is seen.
            using (_app.Host.Run(() => _app.Resolve<IEventBusService>().SubscribeDeserializableData<BRITEVEX.Machines.Contracts.SocialLiftRoomStateDto>("BRITEVEX.SocialLift",
                "SocialLiftRoomState", d => seated |= d.users.Any(u => u.userId == "8"))))
            {
                _server.Push(RoomPath, Frame("POSITION_HAS_CHANGED", new JObject { ["userId"] = "8", ["target"] = new JObject { ["type"] = "SLOT_MACHINES", ["id"] = 0 } }));
                FeatureLogin.WaitUntil(() => seated, 10000);
            }

            // The machine asks the open room who sits at its machines (told before it loaded); a seated room mate's progress shows on its bar with their name.
            ContainerNode slot = null;
            // Captures the loaded machine's scene view; the using ends the subscription right
            // after LoadMachine returns.
            using (_app.Resolve<IEventBusService>().Subscribe<SF.Common.UI.IViewContext>("BRITEVEX.Machines:MachinesActivity", "SceneInitialized", c => slot = c.View))
                MatrixBonusKindsTests.LoadMachine(_app, _server, _session, _root, 23, 502, false, "{\"name\":\"SocialRoomProgressComponent\"}");
            _server.Push(RoomPath, Frame("ROOM_PROGRESS_CHANGED", new JObject
            {
                ["userId"] = "8", ["userName"] = "Ann", ["diff"] = 20, ["currentProgress"] = 60, ["size"] = 100
            }));

            var bar = _app.Host.Run(() => FeatureLogin.Find<ProgressBarNode>(slot, "progress_bar"));
            // Waits until both the name text and the bar value match, since they may update at
            // different times.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => (FeatureLogin.Find<BitmapTextNode>(slot, "user_name_txt").TextRenderer.Text, bar.Numeric.Value)) == ("Ann", 60f), 10000);
            Assert.Equal(100f, bar.Numeric.Max);
        }

        [Fact]
        public async Task AMachinePlayedFromTheRoomShowsTheSeatedRoomMatesBubbleAndTheirMegaWinOnIt()
        {
            // The slot's seat holder and its bubble's scene (the avatar's place and the big or mega win tooltip).
            System.IO.File.AppendAllText(System.IO.Path.Combine(_root, "game23/slot/scene.object"), "\nholder_item_0:Monosyne.Scene.V3.ControlNode");
            // Writes the bubble's scene with the tooltip_bigMegaWin node that the last wait looks
            // for.
            System.IO.File.WriteAllText(System.IO.Path.Combine(_root, "SocialLiftModule/FloorFeature/Characters/Bubble/sceneSlotCharacterBubble.object"),
                "image\ntooltip_bigMegaWin:Monosyne.Scene.V3.ControlNode");
            await OpenRoom();
            _app.Resolve<DynamicConfigStore>().Set("stage_data:video_slots_service_path", _server.BaseUrl + "slots/");
            _server.Store("user_messages/trigger", "{\"messages\":[]}");
            var closed = EnterTheRoom();
            SitAtTheFirstMachine();
            Assert.True(closed.Wait(10000));
            // Seats user 8 at machine 0 before the machine loads.
            _server.Push(RoomPath, Frame("POSITION_HAS_CHANGED", new JObject { ["userId"] = "8", ["target"] = new JObject { ["type"] = "SLOT_MACHINES", ["id"] = 0 } }));

            // The machine asks the room who sits at its machines; the room mate's mega win shows on the bubble of their seat.
            ContainerNode slot = null;
            using (_app.Resolve<IEventBusService>().Subscribe<SF.Common.UI.IViewContext>("BRITEVEX.Machines:MachinesActivity", "SceneInitialized", c => slot = c.View))
                MatrixBonusKindsTests.LoadMachine(_app, _server, _session, _root, 23, 502, false, "{\"name\":\"SocialLiftUserPanelComponent\"}");
            _server.Push(RoomPath, Frame("BIG_WIN_MEGA_WIN_OCCURRED", new JObject { ["userId"] = "8", ["type"] = "MegaWin" }));

            var holder = _app.Host.Run(() => FeatureLogin.Find<ControlNode>(slot, "holder_item_0"));
            // A missing tooltip counts as not ready: the null-conditional together with == true
            // keeps polling instead of throwing.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<ControlNode>(holder, "tooltip_bigMegaWin")?.IsInState("mega_win") == true), 10000);
        }

        /// <summary>The room opened for machine 477 is up: its machines are shown. Gives the room's answer to come.</summary>
        private Task<RoomClosed> EnterTheRoom()
        {
            // The returned task completes only when the room answers the open request, for example
            // on closing or on sitting at a machine.
            var closed = _app.Host.Run(() => _app.Resolve<IEventBusService>().PublishRequest<RoomClosed>("BRITEVEX.SocialLift", "OpenRoomWithResult",
                new SocialLiftOpenRoomDto { LaunchSource = "Arena", MachineId = 477 }).Task);
            // The room counts as shown once its first machine's button exists on the current
            // screen, within 10 seconds.
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(Screen(), "enterMaschineBtn1") != null), 10000);
            return closed;
        }

        private T Popup<T>() where T : AbstractNode
        {
            T found = null;
            // Polls for the first node of type T under the current screen for up to 10 seconds. If
            // none appears by then, whatever WaitUntil does on timeout decides the outcome.
            FeatureLogin.WaitUntil(() => (found = _app.Host.Run(() => FeatureLogin.Find<T>(Screen()))) != null, 10000);
            return found;
        }

        /// <summary>
        /// Signs in with the room of machine 477 in place, its pictures on the stand-in, and the room's answers to the
        /// player's joining given: the join accepted, the player's profile and their seat at the entry.
        /// </summary>
        private async Task OpenRoom(params (string pack, string name, int type, string data)[] more)
        {
            // Any extra asset items go through to StoreRoom and are merged by pack id.
            StoreRoom(more);
            _server.Store("cdn/bg.png", "BG");
            _server.Store("cdn/screen.png", "SCREEN");
            _session = await FeatureLogin.LogIn(_app, _server, LoginMode.Standalone, _segments);
            // The join gives the player id 7, machine 477 and room 12 with no room mates. Profile
            // characterId "2" and a HALL 0 seat follow.
            _server.Push(RoomPath, Frame("USER_JOIN_ACCEPTED", new JObject { ["userId"] = "7", ["gameId"] = "477", ["roomNumber"] = "12", ["users"] = new JArray() }));
            _server.Push(RoomPath, Frame("USER_PROFILE", new JObject { ["userId"] = "7", ["profile"] = new JObject { ["userName"] = "me", ["characterId"] = "2" } }));
            _server.Push(RoomPath, Frame("POSITION_HAS_CHANGED", new JObject { ["userId"] = "7", ["target"] = new JObject { ["type"] = "HALL", ["id"] = 0 } }));
        }

        /// <summary>The player taps the room's first machine; the room seats them there.</summary>
        private void SitAtTheFirstMachine()
        {
            FeatureLogin.WaitUntil(() => _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(Screen(), "enterMaschineBtn1") != null), 10000);
            // The tap must send CHANGE_POSITION for SLOT_MACHINES 0. The pushed frame then
            // confirms the seat.
            _app.Host.Run(() => FeatureLogin.Find<ButtonNode>(Screen(), "enterMaschineBtn1").Tap());
            var step = Sent("CHANGE_POSITION");
            Assert.Equal(("SLOT_MACHINES", 0), ((string)step["data"]["position"]["type"], (int)step["data"]["position"]["id"]));
            _server.Push(RoomPath, Frame("POSITION_HAS_CHANGED", new JObject { ["userId"] = "7", ["target"] = new JObject { ["type"] = "SLOT_MACHINES", ["id"] = 0 } }));
        }

        /// <summary>The room's answer to the request that opened it.</summary>
        private sealed class RoomClosed : IFastDeserializable
        {
            public int Result;
            public int MachineId;

            public void Deserialize(IDictionary<string, object> data)
            {
                // Both keys must be present and hold ints; a missing key throws
                // KeyNotFoundException, and a differently typed value throws InvalidCastException.
                Result = (int)data["Result"];
                MachineId = (int)data["MachineId"];
            }
        }

        /// <summary>Blank placeholder scenes for the room's views whose paths take the server's value ("blue"), the others ship with the program.</summary>
        private void WriteRoomScenes()
        {
            // Searches only the assembly of SocialLiftOpenRoomDto, and only types whose namespace
            // starts with the social lift prefix.
            var types = typeof(SocialLiftOpenRoomDto).Assembly.GetTypes().Where(t => t.Namespace != null && t.Namespace.StartsWith("BRITEVEX.SocialLift"));
            var paths = new List<string>();
            foreach (var type in types)
            {
                // Attributes are read without inheritance. Only the pattern kind is filled in;
                // other resource path attributes are passed over.
                foreach (var attribute in type.GetCustomAttributes(typeof(SF.Common.UI.ResourcePathAttribute), false))
                {
                    if (attribute is SF.Common.UI.SceneResourcePathPatternAttribute pattern)
                        paths.Add(string.Format(pattern.Pattern, "blue"));
                }
            }
            foreach (var path in paths)
            {
                var file = System.IO.Path.Combine(_root, path);
                // Creates each file's folders first, since WriteAllText does not create them.
                System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(file));
                System.IO.File.WriteAllText(file, "");
            }
        }

        /// <summary>
        /// The current screen's view, which the room's popups and buttons are looked up under.
        /// </summary>
        private ContainerNode Screen() => _app.Resolve<SF.Common.View.Communication.IObservableViewContext>().ViewContext.View;

        /// <summary>
        /// The root view from the orchestrator, where the error popup of the lobby test appears.
        /// </summary>
        private ContainerNode Root() => ((ViewContext)_app.Resolve<IModulesOrchestrator>().RootViewContext).View;

        /// <summary>The room's state as a feature asking for it reads it.</summary>
        private sealed class State : IFastDeserializable
        {
            public bool IsActive;

            /// <summary>
            /// A missing or non-bool IsActive throws, failing the state asserts.
            /// </summary>
            public void Deserialize(IDictionary<string, object> data) => IsActive = (bool)data["IsActive"];
        }

        /// <summary>What the lobby sends to start the room for a machine.</summary>
        private sealed class StartData : IFastSerializable
        {
            private readonly int _machineId;

            public StartData(int machineId)
            {
                _machineId = machineId;
            }

            /// <summary>
            /// launchSource 1 and originId "lobby" are sent as given; launchSourceAdditionalId is
            /// sent as null.
            /// </summary>
            public IDictionary<string, object> Serialize() => new Dictionary<string, object>
            {
                ["machineId"] = _machineId, ["launchSource"] = 1, ["launchSourceAdditionalId"] = null, ["originId"] = "lobby"
            };
        }

        private async Task Match()
        {
            // Resolved from the current session, so _session must be signed in first.
            _service = _session.Resolve<ISocialLiftService>();
            // Init is called before StartMatching on each resolved service.
            _service.Init();
            // Matching is always for machine 477, the machine the stored layout pack names.
            await _service.StartMatching(477, CancellationToken.None);
        }

        /// <summary>The room of machine 477: its layout, with the other asset packs given.</summary>
        private void StoreRoom(params (string pack, string name, int type, string data)[] more)
        {
            // Base layout of machine 477: background and screen URLs on the test server,
            // slots_teams "blue", and a map of size 4 with 14 hall cells, one entry cell at (0,0)
            // and one machine cell at (3,3).
            var items = new[]
            {
                ("social_lift_game_id_477", "background_url", 2, _server.BaseUrl + "cdn/bg.png"),
                ("social_lift_game_id_477", "screen_url", 2, _server.BaseUrl + "cdn/screen.png"),
                ("social_lift_game_id_477", "slots_teams", 1, "blue"),
                ("social_lift_game_id_477", "room_map_config", 3,
                    "{\"mapSize\":4,\"hallCells\":[{\"row\":0,\"column\":1},{\"row\":1,\"column\":1},{\"row\":0,\"column\":2},{\"row\":0,\"column\":3},{\"row\":1,\"column\":0},{\"row\":1,\"column\":2},{\"row\":1,\"column\":3},{\"row\":2,\"column\":0},{\"row\":2,\"column\":1},{\"row\":2,\"column\":2},{\"row\":2,\"column\":3},{\"row\":3,\"column\":0},{\"row\":3,\"column\":1},{\"row\":3,\"column\":2}],\"entryCells\":[{\"row\":0,\"column\":0}]," +
                    "\"slotMachineCells\":[{\"row\":3,\"column\":3}]}")
            }.Concat(more);
            // GroupBy keeps packs in first-seen order and merges extra items that share a pack id.
            // For example, OpenRoom with a progress_type item gives one pack of five items, while
            // the emoji test gives three packs.
            var packs = new JArray(items.GroupBy(i => i.Item1).Select(pack => new JObject
            {
                ["id"] = pack.Key,
                ["data"] = new JArray(pack.Select(i => new JObject { ["name"] = i.Item2, ["type"] = i.Item3, ["data"] = i.Item4 }))
            }));
            // Stored as the single "assets" answer, so each call replaces any earlier layout.
            _server.Store("assets", packs.ToString());
        }

        /// <summary>
        /// A room mate seated at a hall cell, with name "u" plus the id and characterId "1".
        /// </summary>
        private static JObject User(string id, int cell) => new JObject
        {
            ["userId"] = id,
            ["position"] = new JObject { ["type"] = "HALL", ["id"] = cell },
            ["profile"] = new JObject { ["userName"] = "u" + id, ["characterId"] = "1" }
        };

        /// <summary>
        /// Every room frame has this {type, data} shape; Sent and SentFrames read sent frames back
        /// by the same "type" field.
        /// </summary>
        private static string Frame(string type, JObject data) => new JObject { ["type"] = type, ["data"] = data }.ToString();

        /// <summary>The frame of the type the client sent to the room (waiting for it to arrive).</summary>
        private JObject Sent(string type)
        {
            JObject frame = null;
            // Returns the earliest recorded frame of the type, so a second frame of the same type
            // is never returned here.
            FeatureLogin.WaitUntil(() => (frame = SentFrames().FirstOrDefault(f => (string)f["type"] == type)) != null);
            return frame;
        }

        private List<JObject> SentFrames() =>
            _server.RequestsTo(RoomPath).Where(r => r.Method == "WS").Select(r => JObject.Parse(r.Body)).ToList();

        public void Dispose()
        {
            // The service and session are disposed through the host before the app, and the server
            // last, so nothing still open talks to a stopped server.
            if (_service != null)
                _app.Host.Run(() => ((IDisposable)_service).Dispose());
            if (_session != null)
                _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            // Clears the process-wide variables the constructor set, so later tests in the process
            // do not inherit this test's server or folder.
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
            Environment.SetEnvironmentVariable("GAME_SETTING_content_root", null);
        }
    }
}
