using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EventBus;
using EventBus.Events.Data;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 063's loot boxes in the started program: once the player is signed in, its feature module serves the
    /// "BRITEVEX.LootBox" requests that the in-game store (057) sends, from the loot box service of the game server.
    /// </summary>
    [Collection("App")]
    public sealed class LootBoxTests : IDisposable
    {
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;

        public LootBoxTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
        }

        /// <summary>
        /// Sends GetLootBoxesInfo for one feature id and returns the reply task. The tests read a
        /// null reply as an empty listing, as when the server answers 404 or with text that is not
        /// JSON.
        /// </summary>
        private Task<BoxesReply> ListBoxes(string featureId) =>
            _app.Resolve<IEventBusService>().PublishRequest<BoxesReply>("BRITEVEX.LootBox", "GetLootBoxesInfo", new BoxesRequest { FeatureId = featureId }).Task;

        [Fact]
        public async Task A_features_loot_boxes_are_listed_for_the_player()
        {
            // The server's JSON uses lowercase guid and type, but the reply is read under
            // BoxesInfo, Guid and Type, so the assertion checks the module's own mapping, in the
            // server's order.
            _server.Store("feature/pets/box/all", "[{\"guid\":\"g-1\",\"type\":\"gold\"},{\"guid\":\"g-2\",\"type\":\"silver\"}]");

            using (await FeatureLogin.LogIn(_app, _server))
            {
                var reply = await ListBoxes("pets");

                Assert.Equal(new[] { ("g-1", "gold"), ("g-2", "silver") }, reply.Boxes);
                var request = Assert.Single(_server.RequestsTo("feature/pets/box/all"));
                Assert.Equal("GET", request.Method);
                Assert.Contains("user_id=7", request.Query);
            }
        }

        [Fact]
        public async Task An_opened_box_gives_its_items_and_completed_sets()
        {
            // Item 3 has no isDuplicate and item 4 has no isNew, yet the reply gives (3, pets,
            // true, false) and (4, pets, false, true): a flag the server leaves out arrives as
            // false.
            _server.Store("box/g-1/open", "{\"contents\":[{\"id\":3,\"collectionSetName\":\"pets\",\"isNew\":true},{\"id\":4,\"collectionSetName\":\"pets\",\"isDuplicate\":true}]," +
                "\"additionalInfo\":{\"completedSets\":[\"pets\"]}}");

            using (await FeatureLogin.LogIn(_app, _server))
            {
                var reply = await _app.Resolve<IEventBusService>()
                    .PublishRequest<ContentReply>("BRITEVEX.LootBox", "OpenLootBox", new BoxRequest { Guid = "g-1", Type = "gold" }).Task;

                Assert.Equal(new[] { (3, "pets", true, false), (4, "pets", false, true) }, reply.Items);
                Assert.Equal(new[] { "pets" }, reply.CompletedSets);
                // The box's guid goes into the path, box/g-1/open, and the box is opened with one
                // POST.
                Assert.Equal("POST", Assert.Single(_server.RequestsTo("box/g-1/open")).Method);
            }
        }

        [Fact]
        public async Task No_answer_or_an_unreadable_one_lists_nothing()
        {
            // Only cats gets a body, and it cannot be parsed, so this covers the unreadable case
            // beside the 404 for pets.
            _server.Store("feature/cats/box/all", "not json");

            using (await FeatureLogin.LogIn(_app, _server))
            {
                // Nothing stored: the server answers 404.
                Assert.Null(await ListBoxes("pets"));
                Assert.Null(await ListBoxes("cats"));
            }
        }

        [Fact]
        public async Task Requests_are_served_only_while_a_player_is_signed_in()
        {
            // Signing in and straight back out leaves no handler for the topic, so the later
            // request makes the bus throw.
            using (await FeatureLogin.LogIn(_app, _server))
            {
            }

            await Assert.ThrowsAsync<EventBus.Request.Exceptions.EventBusNoSubscribersException>(() => ListBoxes("pets"));
        }

        public void Dispose()
        {
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }

        private sealed class BoxesRequest : IFastSerializable
        {
            public string FeatureId;

            public IDictionary<string, object> Serialize() => new Dictionary<string, object> { { "FeatureId", FeatureId } };
        }

        private sealed class BoxRequest : IFastSerializable
        {
            public string Guid;
            public string Type;

            public IDictionary<string, object> Serialize() => new Dictionary<string, object> { { "Guid", Guid }, { "Type", Type } };
        }

        private sealed class BoxesReply : IFastDeserializable
        {
            public (string Guid, string Type)[] Boxes;

            /// <summary>
            /// Each BoxesInfo entry must be a dictionary with string Guid and Type values; a
            /// missing key or another type throws, which fails the test.
            /// </summary>
            public void Deserialize(IDictionary<string, object> data)
            {
                Boxes = ((IEnumerable<object>)data["BoxesInfo"]).Cast<IDictionary<string, object>>()
                    .Select(b => ((string)b["Guid"], (string)b["Type"])).ToArray();
            }
        }

        private sealed class ContentReply : IFastDeserializable
        {
            public (int Id, string Set, bool IsNew, bool IsDuplicate)[] Items;
            public string[] CompletedSets;

            public void Deserialize(IDictionary<string, object> data)
            {
                Items = ((IEnumerable<object>)data["Contents"]).Cast<IDictionary<string, object>>()
                    .Select(i => ((int)i["Id"], (string)i["CollectionSetName"], (bool)i["IsNew"], (bool)i["IsDuplicate"])).ToArray();
                // CompletedSets must arrive as a string array itself; a list or an object array
                // here would throw an InvalidCastException.
                CompletedSets = (string[])((IDictionary<string, object>)data["AdditionalInfo"])["CompletedSets"];
            }
        }
    }
}
