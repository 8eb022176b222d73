using System;
using System.Collections.Generic;
using Autofac;
using EventBus;
using EventBus.Events.Data;
using Server;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 125's social bonus host in the signed-in program: its state controller, started with the feature, answers per
    /// bonus type whether a bonus is in progress — set when the bonus is won, cleared by the step that ends the game.
    /// </summary>
    [Collection("App")]
    public sealed class SocialBonusTests : IDisposable
    {
        private readonly GameServerStandIn _server = GameServerStandIn.Start();
        private readonly TestApp _app;
        private readonly ILifetimeScope _session;

        public SocialBonusTests()
        {
            Environment.SetEnvironmentVariable("GAME_SETTING_server_base_url", _server.BaseUrl);
            _app = TestApp.Start();
            _session = FeatureLogin.LogIn(_app, _server).GetAwaiter().GetResult();
        }

        [Fact]
        public void AWonBonusIsInProgressUntilTheStepThatEndsTheGame()
        {
            var bus = _session.Resolve<IEventBusService>();
            Assert.False(State(bus, "molezilla").InProgress);

            _app.Host.Run(() => bus.SerializeAndPublish("BRITEVEX.SocialBonus", "SocialBonusWasWon", new Data(new Dictionary<string, object>
            {
                ["UserId"] = "u-2", ["UserName"] = "Ann", ["Waiting"] = 10, ["BonusType"] = "molezilla", ["UserInSlotIds"] = new[] { "u-2" }
            })));
            var won = State(bus, "molezilla");
            Assert.Equal((true, "molezilla"), (won.InProgress, won.BonusType));
            Assert.False(State(bus, "molezillaSocialRoom").InProgress);

            _app.Host.Run(() => bus.SerializeAndPublish("BRITEVEX.SocialBonus", "SocialBonusStep", new Data(new Dictionary<string, object>
            {
                ["Type"] = "molezilla", ["RoundId"] = 3, ["Data"] = "{}", ["GameOver"] = true, ["PlayingUsers"] = new[] { "u-2" }
            })));
            Assert.False(State(bus, "molezilla").InProgress);
        }

        private StateReply State(IEventBusService bus, string bonusType)
        {
            var request = _app.Host.Run(() => bus.PublishRequest<StateReply>("BRITEVEX.SocialBonus", "SocialBonusState",
                new Data(new Dictionary<string, object> { ["BonusType"] = bonusType })));
            Assert.True(request.Task.Wait(5000));
            return request.Task.Result;
        }

        private sealed class Data : IFastSerializable
        {
            private readonly IDictionary<string, object> _data;

            public Data(IDictionary<string, object> data) => _data = data;

            public IDictionary<string, object> Serialize() => _data;
        }

        public sealed class StateReply : IFastDeserializable
        {
            public bool InProgress;
            public string BonusType;

            public void Deserialize(IDictionary<string, object> data)
            {
                InProgress = (bool)data["InProgress"];
                BonusType = (string)data["BonusType"];
            }
        }

        public void Dispose()
        {
            _app.Dispose();
            _server.Dispose();
        }
    }
}
