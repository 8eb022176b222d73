using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.Segmentation.API;
using BRITEVEX.SocialLift.Api.Models.BonusGame;
using BRITEVEX.SocialLift.Api.Models.Emoji;
using BRITEVEX.SocialLift.Api.Models.Join;
using BRITEVEX.SocialLift.Model;
using BRITEVEX.SocialLift.Service;
using Newtonsoft.Json.Linq;
using Server;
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
        private const string RoomPath = "ixtalor/social-lift";

        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private ILifetimeScope _session;
        private ISocialLiftService _service;

        public SocialLiftTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start(dynamicConfig: new Dictionary<string, object>
            {
                ["ixtalor:match_retry_count"] = 2,
                ["social_lift:emoji_main_asset_id"] = "social_lift_emoji"
            });
        }

        [Fact]
        public async Task MatchingConnectsToTheRoomAndLeavingTellsTheRoom()
        {
            StoreRoom();
            _session = await FeatureLogin.LogIn(_app, _server);
            var joins = new BlockingCollection<SocialLiftUserJoinModel>();

            await Match();
            Assert.True(_service.Matched);
            _service.Room.UserJoinAccepted += joins.Add;
            _server.Push(RoomPath, Frame("USER_JOIN_ACCEPTED", new JObject
            {
                ["userId"] = "7", ["gameId"] = "477", ["roomNumber"] = "12",
                ["users"] = new JArray(User("7", 1), User("8", 2))
            }));

            // The room mates join the room; the player is not one of them.
            Assert.True(joins.TryTake(out var join, TimeSpan.FromSeconds(5)));
            Assert.Equal(("12", "8"), (join.RoomNumber, join.Users.Single().Profile.UserId));
            FeatureLogin.WaitUntil(() => _service.Room.RoomModel.IsUserExistInRoom("8"));

            await _service.LeaveRoom(CancellationToken.None, SocialLiftLeaveReasons.Leave);
            var leave = SentFrames().Single(f => (string)f["type"] == "LEAVE_ROOM");
            Assert.Equal("7", (string)leave["data"]["userId"]);
            await _service.Disconnect();
            Assert.False(_service.Matched);
        }

        [Fact]
        public async Task ARoomWithoutItsLayoutIsNotMatched()
        {
            _session = await FeatureLogin.LogIn(_app, _server);

            await Match();

            Assert.False(_service.Matched);
            Assert.Null(_service.Room.RoomModel);
            Assert.Empty(_server.RequestsTo(RoomPath));
        }

        [Fact]
        public async Task EmojiAreSentToTheRoomAndARoomMatesEmojiIsShown()
        {
            StoreRoom(("social_lift_emoji", "Emoji", 3, "{\"AvailableEmojiAssetsId\":[\"smile\"],\"DisplayPeriodMs\":2000}"),
                ("smile", "EmojiUrl", 2, "http://cdn/smile.png"));
            _session = await FeatureLogin.LogIn(_app, _server, GameFeatureString.SocialLiftEmoji);
            var received = new BlockingCollection<SocialLiftReceivedEmojiModel>();

            await Match();
            _service.EmojiService.ReceivedEmoji += received.Add;
            await _service.EmojiService.SendEmoji("smile", CancellationToken.None);
            _server.Push(RoomPath, Frame("EMOJI_HAS_SENT", new JObject { ["userId"] = "8", ["type"] = "smile" }));

            Assert.True(received.TryTake(out var emoji, TimeSpan.FromSeconds(5)));
            Assert.Equal(("8", "http://cdn/smile.png"), (emoji.UserId, emoji.Url));
            var sent = SentFrames().Single(f => (string)f["type"] == "EMOJI_HAS_SENT");
            Assert.Equal(("7", "smile"), ((string)sent["data"]["userId"], (string)sent["data"]["type"]));
        }

        [Fact]
        public async Task TheSharedBonusIsAnnouncedAndThePlayersStepsSentToTheRoom()
        {
            StoreRoom();
            _session = await FeatureLogin.LogIn(_app, _server);
            var won = new BlockingCollection<SocialBonusTriggeredModel>();

            await Match();
            _service.SocialBonus.WonBonusGame += won.Add;
            _server.Push(RoomPath, Frame("USER_TRIGGERED_SOCIAL_BONUS", new JObject
            {
                ["UserId"] = "8", ["UserName"] = "Ann", ["UserInSlotIds"] = new JArray("7", "8"), ["Waiting"] = 15, ["BonusType"] = "sloto-boss"
            }));
            // A bonus with no type is no bonus.
            _server.Push(RoomPath, Frame("USER_TRIGGERED_SOCIAL_BONUS", new JObject
            {
                ["UserId"] = "9", ["UserName"] = "Bob", ["UserInSlotIds"] = new JArray("9"), ["Waiting"] = 15
            }));
            await _service.SocialBonus.SendUserReadyForBonus("sloto-boss", CancellationToken.None);
            await _service.SocialBonus.SendUserSelectedItem("sloto-boss", 3, CancellationToken.None);

            Assert.True(won.TryTake(out var bonus, TimeSpan.FromSeconds(5)));
            Assert.Equal(("8", "Ann", 15), (bonus.UserId, bonus.UserName, bonus.Waiting));
            Assert.False(won.TryTake(out _, TimeSpan.FromMilliseconds(300)));
            var frames = SentFrames();
            Assert.Equal("7", (string)frames.Single(f => (string)f["type"] == "USER_READY_FOR_SOCIAL_BONUS")["data"]["userId"]);
            Assert.Equal(3, (int)frames.Single(f => (string)f["type"] == "USER_SELECTED_ITEM")["data"]["itemId"]);
        }

        private async Task Match()
        {
            _service = _session.Resolve<ISocialLiftService>();
            _service.Init();
            await _service.StartMatching(477, CancellationToken.None);
        }

        /// <summary>The room of machine 477: its layout, with the other asset packs given.</summary>
        private void StoreRoom(params (string pack, string name, int type, string data)[] more)
        {
            var items = new[]
            {
                ("social_lift_game_id_477", "background_url", 2, "http://cdn/bg.png"),
                ("social_lift_game_id_477", "screen_url", 2, "http://cdn/screen.png"),
                ("social_lift_game_id_477", "slots_teams", 1, "blue"),
                ("social_lift_game_id_477", "room_map_config", 3,
                    "{\"mapSize\":4,\"hallCells\":[{\"row\":0,\"column\":1},{\"row\":1,\"column\":1}],\"entryCells\":[{\"row\":0,\"column\":0}]," +
                    "\"slotMachineCells\":[{\"row\":3,\"column\":3}]}")
            }.Concat(more);
            var packs = new JArray(items.GroupBy(i => i.Item1).Select(pack => new JObject
            {
                ["id"] = pack.Key,
                ["data"] = new JArray(pack.Select(i => new JObject { ["name"] = i.Item2, ["type"] = i.Item3, ["data"] = i.Item4 }))
            }));
            _server.Store("assets", packs.ToString());
        }

        private static JObject User(string id, int cell) => new JObject
        {
            ["userId"] = id,
            ["position"] = new JObject { ["type"] = "HALL", ["id"] = cell },
            ["profile"] = new JObject { ["userName"] = "u" + id, ["characterId"] = "1" }
        };

        private static string Frame(string type, JObject data) => new JObject { ["type"] = type, ["data"] = data }.ToString();

        private List<JObject> SentFrames() =>
            _server.RequestsTo(RoomPath).Where(r => r.Method == "WS").Select(r => JObject.Parse(r.Body)).ToList();

        public void Dispose()
        {
            if (_service != null)
                _app.Host.Run(() => ((IDisposable)_service).Dispose());
            if (_session != null)
                _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }
    }
}
