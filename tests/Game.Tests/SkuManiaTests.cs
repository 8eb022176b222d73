/*
 * Checks the SkuMania feature over the event bus in a session logged in with
 * GameFeatureString.SkuMania. A configuration request is answered from the configuration document
 * stored on _server. A "WATERMARKS-MANIA-SPIN" push is relayed as a SkuManiaSpin event. A reward
 * request then sends a POST confirmation for that spin's guid. RewardUser retries until the
 * feature has subscribed, and the bus replies are read through small IFastSerializable and
 * IFastDeserializable classes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.Segmentation.API;
using BRITEVEX.SkuMania.Contracts;
using DynamicConfig;
using EventBus;
using EventBus.Events.Data;
using EventBus.Request.Exceptions;
using EventBus.Serializable;
using Newtonsoft.Json.Linq;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's SkuMania (watermark mania) in the signed-in program, for a player with the feature: a slot's request for a
    /// machine's watermark configuration is answered from the SkuMania service, a spin pushed over messaging is relayed
    /// to the slot, and the slot's request to reward that spin has the service confirm it.
    /// </summary>
    [Collection("App")]
    public sealed class SkuManiaTests : IDisposable
    {
        private const string Topic = "BRITEVEX.SkuMania";

        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;
        private readonly IEventBusService _bus;

        public SkuManiaTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            _session = FeatureLogin.LogIn(_app, _server, GameFeatureString.SkuMania).GetAwaiter().GetResult();
            _bus = _session.Resolve<IEventBusService>();
        }

        /// <summary>
        /// Publishes the reward request and returns the service's reply.
        /// </summary>
        private async Task<SkuManiaRewardUserResponseDto> RewardUser()
        {
            // The feature subscribes once its messaging subscriptions are made.
            for (var attempt = 0; ; attempt++)
            {
                try
                {
                    return await _bus.PublishRequest<SkuManiaRewardUserResponseDto>(Topic, "SkuManiaRewardUser", UnitSerializable.Nothing).Task;
                }
                catch (EventBusNoSubscribersException) when (attempt < 100)
                {
                    await Task.Delay(50);
                }
            }
        }

        [Fact]
        public async Task AnswersAMachinesConfigurationAndRewardsARelayedSpin()
        {
            // Before any spin has been relayed, the reward reply reports no success.
            Assert.False((await RewardUser()).Success);
            // Stores the configuration for user 7 and machine 42: one watermark for bets from 100
            // to 5000 with asset "wm-1", plus the confirm reply for spin "spin-1".
            _server.Store("sku_mania/userId/7/machineId/42/configuration",
                "{\"watermarks\":[{\"lowBet\":100,\"highBet\":5000,\"assetId\":\"wm-1\",\"probabilities\":[[50,25],[10]]}]}");
            _server.Store("sku_mania/userId/7/guid/spin-1/confirm", "{\"action\":\"REWARDED\"}");
            var spins = new List<SkuManiaWatermarkSpinDto>();

            // The request's MachineId of 42 selects the configuration path used for the server
            // lookup.
            var configuration = await _bus.PublishRequest<Configuration>(Topic, "SkuManiaConfiguration", new ConfigurationRequest { MachineId = 42 }).Task;

            Assert.Equal(("wm-1", 100.0, 5000.0), (configuration.AssetsId, configuration.LowBet, configuration.HighBet));
            // Each stored probability is divided by 100, so 50 becomes 0.5f, 25 becomes 0.25f and
            // 10 becomes 0.1f. One inner array is kept per range.
            Assert.Equal(new[] { new[] { 0.5f, 0.25f }, new[] { 0.1f } }, configuration.Probabilities);
            // The single configuration request also carries user_id=7 in its query.
            Assert.Contains("user_id=7", Assert.Single(_server.RequestsTo("sku_mania/userId/7/machineId/42/configuration")).Query);

            using (((IEventBusDeserializableSubscriber)_bus).SubscribeDeserializableData<SkuManiaWatermarkSpinDto>(Topic, "SkuManiaSpin", spins.Add))
            {
                // The push's payload has guid "spin-1", client guid "c-9", one field with
                // positions 2 and 7, and one reward detail.
                _server.Push("messaging", new JObject
                {
                    ["id"] = "m1", ["type"] = "WATERMARKS-MANIA-SPIN",
                    ["payload"] = JObject.Parse("{\"guid\":\"spin-1\",\"clientGuid\":\"c-9\",\"clientGameFieldDetails\":[{\"positions\":[2,7]}],\"rewardDetails\":[{\"bundleId\":3}]}")
                }.ToString());
                // The relay is asynchronous, so the test polls for the event before the
                // subscription is dropped.
                FeatureLogin.WaitUntil(() => spins.Count == 1);
            }
            Assert.Equal(new[] { 2, 7 }, spins[0].Positions);
            Assert.True(spins[0].WithReward);

            // Once a spin is known, the reward request succeeds after a confirmation for that
            // spin's guid.
            Assert.True((await RewardUser()).Success);
            var confirm = Assert.Single(_server.RequestsTo("sku_mania/userId/7/guid/spin-1/confirm"));
            Assert.Equal("POST", confirm.Method);
            // The POST body carries the client guid "c-9" taken from the pushed spin.
            Assert.Contains("c-9", confirm.Body);
        }

        private sealed class ConfigurationRequest : IFastSerializable
        {
            public int MachineId;

            /// <summary>
            /// Sends the machine id under the "MachineId" key.
            /// </summary>
            public IDictionary<string, object> Serialize() => new Dictionary<string, object> { { "MachineId", MachineId } };
        }

        private sealed class Configuration : IFastDeserializable
        {
            public string AssetsId;
            public double LowBet;
            public double HighBet;
            public float[][] Probabilities;

            public void Deserialize(IDictionary<string, object> data)
            {
                AssetsId = (string)data["AssetsId"];
                LowBet = (double)data["LowBet"];
                HighBet = (double)data["HighBet"];
                // The ranges are sorted by their "RangeIndex" value before their arrays are taken,
                // so the array order follows the index, not the order in the data.
                Probabilities = ((IEnumerable<object>)data["FakeReelsProbabilities"]).Cast<IDictionary<string, object>>()
                    .OrderBy(p => (int)p["RangeIndex"]).Select(p => (float[])p["Probabilities"]).ToArray();
            }
        }

        public void Dispose()
        {
            // Disposes the session on the host thread, then the app and the server, and then
            // clears the URL setting for later test classes.
            _app.Host.Run(() => _session.Dispose());
            _app.Dispose();
            _server.Dispose();
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", null);
        }
    }
}
